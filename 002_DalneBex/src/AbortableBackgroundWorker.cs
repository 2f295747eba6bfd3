using System.ComponentModel;
using System.Runtime.InteropServices; 
using System.Threading;

namespace DalneBex
{
    /// <summary>
    /// BackgroundWorker whose thread can be aborted. An abort ends the work as cancelled instead of
    /// crashing the thread.
    /// </summary>
    [ComVisible(false)]
    public class AbortableBackgroundWorker : BackgroundWorker
    {
        private Thread _workerThread;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            _workerThread = Thread.CurrentThread;
            try
            {
                base.OnDoWork(e);
            }
            catch (ThreadAbortException)
            {
                e.Cancel = true; //We must set Cancel property to true!
                // Without ResetAbort the abort would be rethrown at the end of the catch.
                Thread.ResetAbort(); //Prevents ThreadAbortException propagation
            }
        }

        /// <summary>
        /// Works only while DoWork is running; clearing the reference makes a repeat call do
        /// nothing.
        /// </summary>
        public void Abort()
        {
            if (_workerThread != null)
            {
                _workerThread.Abort();
                _workerThread = null;
            }
        }
    }
}

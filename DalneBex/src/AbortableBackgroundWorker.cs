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
            finally
            {
                // The pool thread goes on to other work: an Abort from now on must not reach it.
                _workerThread = null;
            }
        }

        /// <summary>
        /// Works only while DoWork is running: the reference is cleared when the work ends, and by
        /// the first call, so a later call does nothing.
        /// </summary>
        public void Abort()
        {
            // Read once: the work may end, and clear the field, between the check and the call.
            Thread workerThread = _workerThread;
            if (workerThread != null)
            {
                workerThread.Abort();
                _workerThread = null;
            }
        }
    }
}

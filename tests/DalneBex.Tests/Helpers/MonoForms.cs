using System.Reflection;
using System.Windows.Forms;

namespace DalneBex.Tests.Helpers
{
    /// <summary>
    /// Mono's WindowsFormsSynchronizationContext posts every callback (a BackgroundWorker's
    /// RunWorkerCompleted...) to a control of the first thread that used it, which a test thread
    /// that has ended never runs; Windows posts to the thread the context belongs to.
    /// </summary>
    static class MonoForms
    {
        /// <summary>
        /// Has the callbacks posted from now on run on this thread, as on Windows.
        /// </summary>
        public static void PostToThisThread()
        {
            Control control = new Control();
            control.CreateControl();
            typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, control);
        }
    }
}

using System;

namespace DalneBex.Utilities
{

    /// <summary>
    /// A window message registered under a name, so that the same name gives the same number in
    /// every window of the session.
    /// </summary>
    public class CustomAPIMessage
    {
        private readonly int msg;

        public CustomAPIMessage(string name)
        {
            msg = WinAPI.RegisterWindowMessage(name);
        }

        /// <summary>
        /// Queues the message for hWnd without waiting; false when it could not be posted.
        /// </summary>
        public bool PostMessage(IntPtr hWnd, IntPtr wParam, IntPtr lParam)
        {
            return WinAPI.PostMessage(hWnd, msg, wParam, lParam);
        }

        public static explicit operator int(CustomAPIMessage message)
        {
            return message.msg;
        }
    }
}

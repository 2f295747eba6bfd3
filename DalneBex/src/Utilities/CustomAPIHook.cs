using System;

namespace DalneBex.Utilities
{
    /// <summary>
    /// Handler of CustomAPIHook.OnCallHook; setting handled returns its result to Windows instead
    /// of passing the message on to the next hook.
    /// </summary>
    public delegate int CustomAPIHookHandler(IntPtr wParam, IntPtr lParam, ref bool handled);

    /// <summary>
    /// A Windows hook on the thread owning the given window (the calling thread when there is no
    /// window), removed on Dispose.
    /// </summary>
    public class CustomAPIHook : IDisposable
    {
        private IntPtr hHook;
        // Kept in a field so the collector leaves the callback alive while Windows holds it.
        private readonly WinAPI.HookProc hookProc;

        public event CustomAPIHookHandler OnCallHook;

        public CustomAPIHook(WinAPI.HookType hookType, IntPtr hWnd)
        {
            hookProc = CallHook;
            int threadId = hWnd == IntPtr.Zero ? AppDomain.GetCurrentThreadId() : WinAPI.GetWindowThreadProcessId(hWnd, IntPtr.Zero);
            hHook = WinAPI.SetWindowsHookEx(hookType, hookProc, IntPtr.Zero, threadId);
        }

        private int CallHook(int code, IntPtr wParam, IntPtr lParam)
        {
            if (code >= 0 && OnCallHook != null)
            {
                bool handled = false;
                int result = OnCallHook(wParam, lParam, ref handled);
                if (handled)
                    return result;
            }
            return WinAPI.CallNextHookEx(hHook, code, wParam, lParam);
        }

        public void Dispose()
        {
            if (hHook != IntPtr.Zero)
            {
                WinAPI.UnhookWindowsHookEx(hHook);
                hHook = IntPtr.Zero;
            }
        }
    }
}

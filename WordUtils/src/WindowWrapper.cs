/*
 * Wraps a raw window handle as an IWin32Window, the type Windows Forms accepts for a window.
 */
using System;

namespace WordUtils {
    public class WindowWrapper : System.Windows.Forms.IWin32Window {
        public WindowWrapper(IntPtr handle) {
            Handle = handle;
        }

        public IntPtr Handle { get; protected set; }
    }
}

/*
 * Reads the screen's horizontal DPI once, from a temporary form's Graphics, and keeps it in a
 * static field. It then scales pixel sizes designed for 96 DPI by that factor.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DalneBex {
    public static class DPIUtils {
        private static float dpi;
        public static float DPI {
            get {
                // Zero means the DPI has not been read yet, so the form is created only on the
                // first call.
                if (dpi == 0) {
                    Form form = new Form();
                    Graphics graphics = form.CreateGraphics();
                    dpi = graphics.DpiX;
                    graphics.Dispose();
                    graphics = null;
                    form.Dispose();
                    form = null;
                }
                return dpi;
            }
        }

        public static int GetSizeFromDpiInt(int baseSize) {
            // At 144 DPI a 16-pixel size becomes 16 * 1.5 = 24. Convert.ToInt32 rounds halves to
            // even, so at 120 DPI a size of 10 gives 12.5, which becomes 12.
            float size = baseSize * (DPI / 96);
            return Convert.ToInt32(size);
        }
    }
}

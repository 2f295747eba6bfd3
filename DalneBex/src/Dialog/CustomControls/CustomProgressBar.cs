/*
 * Paints a horizontal progress bar by hand. The system bar background is drawn where visual styles
 * allow, then a ForeColor rectangle is filled in proportion to Value over Maximum. In the Default
 * border style the fill is inset by 2 pixels; in any other style it runs edge to edge.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace DalneBex.Dialog.CustomControls
{
    [ComVisible(false)]
    public class CustomProgressBar : ProgressBar
    {
        private ProgressBorderStyle borderStyle = ProgressBorderStyle.Default;
        public CustomProgressBar()
        {
            // UserPaint sends all drawing through OnPaint instead of the native control, and
            // double buffering keeps repaints from flickering.
            SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            SolidBrush brush = null;
            if (brush == null || brush.Color != ForeColor)
            {
                brush = new SolidBrush(ForeColor);
            }

            Rectangle rec = new Rectangle(0, 0, Width, Height);

            if (BorderStyle == ProgressBorderStyle.Default)
            {

                if (ProgressBarRenderer.IsSupported)
                    ProgressBarRenderer.DrawHorizontalBar(e.Graphics, rec);
                // Example: Width 200, Value 50 and Maximum 100 give 200 × 0.5 − 4 = 96 pixels,
                // with the 2-pixel offset below leaving an equal margin.
                rec.Width = ((int)(rec.Width * (((double)Value / Maximum)))) - 4;
                rec.Height = rec.Height - 4;

                e.Graphics.FillRectangle(brush, 2, 2, rec.Width, rec.Height);
            }
            else
            {
                if (ProgressBarRenderer.IsSupported)
                    ProgressBarRenderer.DrawHorizontalBar(e.Graphics, rec);
                rec.Width = ((int)(rec.Width * (((double)Value / Maximum))));
                rec.Height = rec.Height;

                e.Graphics.FillRectangle(brush, 0, 0, rec.Width, rec.Height);
            }

            brush.Dispose();
            brush = null;
        }

        public ProgressBorderStyle BorderStyle
        {
            get
            {
                return borderStyle;

            }
            set {
                borderStyle = value;
            }
        }
    }
}

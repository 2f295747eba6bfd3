/*
 * Paints a link label entirely by hand. The whole client area is first filled with the parent's
 * background color. The text is drawn in the link color, lightened while the mouse is over the
 * control, and a dashed underline is drawn beneath the measured text. A focus rectangle is added
 * when the control has focus. Mouse enter and leave toggle the highlight flag, and its setter
 * triggers the repaint.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace DalneBex.Dialog.CustomControls
{
    [ComVisible(false)]
    public class CustomLinkLabel : LinkLabel
    {
        /// <summary>
        /// Extra width added to the text rectangle, and the gap between the bottom of the measured
        /// text and the underline.
        /// </summary>
        private const int padding = 2;
        #region members

        private bool highlited;
        private bool Highlited
        {
            get { return highlited; }
            set 
            {
                // Returning early when the value is unchanged avoids queuing a repaint on every
                // repeated mouse event.
                if (this.highlited == value) return;
                this.highlited = value;
                this.Invalidate();
            }
        }
        #endregion
        #region constructor

        public CustomLinkLabel() { }
        #endregion
        #region overrides

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            Rectangle rectAll = new Rectangle(0, 0, this.Width, this.Height);
            // The parent's BackColor is painted over the whole control, so the label blends into
            // whatever contains it.
            SolidBrush myBrush1 = new SolidBrush(this.Parent.BackColor);
            e.Graphics.FillRectangle(myBrush1, rectAll);
            myBrush1.Dispose();
            myBrush1 = null;
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            sf.Trimming = StringTrimming.None;
            Color myColor = this.LinkColor;
            if (this.Highlited) myColor = ControlPaint.Light(myColor);
            SolidBrush myBrush2 = new SolidBrush(myColor);
            // The drawing rectangle is 4 + padding = 6 pixels wider than the control, so with
            // Trimming None the text is not cut at the right edge.
            Rectangle rect1 = new Rectangle(rectAll.X, rectAll.Y, rectAll.Width + 4 + padding, rectAll.Height);
            e.Graphics.DrawString(this.Text, this.Font, myBrush2, rect1, sf);
            myBrush2.Dispose();
            myBrush2 = null;
            sf.Dispose();
            sf = null;
            Size labelSize = TextRenderer.MeasureText(this.Text, Font);
            Pen myPen = new Pen(this.LinkColor, 1f);
            myPen.DashPattern = new float[] { 2.0f, 1.0f };
            // The underline follows the measured text size, not the control size. For text
            // measuring 50x15 it runs from (2,17) to (46,17), drawn as 2-pixel dashes with 1-pixel
            // gaps.
            e.Graphics.DrawLine(myPen, new Point(2, labelSize.Height + padding), new Point(labelSize.Width - 4, labelSize.Height + padding));
            myPen.Dispose();
            // The focus rectangle's width comes from the measured text and its height from the
            // clip rectangle.
            if (this.Focused) ControlPaint.DrawFocusRectangle(e.Graphics, new Rectangle(1, 1, labelSize.Width - 4, e.ClipRectangle.Height - 2));
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            Highlited = true;
        }
        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            Highlited = false;
        }

        #endregion
    }
}

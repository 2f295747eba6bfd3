/*
 * Shows the public Text field in an owner-drawn tooltip next to a given control, using the font
 * and colors from Styles. The constructor that takes a control turns on OwnerDraw and hooks two
 * handlers. Popup sizes the window from the measured text, and Draw paints the background, border
 * and text inside that size. ShowTooltip displays it for five seconds. The parameterless
 * constructor hooks neither handler.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace DalneBex.Dialog.CustomControls
{
    [ComVisible(false)]
    public class CustomTooltip : ToolTip
    {
        public Control ParentControl;

        /// <summary>
        /// Left inset for the text. It is added to the popup width in onPopup and subtracted from
        /// the text rectangle in onDraw.
        /// </summary>
        private int paddingLeft = 4;
        private int paddingTop = 2;

        public string Text = string.Empty;

        public CustomTooltip() : base() { }

        public CustomTooltip(Control control)
        {
            this.ParentControl = control;
            this.OwnerDraw = true;

            this.Popup += new PopupEventHandler(onPopup);
            this.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.onDraw);
        }

        public void ShowTooltip()
        {
            // The position is relative to ParentControl: 24 pixels left of its right edge and 1
            // pixel below its bottom.
            this.Show(Text, this.ParentControl, new Point(this.ParentControl.Width - 24, this.ParentControl.Height + 1), 5000);
        }

        private void onPopup(object sender, PopupEventArgs e)
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            sf.Trimming = StringTrimming.Word;

            // An unbounded proposed size keeps measurement from wrapping, and NoPadding returns
            // the bare text size.
            Size textLength = TextRenderer.MeasureText(Text, Styles.TooltipFont, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoClipping | TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);

            // Text measuring 200x15 gives a width of 200 + 4 + Convert.ToInt32(2.0) = 206 and a
            // height of 15 + 2*2 = 19.
            e.ToolTipSize = new Size(textLength.Width + paddingLeft + Convert.ToInt32(textLength.Width * 0.01), textLength.Height + (paddingTop * 2));
            sf.Dispose();
        }

        private void onDraw(object sender, DrawToolTipEventArgs e)
        {
            SolidBrush myBrush = new SolidBrush(Styles.TootipBackgroundColor);
            e.Graphics.FillRectangle(myBrush, e.Bounds);
            myBrush.Dispose();
            myBrush = null;

            ControlPaint.DrawBorder(e.Graphics, e.Bounds, Styles.TootipBorderColor, ButtonBorderStyle.Solid);

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            sf.Trimming = StringTrimming.Word;

            SolidBrush myBrush2 = new SolidBrush(Styles.TootipFontColor);
            // Text starts after paddingLeft and is centered vertically within the full popup
            // height.
            Rectangle rect = new Rectangle(paddingLeft, 0, e.Bounds.Width - paddingLeft, e.Bounds.Height);
            e.Graphics.DrawString(Text, Styles.TooltipFont, myBrush2, rect, sf);
            myBrush2.Dispose();
            myBrush2 = null;

            sf.Dispose();
            sf = null;
        }
    }
}

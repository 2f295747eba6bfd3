/*
 * Owner-draws a WinForms check box instead of using the default look. It fills the clipped area
 * with the parent's back colour, then draws a themed glyph at the left edge, centred vertically.
 * The caption goes to the right of the glyph, coloured by the Enabled state. A focus rectangle is
 * added while the control has focus.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DalneBex.Dialog.CustomControls
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CustomCheckBox : CheckBox
    {

        public CustomCheckBox()
        {
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // The background is painted first so the glyph, text and focus rectangle drawn
            // afterwards sit on the parent's colour.
            SolidBrush parentBackBrush = new SolidBrush(this.Parent.BackColor);
            pevent.Graphics.FillRectangle(parentBackBrush, pevent.ClipRectangle);
            parentBackBrush.Dispose();
            parentBackBrush = null;

            // Only Normal and Disabled states are chosen, so the glyph never shows hot or pressed
            // looks.
            System.Windows.Forms.VisualStyles.CheckBoxState state = System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal;
            if (this.Checked) {
                if (this.Enabled) {
                    state = System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal;
                }
                else {
                    state = System.Windows.Forms.VisualStyles.CheckBoxState.CheckedDisabled;
                }
            }
            else if (this.Enabled) {
                state = System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal;
            }
            else {
                state = System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedDisabled;
            }

            Size glyphSize = System.Windows.Forms.CheckBoxRenderer.GetGlyphSize(pevent.Graphics, state);

            // Vertical centring uses integer division, e.g. Height 20 and glyph height 13 give y =
            // 7 / 2 = 3.
            System.Windows.Forms.CheckBoxRenderer.DrawCheckBox(pevent.Graphics, new Point(0, (this.Height - glyphSize.Height) / 2), state);

            if (string.IsNullOrEmpty(this.Text) == false) {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
                sf.Trimming = StringTrimming.Word;

                Font fnt = this.Font;

                Color textColor = Styles.DefaultFontColor;
                if (!this.Enabled) {
                    textColor = Styles.DisabledCheckBoxFontColor;
                }

                SolidBrush brush = new SolidBrush(textColor);
                // Text starts 2 pixels right of the glyph, e.g. control width 100 and glyph width
                // 13 give x = 15 and width 87.
                Rectangle r = new Rectangle(glyphSize.Width + 2, 0, this.Width - glyphSize.Width, this.Height);
                pevent.Graphics.DrawString(this.Text, fnt, brush, r, sf);
                brush.Dispose();
                brush = null;

                if (sf != null)
                    sf.Dispose();
                sf = null;
            }

            if (this.Focused) {
                // The focus rectangle is inset one pixel at top and bottom and spans the full
                // width.
                ControlPaint.DrawFocusRectangle(pevent.Graphics, new Rectangle(0, 1, this.Width - 1, this.Height - 2));
            }
        }

    }
}

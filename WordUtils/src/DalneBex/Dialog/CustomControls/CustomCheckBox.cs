/*
 * Repaints a CheckBox from scratch. It fills the area with the parent's background, draws the
 * system check box glyph centered vertically at the left edge, then draws the text beside it and a
 * focus rectangle. The glyph state comes only from Checked and Enabled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.VisualStyles;


namespace DalneBex.Dialog.CustomControls {
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CustomCheckBox : CheckBox {

        public CustomCheckBox()
            : base() {
        }
        protected override void OnPaint(PaintEventArgs pevent) {

            // Only the area being repainted is filled, with the parent's color, so a parent is
            // required.
            SolidBrush backgroundBrush = new SolidBrush(this.Parent.BackColor);
            pevent.Graphics.FillRectangle(backgroundBrush, pevent.ClipRectangle);
            backgroundBrush.Dispose();
            backgroundBrush = null;




            // Only the normal and disabled states are mapped, so hovering or pressing does not
            // change the glyph.
            CheckBoxState state = CheckBoxState.UncheckedNormal;
            if (this.Checked) {
                if (this.Enabled)
                    state = CheckBoxState.CheckedNormal;
                else
                    state = CheckBoxState.CheckedDisabled;
            } else {
                if (this.Enabled)
                    state = CheckBoxState.UncheckedNormal;
                else
                    state = CheckBoxState.UncheckedDisabled;
            }
            Size size = CheckBoxRenderer.GetGlyphSize(pevent.Graphics, state);
            // The glyph is centered vertically with integer division. With a control 20 pixels
            // high and a 13-pixel glyph, y = 7 / 2 = 3.
            CheckBoxRenderer.DrawCheckBox(pevent.Graphics, new Point(0, (this.Height - size.Height) / 2), state);
            if (!String.IsNullOrEmpty(this.Text)) {
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Near;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.Word;
                Font font = this.Font;
                Color color = Styles.DefaultFontColor;
                if (!this.Enabled) {
                    color = Styles.DisabledCheckBoxFontColor;
                }
                SolidBrush fontBrush = new SolidBrush(color);

                // The text starts 2 pixels right of the glyph and is centered vertically.
                Rectangle rec2 = new Rectangle(size.Width + 2, 0, this.Width - size.Width, this.Height);
                pevent.Graphics.DrawString(this.Text, font, fontBrush, rec2, format);

                fontBrush.Dispose();
                fontBrush = null;

                format.Dispose();
                format = null;

            }

            if (Focused) {
                // The focus rectangle surrounds the whole control, glyph and text together.
                ControlPaint.DrawFocusRectangle(pevent.Graphics, new Rectangle(0, 1,
                                                                              this.Width - 1,
                                                                              this.Height - 2));
            }



        }
    }
}

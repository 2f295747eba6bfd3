/*
 * A WinForms button that paints itself in layers: a fill, an optional border, a centered image,
 * the text and the focus rectangle. The colors come from private getters that read the current
 * style, the Selected and Enabled flags and the mouse-over flag. The mouse enter and leave
 * handlers set that flag, and only a real change causes a repaint. Every public setter invalidates
 * the control, so any change is redrawn on the next paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace DalneBex.Dialog.CustomControls {
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum ButtonStyles {
        Default,
        Red
    }
    public class CustomButton : Button {

        #region Variables

        ButtonStyles style;
        bool bordered;
        Image image;
        Image highlitedImage;
        bool selected;
        /// <summary>
        /// Mouse-over state, written only through the highlited property.
        /// </summary>
        bool _highlited;
      
        /// <summary>
        /// Defaults to true, so images are scaled by the DPI factor unless a caller turns this off.
        /// </summary>
        private bool resizeForDPI = true;
        #endregion

        #region Properties
        /// <summary>
        /// Like every custom property below, the setter stores the value and calls Invalidate so
        /// the next OnPaint uses it.
        /// </summary>
        [Category("Custom")]
        [Description("Style")]
        public ButtonStyles Style {
            get { return style; }
            set {
                style = value;
                this.Invalidate();
            }
        }

        [Description("Resize for DPI")]
        [Category("Custom")]
        public bool ResizeForDPI {
            get { return resizeForDPI; }
            set {
                resizeForDPI = value;
                this.Invalidate();
            }
        }

        [Category("Custom")]
        [Description("Bordered")]
        public bool Bordered {
            get { return bordered; }
            set {
                bordered = value;
                this.Invalidate();
            }
        }

        [Description("Image")]
        [Category("Custom")]
        public Image Image {
            get { return image; }
            set {
                image = value;
                this.Invalidate();
            }
        }


        [Category("Custom")]
        [Description("Highlited Image")]
        public Image HighlitedImage {
            get { return highlitedImage; }
            set {
                highlitedImage = value;
                this.Invalidate();
            }
        }

        [Description("Selected")]
        [Category("Custom")]
        public bool Selected {
            get { return selected; }
            set {
                selected = value;
                this.Invalidate();
            }
        }


       
        #endregion

        #region Methods
        /// <summary>
        /// The early return skips Invalidate when the state is unchanged, so repeated enter or
        /// leave events do not repaint.
        /// </summary>
        bool highlited {
            get {
                return _highlited;
            }
            set {
                if (_highlited == value) return;
                _highlited = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The checks run in a fixed order: Selected first, then disabled, then the mouse-over
        /// state. A selected but disabled button is filled with the disabled border color. The
        /// unselected disabled case and both image cases read Parent.BackColor, so painting needs
        /// the button to have a parent.
        /// </summary>
        Color backgroundColor {
            get {
                if (Selected) {
                    if (!this.Enabled) {
                        return Styles.ButtonBorderColorDisabled;
                    } else {
                        return Styles.ButtonBackgroundColorSelected;
                    }
                } else if (!this.Enabled) {
                    return this.Parent.BackColor;
                } else if (!highlited) {
                    if (Image != null) {
                        return Parent.BackColor;
                    } else if (Style == ButtonStyles.Red) {
                        return Styles.ButtonBackgroundColorRed;
                    } else {
                        return Parent.BackColor;
                    }
                } else {
                    if (Image != null) {
                        return Styles.ButtonHighlitedColorImage;
                    } else if (Style == ButtonStyles.Red) {
                        return Styles.ButtonHighlitedColorRed;
                    } else {
                        return Styles.ButtonHighlitedColorDefault;
                    }
                }
            }
        }

        /// <summary>
        /// Color.Transparent is returned only for an image button without Bordered, and OnPaint
        /// treats it as "draw no border". Unlike the fill, the disabled check runs before Selected
        /// here.
        /// </summary>
        Color borderColor {
            get {
                if ((Image != null) && !Bordered) {
                    return Color.Transparent;
                } else if (!this.Enabled) {
                    return Styles.ButtonBorderColorDisabled;
                } else if (Selected) {
                    return Styles.ButtonBackgroundColorSelected;
                } else if (Style == ButtonStyles.Red) {
                    if (!highlited) {
                        return Styles.ButtonBackgroundColorRed;
                    } else {
                        return Styles.ButtonHighlitedColorRed;
                    }
                } else {
                    return Styles.ButtonBorderColorDefault;
                }
            }
        }

        /// <summary>
        /// Selected wins over disabled, so a selected disabled button keeps the selected text
        /// color.
        /// </summary>
        Color textColor {
            get {
                if (Selected)
                    return Styles.ButtonFontColorSelected;
                else if (!this.Enabled) {
                    return Styles.ButtonFontColorDisabled;
                } else if (Style == ButtonStyles.Red) {
                    return Styles.ButtonFontColorRed;
                } else {
                    return Styles.ButtonFontColorDefault;
                }
            }
        }

        public CustomButton() {
            // Force GDI rendering:
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);

            // When the button is resized, it is repainted in full, so the centered image and text
            // are laid out again.
            this.ResizeRedraw = true;
        }


        #endregion

        #region Overrides

        /// <summary>
        /// The layers are drawn in order, and each one paints over the last: fill, border, image,
        /// text, focus rectangle.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            Rectangle rec = this.DisplayRectangle;
            SolidBrush brush = new SolidBrush(backgroundColor);

            e.Graphics.FillRectangle(brush, rec);

            brush.Dispose();
            brush = null;

            // The sentinel color skips the border for borderless image buttons.
            if (borderColor != Color.Transparent) {
                SolidBrush borderBrush = new SolidBrush(borderColor);
                Pen borderPen = new Pen(borderBrush, 1);

                // A 1-pixel pen draws width + 1 pixels, so one is taken off. On a 75x23 button the
                // right edge lands on column 74, the last visible one.
                Rectangle rec2 = new Rectangle(0, 0, rec.Width - 1, rec.Height - 1);
                e.Graphics.DrawRectangle(borderPen, rec2);

                borderBrush.Dispose();
                borderBrush = null;

                borderPen.Dispose();
                borderPen = null;
            }

            // While the mouse is over the button, only HighlitedImage is drawn. If that is null,
            // no image is shown even when Image is set.
            if (highlited) {
                if (this.HighlitedImage != null) {
                    Size size = this.HighlitedImage.Size;
                    if (this.ResizeForDPI) {
                        size = new Size(DPIUtils.GetSizeFromDpiInt(this.HighlitedImage.Width), DPIUtils.GetSizeFromDpiInt(this.HighlitedImage.Height));
                    }
                    // The image is centered with integer division. A 40-pixel-wide button with a
                    // 16-pixel image at 144 DPI gives 24 pixels and x = (40 - 24) / 2 = 8. An
                    // image larger than the button gets a negative offset and is clipped evenly on
                    // both sides.
                    Rectangle imgRec = new Rectangle((rec.Width - size.Width) / 2,
                                                            (rec.Height - size.Height) / 2,
                                                            size.Width, size.Height);
                    if (this.Enabled) {
                        e.Graphics.DrawImage(HighlitedImage, imgRec);
                    } else {
                        // DrawImageDisabled takes only a position, so the disabled image is drawn
                        // at its own size from the corner of the scaled rectangle.
                        ControlPaint.DrawImageDisabled(e.Graphics, HighlitedImage, imgRec.X, imgRec.Y, Color.Transparent);
                    }
                }
            } else {
                if (this.Image != null) {
                    Size size = this.Image.Size;
                    if (this.ResizeForDPI) {
                        size = new Size(DPIUtils.GetSizeFromDpiInt(this.Image.Width), DPIUtils.GetSizeFromDpiInt(this.Image.Height));
                    }
                    Rectangle imgRec = new Rectangle((rec.Width - size.Width) / 2,
                                                            (rec.Height - size.Height) / 2,
                                                            size.Width, size.Height);
                    if (this.Enabled) {
                        e.Graphics.DrawImage(Image, imgRec);
                    } else {
                        ControlPaint.DrawImageDisabled(e.Graphics, Image, imgRec.X, imgRec.Y, Color.Transparent);
                    }
                }
            }

            // The text is centered over the whole button, on top of any image, and is trimmed at
            // word boundaries when it does not fit.
            if (!String.IsNullOrEmpty(this.Text)) {
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.Word;

                Font font = this.Font;
                SolidBrush fontBrush = new SolidBrush(textColor);
                Rectangle rec2 = new Rectangle(0, 0, rec.Width, rec.Height);
                e.Graphics.DrawString(this.Text, font, fontBrush, rec2, format);

                fontBrush.Dispose();
                fontBrush = null;

                format.Dispose();
                format = null;
            }

            if (Focused) {
                // Inset by 2 pixels from the button's edges, whatever part of it is repainted.
                ControlPaint.DrawFocusRectangle(e.Graphics, new Rectangle(rec.X + 2,
                                                                          rec.Y + 2,
                                                                          rec.Width - 4,
                                                                          rec.Height - 4));
            }



        }

        protected override void OnMouseEnter(EventArgs e) {
            base.OnMouseEnter(e);
            // Setting the flag repaints with the hover colors and the highlighted image.
            highlited = true;
        }

        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            // Clearing the flag returns to the normal colors and image.
            highlited = false;
        }
        #endregion
    }
}

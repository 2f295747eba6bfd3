/*
 * Shows a modal message box on the designer layout and returns the button the user pressed. Each
 * shorter Show overload fills in defaults and forwards to the longest one. That overload builds a
 * new form, appends any error message to the text, grows the form to fit the text, then sets the
 * icon, the buttons and the check box. It shows the form modally and disposes it once ShowDialog
 * returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DalneBex.Dialog.CustomControls;

namespace DalneBex.Dialog
{
    /// <summary>
    /// The add-in's own message box, in the look of its dialogs. It needs no add-in model, so the
    /// setup helpers show it too.
    /// </summary>
    public partial class MessageBoxForm : Form
    {
        public enum CloseButtonVisibility
        {
            Visible,
            Hide
        }

        public MessageBoxForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives an OK-only box with no owner and no icon.
        /// </summary>
        public static DialogResult Show(string text, string caption, bool useRedButton, CloseButtonVisibility closeButton)
        {
            return Show(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, useRedButton, closeButton);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, bool useRedButton)
        {
            return Show(null, text, caption, buttons, MessageBoxIcon.None, useRedButton);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool useRedButton)
        {
            return Show(owner, text, caption, buttons, icon, useRedButton, CloseButtonVisibility.Visible);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool useRedButton, CloseButtonVisibility closeButton)
        {
            return Show(owner, text, caption, buttons, icon, useRedButton, null, closeButton);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool useRedButton, Exception err, CloseButtonVisibility closeButton)
        {
            bool checkedValue = false;
            // The check box stays hidden, so this local is never read back and the caller gets
            // only the DialogResult.
            return Show(owner, text, caption, buttons, icon, useRedButton, err, ref checkedValue, false, closeButton);
        }

        /// <summary>
        /// Shows the box modal and returns the button pressed. An error adds its message under the
        /// text; with showCheckBox the check box starts at checkedValue and hands its state back.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool useRedButton, Exception err, ref bool checkedValue, bool showCheckBox, CloseButtonVisibility closeButton)
        {
            // The using block disposes the form after ShowDialog returns, so no control is read
            // after the block ends.
            using (MessageBoxForm form = new MessageBoxForm())
            {
                if (err != null)
                {
                    text += Environment.NewLine + Environment.NewLine + err.Message;
                }

                // The label keeps its width and the form grows with the height of the text.
                Size size;
                using (Graphics g = form.CreateGraphics())
                {
                    size = Size.Ceiling(g.MeasureString(text, form.labelText.Font, form.labelText.Width));
                }
                // With the designer sizes (picture 32, label margin 3+3, panel 38), text measured
                // at 60 gives max(60,32)+6=66, and the form grows by 66-38=28. The panel is
                // anchored on all four sides, so it grows with the form. Text measured at 16 gives
                // max(16,32)+6=38, and Math.Max keeps the growth at 0, so the form never shrinks.
                int textHeight = Math.Max(size.Height, form.pictureBoxImage.Height) + form.labelText.Margin.Vertical;
                form.Height += Math.Max(0, textHeight - form.panelImageAndText.Height);

                form.Text = caption;
                form.labelText.Text = text;
                form.ControlBox = closeButton == CloseButtonVisibility.Visible;

                // Error, Warning and Information share values with Hand, Exclamation and Asterisk,
                // so they land in these cases too. Any other icon, such as Question, hides the
                // picture box.
                switch (icon)
                {
                    case MessageBoxIcon.Hand:
                        form.pictureBoxImage.Image = SystemIcons.Error.ToBitmap();
                        break;
                    case MessageBoxIcon.Exclamation:
                        form.pictureBoxImage.Image = SystemIcons.Warning.ToBitmap();
                        break;
                    case MessageBoxIcon.Asterisk:
                        form.pictureBoxImage.Image = SystemIcons.Information.ToBitmap();
                        break;
                    default:
                        form.pictureBoxImage.Visible = false;
                        break;
                }

                // OK moves into Cancel's right-hand slot and also becomes the CancelButton, so Esc
                // returns OK. Every other buttons value shows both OK and Cancel unchanged.
                if (buttons == MessageBoxButtons.OK)
                {
                    form.buttonCancel.Visible = false;
                    form.buttonOK.Location = form.buttonCancel.Location;
                    form.CancelButton = form.buttonOK;
                }

                if (useRedButton)
                {
                    form.buttonOK.Style = ButtonStyles.Red;
                }

                form.checkBox.Visible = showCheckBox;
                form.checkBox.Checked = checkedValue;

                DialogResult ret = form.ShowDialog(owner);
                // checkedValue is written back only when the check box was shown; otherwise the
                // caller's value stays as it was.
                if (showCheckBox)
                {
                    checkedValue = form.checkBox.Checked;
                }
                return ret;
            }
        }
    }
}

/*
 * Shows a modal error or message dialog whose height is fitted to the message and which, when
 * given an exception, fills a text box with a diagnostic report the user can copy to the
 * clipboard. The public Show overloads all funnel into the seven-argument Show. That method first
 * hops once onto the UI thread of AddinModel's opened form, then builds, sizes, fills and shows a
 * fresh form, and disposes it afterwards. The static helpers forward to whichever form the shared
 * instance field holds and do nothing while it is null; the instance methods behind them marshal
 * onto that form's thread when called from another one. Because every construction replaces the
 * shared instance, Show saves it beforehand and restores it after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DalneBex.Dialog.CustomControls;
using DalneBex.OfficeUtils;

namespace DalneBex.Dialog
{
    public partial class ExceptionForm : Form
    {
        /// <summary>
        /// Custom .NET time format for a 12-hour clock with an AM/PM designator, e.g. 3:07:09 PM;
        /// being public and static, any caller can change it for everyone.
        /// </summary>
        public static string TimeFormat = "h:mm:ss tt";

        /// <summary>
        /// Form the static helpers dispatch to; null until the first form is constructed, and while
        /// it is null every helper call is silently dropped.
        /// </summary>
        private static ExceptionForm instance = null;
        /// <summary>
        /// Guard for Show's one-time hop onto the opened form's thread: true means the next call
        /// may marshal, false means the current call is already the marshalled one.
        /// </summary>
        private static bool invokeRequired = true;

        #region Helper

        /// <summary>
        /// Shows the message in an error box owned by the shared form, titled with the localized
        /// caption; dropped when no form exists or it is hidden.
        /// </summary>
        public static void ShowException(string message)
        {
            ShowException(message, AddinModel.Instance.GetLocalizedText("MessageBoxForm.Caption"));
        }
        public static void ShowException(string message, string title)
        {
            if (instance != null)
                instance.DoShowException(message, title);
        }
        public static void ShowExceptionError(Exception er)
        {
            if (instance != null)
                instance.DoShowExceptionError(er);
        }
        /// <summary>
        /// Rethrows er on the shared form's UI thread; when no form exists or it is hidden the call
        /// just returns, so callers cannot count on it to end their own flow.
        /// </summary>
        public static void ThrowException(Exception er)
        {
            if (instance != null)
                instance.DoThrowException(er);
        }

        public ExceptionForm()
        {
            InitializeComponent();
            // Every constructor call overwrites the shared instance. That includes the dialogs
            // created by Show, so the static helpers target the most recently created form; Show
            // puts the earlier one back once its dialog is closed and disposed.
            instance = this;
        }
        /// <summary>
        /// Visible is checked before anything else, so a hidden form drops the message on any
        /// thread, and a disposed form drops it when called from another thread.
        /// </summary>
        private void DoShowException(string message, string title)
        {
            if (!this.Visible)
                return;

            if (this.InvokeRequired)
            {
                if (this.IsDisposed)
                    return;

                // Invoke blocks the caller until the re-entered call returns on the UI thread;
                // that call passes the InvokeRequired test and reaches the display code.
                this.Invoke(new ShowExceptionActionHandler(DoShowException), new object[] { message, title });
                return;
            }

            // --- Display the Error's message.
            MessageBoxForm.Show(this,
                message,
                title,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error,
                true,
                MessageBoxForm.CloseButtonVisibility.Visible);
        }
        private delegate void ShowExceptionActionHandler(string message, string title);

        /// <summary>
        /// Unlike the other two helpers it has no Visible check, so even a hidden shared form
        /// raises the full exception dialog through Show; there the label shows err.Message, not
        /// the fixed text passed here.
        /// </summary>
        private void DoShowExceptionError(Exception err)
        {
            if (this.InvokeRequired)
            {
                if (this.IsDisposed)
                    return;

                this.Invoke(new ShowExceptionErrorActionHandler(DoShowExceptionError), new object[] { err });
                return;
            }

            // --- Display the Error's message.
            ExceptionForm.Show("Exception", "sydatia", err);
        }
        private delegate void ShowExceptionErrorActionHandler(Exception err);

        /// <summary>
        /// When reached through Invoke, the exception thrown on the UI thread is rethrown to the
        /// thread that called Invoke.
        /// </summary>
        private void DoThrowException(Exception er)
        {
            if (!this.Visible)
                return;

            if (this.InvokeRequired)
            {
                if (this.IsDisposed)
                    return;

                this.Invoke(new ThrowExceptionActionHandler(DoThrowException), new object[] { er });
                return;
            }

            throw er;
        }
        private delegate void ThrowExceptionActionHandler(Exception er);

        #endregion Helper

        // --- This Custom Error Hadnling Form can map to the Standard MessageBox.Show overloads.
        public static DialogResult Show(string text, string caption, Exception err)
        {
            // The Error icon lands in the Hand case below, since MessageBoxIcon.Error and Hand
            // share one value.
            return Show(null, // Default to a Null Owner
                text,
                caption,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error,
                false,
                err);  // Pass in a specific Runtime Error
        }
        // --- This Custom Error Hadnling Form can map to the Standard MessageBox.Show overloads.
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            // No icon, so the picture box is hidden; with err null the stack-trace box stays empty
            // but keeps its space.
            return Show(null, // Default to a Null Owner
                text,
                caption,
                buttons,
                MessageBoxIcon.None,
                false,
                null);  // Pass in a null Exception
        }
        // --- This Custom Error Hadnling Form can map to the Standard MessageBox.Show overloads.
        public static DialogResult Show(string text, string caption, bool useRedButton)
        {
            // Always a single OK button; useRedButton only restyles it.
            return Show(null, // Default to a Null Owner
                text,
                caption,
                MessageBoxButtons.OK,
                MessageBoxIcon.None,
                useRedButton,
                null);  // Pass in a null Exception
        }
        // --- This Custom Error Hadnling Form can map to the Standard MessageBox.Show overloads.
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, bool useRedButton)
        {
            return Show(null, // Default to a Null Owner
                text,
                caption,
                buttons,
                MessageBoxIcon.None,
                useRedButton, // Display the Red e.g. Error "OK" Button
                null);  // Pass in a null Exception
        }

        // --- This Custom Error Hadnling Form can map to the Standard MessageBox.Show overloads.
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool useRedButton, Exception err)
        {
            // Hops once onto the opened form's UI thread. Trace: the flag is true, so it is set
            // false and Show is invoked there; the inner call sees false, skips this block, resets
            // the flag and builds the dialog. With no visible, undisposed opened form, the dialog
            // is built on the caller's own thread.
            if (AddinModel.Instance.OpenedForm != null &&
                    !AddinModel.Instance.OpenedForm.IsDisposed &&
                    AddinModel.Instance.OpenedForm.Visible &&
                    invokeRequired)
            {
                invokeRequired = false;
                // The cast is needed because Invoke returns object; the inner call's dialog result
                // is passed straight back to the caller.
                return (DialogResult)AddinModel.Instance.OpenedForm.Invoke(new ShowActionHandler(Show), new object[] { owner, text, caption, buttons, icon, useRedButton, err });
            }
            // Reset so the next top-level call marshals again; reached both by the inner call and
            // by calls made while no visible opened form exists.
            invokeRequired = true;

            DialogResult ret = DialogResult.None;

            // While the dialog is open, helpers such as ShowException are routed to the new
            // dialog, so their message boxes are owned by it.
            ExceptionForm shared = instance;
            ExceptionForm form = new ExceptionForm();
            if (form != null)
            {
                // --- First measure the text - We can Resize the Message Box 
                // --- to fit the amount of text in the message perfectly. 
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
                sf.Trimming = StringTrimming.Word;
                Graphics g = form.CreateGraphics();
                // The label shows the error's message when there is one, else the text. The width
                // is fixed to the label, so longer text wraps and only the measured height grows.
                SizeF size = g.MeasureString(err != null ? err.Message : text, form.labelText.Font, form.labelText.Width, sf);

                // Dispose unmanaged resources
                sf.Dispose();
                sf = null;
                g.Dispose();
                g = null;

                // --- Now these dimensions define the basic 'Magic Margins' for the
                // --- remainder of the layout calculations. If the Standard MessageBoxForm
                // --- Format changes, then these "Magic Numbers/Offsets/Margins" will
                // --- require adjusting also...
                int totalHeight =
                     Convert.ToInt32(size.Height) + 1 +
                     (form.panelImageAndText.Top * 4);

                // Form.Height includes the title bar and borders, while the bottom-docked button
                // panel ends at the client height, so this difference is the non-client height; a
                // form height of 302 against the designer's client height of 263 would give 39.
                int totalHeightSpare =
                    form.Height - form.panelButtons.Bottom;

                // Only the form's height changes: the text box and the image-and-text panel keep
                // their designer positions while the docked button panel follows the bottom. At 96
                // DPI with a measured height of 32, totalHeight is 32 + 1 + 12 * 4 = 81, and the
                // client height becomes 81 + 60 + 115 + 14 * 2 = 284.
                form.Height = totalHeight +
                    form.panelButtons.Height +
                    totalHeightSpare + form.tbStackTrace.Height + form.tbStackTrace.Left * 2;

                form.Text = caption;
                // Overwritten with err.Message further down when an exception is given, which
                // matches the string that was measured.
                form.labelText.Text = text;

                // Error, Stop and Hand share one enum value, as do Warning with Exclamation and
                // Information with Asterisk, so these four cases cover every named icon and only
                // None reaches the default.
                switch (icon)
                {
                    case MessageBoxIcon.Hand:
                        form.pictureBoxImage.Image = SystemIcons.Error.ToBitmap();
                        break;
                    case MessageBoxIcon.Question:
                        form.pictureBoxImage.Image = SystemIcons.Question.ToBitmap();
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

                // Both buttons are reused: OK becomes Yes and Cancel becomes No, so Enter
                // (AcceptButton) returns Yes and Esc (CancelButton) returns No.
                if (buttons == MessageBoxButtons.YesNo)
                {
                    form.buttonOK.Text = AddinModel.Instance.GetLocalizedText("MessageBoxForm.Buttton.YES");
                    form.buttonOK.DialogResult = DialogResult.Yes;
                    form.buttonCancel.Text = AddinModel.Instance.GetLocalizedText("MessageBoxForm.Buttton.NO");
                    form.buttonCancel.DialogResult = DialogResult.No;

                }

                // Cancel is hidden and OK moves into its rightmost slot; making OK the
                // CancelButton lets Esc close the single-button box. Other button sets, such as
                // OKCancel, keep the designer's unlocalized labels.
                if (buttons == MessageBoxButtons.OK)
                {
                    form.buttonOK.Text = AddinModel.Instance.GetLocalizedText("MessageBoxForm.Buttton.OK");
                    form.buttonCancel.Visible = false;
                    form.buttonOK.Location = form.buttonCancel.Location;

                    form.CancelButton = form.buttonOK;
                }

                // Only the OK/Yes button is restyled; Cancel/No keeps the default style.
                if (useRedButton)
                    form.buttonOK.Style = ButtonStyles.Red;

                if (err != null)
                {
                    form.labelText.Text = err.Message;

                    // The report is built section by section, each header followed by a dashed
                    // rule: environment, message, type, Data entries, base exception type, source,
                    // target site, one level of inner exception, stack trace, and finally the log
                    // text.
                    form.tbStackTrace.Text += Environment.NewLine;
                    form.tbStackTrace.Text += "dalneBex:" + Environment.NewLine;
                    form.tbStackTrace.Text += "-------------------" + Environment.NewLine;
                    form.tbStackTrace.Text += "Version: " + Utils.AssemblyVersion() + Environment.NewLine;
                    form.tbStackTrace.Text += "Word Version: " + AddinModule.CurrentInstance.WordApp.Version + (AccessUtils.x64 ? "(64-bit)" : "(32-bit)") + " - " + AddinModule.CurrentInstance.WordVersion.ToString() + Environment.NewLine;
                    form.tbStackTrace.Text += "OS Version: " + Environment.OSVersion.VersionString + (WinAPI.is64BitOperatingSystem ? "(64-bit)" : "(32-bit)") + Environment.NewLine;
                    form.tbStackTrace.Text += "Directory: " + Utils.AssemblyDirectory + Environment.NewLine;
                    form.tbStackTrace.Text += "Environment.Version: " + Environment.Version.ToString() + Environment.NewLine;
                    form.tbStackTrace.Text += "System.Version: " + RuntimeEnvironment.GetSystemVersion().ToString() + Environment.NewLine;
                    form.tbStackTrace.Text += "Language: " + AddinModel.Instance.CurrentLngId.ToString() + Environment.NewLine;
                    form.tbStackTrace.Text += Environment.NewLine;
                    form.tbStackTrace.Text += "Message:" + Environment.NewLine;
                    form.tbStackTrace.Text += "-------------------" + Environment.NewLine;
                    form.tbStackTrace.Text += err.Message + Environment.NewLine;
                    form.tbStackTrace.Text += Environment.NewLine;
                    form.tbStackTrace.Text += "Type:" + Environment.NewLine;
                    form.tbStackTrace.Text += "-------------------" + Environment.NewLine;
                    form.tbStackTrace.Text += err.GetType().FullName + Environment.NewLine;
                    form.tbStackTrace.Text += Environment.NewLine;
                    form.tbStackTrace.Text += "Additional Data:" + Environment.NewLine;
                    form.tbStackTrace.Text += "-------------------" + Environment.NewLine;
                    // Each Data entry prints as key:value followed by a blank line; a null value
                    // leaves nothing after the colon.
                    foreach (System.Collections.DictionaryEntry i in err.Data)
                    {
                        form.tbStackTrace.Text += i.Key.ToString() + ":" + i.Value + Environment.NewLine;
                        form.tbStackTrace.Text += Environment.NewLine;
                    }
                    // GetBaseException returns the innermost exception, or err itself when there
                    // is no inner one. For err wrapping A wrapping B, this section names B, while
                    // the InnerException section below names only A.
                    Exception bex = err.GetBaseException();
                    if (bex != null)
                    {
                        form.tbStackTrace.Text += Environment.NewLine;
                        form.tbStackTrace.Text += "Base Excepion Type:" + Environment.NewLine;
                        form.tbStackTrace.Text += "-------------------" + Environment.NewLine;
                        form.tbStackTrace.Text += bex.GetType().FullName + Environment.NewLine;
                    }
                    form.tbStackTrace.Text += Environment.NewLine;
                    form.tbStackTrace.Text += "Source:" + Environment.NewLine;
                    form.tbStackTrace.Text += "-------------------" + Environment.NewLine;
                    form.tbStackTrace.Text += err.Source + Environment.NewLine;
                    form.tbStackTrace.Text += Environment.NewLine;
                    form.tbStackTrace.Text += "TargetSite:" + Environment.NewLine;
                    form.tbStackTrace.Text += "-------------------" + Environment.NewLine;
                    form.tbStackTrace.Text += err.TargetSite + Environment.NewLine;
                    if (err.InnerException != null)
                    {
                        form.tbStackTrace.Text += Environment.NewLine;
                        form.tbStackTrace.Text += "InnerException:" + Environment.NewLine;
                        form.tbStackTrace.Text += "-------------------" + Environment.NewLine;
                        form.tbStackTrace.Text += err.InnerException.GetType().FullName + Environment.NewLine;
                        form.tbStackTrace.Text += Environment.NewLine;
                        form.tbStackTrace.Text += err.InnerException.Message + Environment.NewLine;
                    }
                    form.tbStackTrace.Text += Environment.NewLine;
                    form.tbStackTrace.Text += "Stack Trace:" + Environment.NewLine;
                    form.tbStackTrace.Text += "-------------------" + Environment.NewLine;
                    form.tbStackTrace.Text += err.StackTrace + Environment.NewLine;
                    form.tbStackTrace.Text += Environment.NewLine;
                    form.tbStackTrace.Text += "LOG:" + Environment.NewLine;
                    form.tbStackTrace.Text += "-------------------" + Environment.NewLine;
                    form.tbStackTrace.Text += Log.Text();



                }

                // --- This Form is Always shown Modal.
                ret = form.ShowDialog(owner);
                // Needed because a form shown with ShowDialog is only hidden, not disposed, when
                // it closes.
                form.Dispose();
                instance = shared;
            }
            return ret;
        }

        /// <summary>
        /// Matches the seven-argument Show so Invoke can re-enter it with the packed argument
        /// array.
        /// </summary>
        private delegate DialogResult ShowActionHandler(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool useRedButton, Exception err);

        private void btnCopyToClipboard_Click(object sender, EventArgs e)
        {
            Clipboard.Clear();
            // Passing false keeps the text on the clipboard only while this process runs; the call
            // retries up to 5 times, 250 ms apart, if the clipboard is held by another program.
            Clipboard.SetDataObject(this.tbStackTrace.Text, false, 5, 250);
        }
    }
}

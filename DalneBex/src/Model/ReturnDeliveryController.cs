/*
 * Runs the address wizards of a Word add-in. A static entry point builds a controller, which fills
 * a return and a delivery Address for the chosen WizardType and shows an AddressForm that calls
 * back into it through IReturnDeliveryController. The controller acts only when the form closes
 * with OK: Envelopes and Labels hand the addresses to Word's built-in envelope and label dialogs,
 * and Insert places them in text boxes on the current page. Validate replaces the selected text
 * with the validated address and keeps its indents, line breaks and paragraph formats. The
 * controller's shared state is read and switched by the form's Next, Back and Validate actions
 * while the dialog is open: the two addresses, the current address, the wizard type and the two
 * views. The views must be registered before a change of the current address can reach the form.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;

using Word = Microsoft.Office.Interop.Word;
using Office = Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Text;
using System.Runtime.InteropServices;
using DalneBex.Dialog;
using DalneBex.OfficeUtils;

namespace DalneBex.Model
{
    /// <summary>
    /// Controller behind AddressForm. The form calls Next, Back, ValidateClick, CancelWizard and
    /// the label and enabled properties through the interface, and the controller moves
    /// CurrentAddress between ReturnAddress and DeliveryAddress.
    /// </summary>
    class ReturnDeliveryController : IDisposable, IReturnDeliveryController
    {
        /// <summary>
        /// Holds the controller only for the length of one Execute call.
        /// </summary>
        static ReturnDeliveryController instance;

        /// <summary>
        /// Runs one wizard synchronously, since DoExecute waits in a modal ShowDialog, and then
        /// disposes the controller. A new instance is made only when none exists, so a call made
        /// while another run is still inside DoExecute would reuse that controller.
        /// </summary>
        public static void Execute(Word._Application wordApp, WizardType wizardType)
        {

            if (instance == null) {
                instance = new ReturnDeliveryController();
            }

            instance.DoExecute(wordApp, wizardType);

            // The static reference is cleared after the run, so the next Execute starts with a new
            // controller and new addresses.
            instance.Dispose();
            instance = null;
        }

        public ReturnDeliveryController()
        {
        }

        /// <summary>
        /// Set at the start of DoExecute and read by NextText, BackText and ButtonNextEnabled while
        /// the form is open, so button labels and the Next button depend on which wizard is
        /// running.
        /// </summary>
        WizardType wizardType;
        /// <summary>
        /// Word application passed in by Execute; used by the Validate branch, DoInsert and
        /// GetSelectedText, and cleared by Dispose.
        /// </summary>
        Word._Application wordApp;
        /// <summary>
        /// Prepares the addresses for the chosen wizard, wires this controller to a new
        /// AddressForm, shows it modally and applies the result to Word only when the dialog ends
        /// with OK. A WizardType value without a case throws NotImplementedException.
        /// </summary>
        public void DoExecute(Word._Application wordApp, WizardType wizardType)
        {
            this.wizardType = wizardType;
            this.wordApp = wordApp;
         
            switch (wizardType) {
                case WizardType.Envelopes:

                    // The form is created first so it can be registered as both views once the
                    // addresses exist.
                    AddressForm envelopesAddressForm = new AddressForm(wizardType);

                    // The return address starts from the one stored in settings and is marked so
                    // the form may offer to save it as an Outlook contact.
                    ReturnAddress = ObjectCopier.Clone<Address>(AddinModel.Instance.Settings.ReturnAddress);
                    ReturnAddress.Title = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.addressPanel.Return");
                    ReturnAddress.IsSaveOutlookContactEnable = true;

                    // A delivery address stored in the active document's properties is restored;
                    // the Insert wizard writes one there with SaveToActiveDocument when
                    // UsePriorDeliveryAddress is set. When none is found, the wizard starts with
                    // an empty structured address.
                    var destination = Model.Address.RestoreFromActiveDocument();
                    if (destination == null) {
                        DeliveryAddress = new Address(AddressType.Structured);
                    } else {
                        DeliveryAddress = destination;
                    }

                    DeliveryAddress.Title = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.addressPanel.Delivery");
                    DeliveryAddress.IsSaveOutlookContactEnable = true;

                    // SkipReturnAddress decides which address the form opens on. No view is
                    // registered yet at this point, so the CurrentAddress setter only stores the
                    // address. The SetView call after the wiring below is what attaches the form.
                    if (AddinModel.Instance.Settings.SkipReturnAddress) {
                        ((IReturnDeliveryController)this).CurrentAddress = DeliveryAddress;
                        DeliveryAddress.Title = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.addressPanel.Delivery");
                    } else {
                        ((IReturnDeliveryController)this).CurrentAddress = ReturnAddress;
                        ReturnAddress.Title = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.addressPanel.Return");
                    }

                    // One AddressForm class serves every wizard; it is built with the wizard type,
                    // and only its title text differs here.
                    envelopesAddressForm.Text = AddinModel.Instance.GetLocalizedText("ReturnDeliveryController.Envelopes");

                    ((IReturnDeliveryView)envelopesAddressForm).SetController(this);

                    ((IReturnDeliveryController)this).SetReturnDeliveryView(envelopesAddressForm);
                    ((IReturnDeliveryController)this).SetAddressView(envelopesAddressForm);

                    ((IReturnDeliveryController)this).CurrentAddress.SetView(envelopesAddressForm);

                    // ShowDialog waits until the form closes: Next on the last address closes it
                    // with OK, and CancelWizard closes it with Cancel.
                    var dialogResultEnvelopes = envelopesAddressForm.ShowDialog();
                    if (dialogResultEnvelopes == DialogResult.OK) {
                        // Country flags are set from both addresses before their text is handed to
                        // Word's envelope dialog.
                        DoForceAddBelgiumCountry();
                        OpenWordEnvelopes();
                    }

                    break;

                // Labels follows the same steps as Envelopes and ends in Word's label dialog
                // instead.
                case WizardType.Labels:

                    AddressForm labelsAddressForm = new AddressForm(wizardType);

                    ReturnAddress = ObjectCopier.Clone<Address>(AddinModel.Instance.Settings.ReturnAddress);
                    ReturnAddress.Title = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.addressPanel.Return");
                    ReturnAddress.IsSaveOutlookContactEnable = true;

                    // Restore from current document properties
                    var labelsdestination = Model.Address.RestoreFromActiveDocument();
                    if (labelsdestination == null) {
                        DeliveryAddress = new Address(AddressType.Structured);
                    } else {
                        DeliveryAddress = labelsdestination;
                    }

                    DeliveryAddress.Title = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.addressPanel.Delivery");
                    DeliveryAddress.IsSaveOutlookContactEnable = true;

                    if (AddinModel.Instance.Settings.SkipReturnAddress) {
                        ((IReturnDeliveryController)this).CurrentAddress = DeliveryAddress;
                        DeliveryAddress.Title = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.addressPanel.Delivery");
                    } else {
                        ((IReturnDeliveryController)this).CurrentAddress = ReturnAddress;
                        ReturnAddress.Title = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.addressPanel.Return");
                    }

                    labelsAddressForm.Text = AddinModel.Instance.GetLocalizedText("ReturnDeliveryController.Labels");

                    ((IReturnDeliveryView)labelsAddressForm).SetController(this);

                    ((IReturnDeliveryController)this).SetReturnDeliveryView(labelsAddressForm);
                    ((IReturnDeliveryController)this).SetAddressView(labelsAddressForm);

                    ((IReturnDeliveryController)this).CurrentAddress.SetView(labelsAddressForm);

                    var dialogResultLabels = labelsAddressForm.ShowDialog();
                    if (dialogResultLabels == DialogResult.OK) {
                        DoForceAddBelgiumCountry();
                        OpenWordLabels();
                    }
                    break;

                // Insert always starts with an empty delivery address, unlike Envelopes and
                // Labels, which restore one from the document.
                case WizardType.Insert:

                    AddressForm insertAddressForm = new AddressForm(wizardType);

                    ReturnAddress = ObjectCopier.Clone<Address>(AddinModel.Instance.Settings.ReturnAddress);
                    ReturnAddress.Title = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.addressPanel.Return");
                    ReturnAddress.IsSaveOutlookContactEnable = true;

                    DeliveryAddress = new Address(AddressType.Structured);
                    DeliveryAddress.Title = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.addressPanel.Delivery");
                    DeliveryAddress.IsSaveOutlookContactEnable = true;

                    if (AddinModel.Instance.Settings.SkipReturnAddress) {
                        ((IReturnDeliveryController)this).CurrentAddress = DeliveryAddress;
                        DeliveryAddress.Title = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.addressPanel.Delivery");
                    } else {
                        ((IReturnDeliveryController)this).CurrentAddress = ReturnAddress;
                        ReturnAddress.Title = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.addressPanel.Return");
                    }

                    insertAddressForm.Text = AddinModel.Instance.GetLocalizedText("ReturnDeliveryController.Insert");

                    ((IReturnDeliveryView)insertAddressForm).SetController(this);

                    ((IReturnDeliveryController)this).SetReturnDeliveryView(insertAddressForm);
                    ((IReturnDeliveryController)this).SetAddressView(insertAddressForm);

                    ((IReturnDeliveryController)this).CurrentAddress.SetView(insertAddressForm);

                    var dialogResultInsert = insertAddressForm.ShowDialog();
                    if (dialogResultInsert == DialogResult.OK) {

                        DoForceAddBelgiumCountry();

                        // With UsePriorDeliveryAddress on, the address the form ended on is stored
                        // in the active document, where a later Envelopes or Labels run can
                        // restore it. After OK this is normally the delivery address, because Next
                        // closes the form only when the current address is not ReturnAddress.
                        if (AddinModel.Instance.Settings.UsePriorDeliveryAddress) {
                            if (((IReturnDeliveryController)this).CurrentAddress != null) {
                                ((IReturnDeliveryController)this).CurrentAddress.SaveToActiveDocument();
                            }
                        }
                        DoInsert();
                    }

                    break;

                // Validate turns the selected text into the delivery address. The text's line
                // layout is taken apart first so the validated lines can be put back in the same
                // shape.
                case WizardType.Validate:

                    // These stay empty when the selection yields no text. The restore loop after
                    // the dialog then treats every line as unindented and ended by a normal line
                    // break.
                    var lineIndents = new string[0];
                    var lineBreaks = new char[0];
                    var savedParagraphFormats = new SavedParagraphFormat[0];
                    var selectText = string.Empty;

                    var wordSelection = this.wordApp.Selection;
                    var selectionStart = wordSelection.Start;
                    var selectionEnd = wordSelection.End;

                    // If the selection ends in a paragraph mark, that mark is left out, so it is
                    // neither validated nor overwritten. Narrowing to the last character and
                    // reading Text gives that one character, and the final SetRange shortens or
                    // restores the original range. For a selection A\rB\r, the range ends up
                    // covering A\rB.
                    if (selectionEnd > selectionStart) {
                        wordSelection.SetRange(wordSelection.End - 1, wordSelection.End);
                        var last = wordSelection.Text;
                        if (last[0] == '\r') {
                            wordSelection.SetRange(selectionStart, selectionEnd - 1);
                        } else {
                            wordSelection.SetRange(selectionStart, selectionEnd);
                        }
                    }

                    // One saved format per paragraph of the possibly shortened selection, in
                    // document order; these are reapplied after the text is replaced.
                    savedParagraphFormats = new SavedParagraphFormat[wordSelection.Paragraphs.Count];
                    var countSavedParagraphFormat = 0;
                    foreach (Word.Paragraph paragraph in wordSelection.Paragraphs) {
                        savedParagraphFormats[countSavedParagraphFormat] = new SavedParagraphFormat(paragraph);
                        countSavedParagraphFormat++;
                    }

                    if (wordSelection != null && wordSelection.Range != null) {
                        selectText = wordSelection.Text;
                        // A selection that is empty or holds only a paragraph mark shows a message
                        // and ends the wizard without opening the form. The original start and end
                        // are compared, so a selection that is collapsed from the start counts as
                        // empty.
                        if (selectionEnd == selectionStart || selectText == null || selectText.Length == 0 || selectText == "\r") {
                            MessageBoxForm.Show(AddinModel.Instance.GetLocalizedText("ReturnDeliveryController.SelectText"),
                                 AddinModel.Instance.GetLocalizedText("MessageBoxForm.Caption"), true, MessageBoxForm.CloseButtonVisibility.Visible);
                            return;
                        }

                        if (selectText != null && selectText.Length > 0) {
                            StringBuilder outputText = new StringBuilder();

                            // A "[#]" tag is added after every paragraph mark (\r) and every
                            // manual line break (\x0B). One split can then cut on both kinds of
                            // break, while a second split on "[#]" alone keeps each break at the
                            // end of its piece. For A\rB\x0BC, the parts are A, B and C, and
                            // lineBreaks becomes \r, \x0B, \0.
                            selectText = selectText.Replace("\r", "\r[#]");
                            selectText = selectText.Replace("\x0B", "\x0B[#]");

                            var addressFormParts = selectText.Split(new string[] { "\r[#]", "\x0B[#]" }, StringSplitOptions.None);
                            lineBreaks = new char[addressFormParts.Length];

                            // Every piece except the last ends in the break that follows it, so
                            // lineBreaks[i] records whether line i ended in \r or \x0B. The last
                            // piece has no terminator and leaves '\0', which later falls back to a
                            // normal line break.
                            var addressFormSpliters = selectText.Split(new string[] { "[#]" }, StringSplitOptions.None);
                            for (int i = 0; i < addressFormSpliters.Length; i++) {
                                if (addressFormSpliters[i].Length > 0) {
                                    var lastChar = addressFormSpliters[i].ToCharArray()[addressFormSpliters[i].Length - 1];
                                    if (lastChar == '\r' || lastChar == '\xB') {
                                        lineBreaks[i] = lastChar;
                                    }
                                }
                            }

                            lineIndents = new string[addressFormParts.Length];
                            for (int i = 0; i < addressFormParts.Length; i++) {
                                // The leading whitespace of each line (for example tabs used for
                                // indenting) is kept in lineIndents and put back in front of
                                // the corrected line. Only the trimmed text goes to validation.
                                // For "\tMain St 1", lineIndents holds "\t" and the part
                                // becomes "Main St 1". IndexOf of an empty trimmed string returns
                                // 0, so a blank line keeps an empty prefix.
                                string text = addressFormParts[i].Trim();
                                lineIndents[i] = addressFormParts[i].Substring(0, addressFormParts[i].IndexOf(text));
                                addressFormParts[i] = text;
                                outputText.Append(addressFormParts[i]);
                                // Lines are joined with Environment.NewLine rather than their
                                // original breaks, so the Address receives plain lines. The
                                // original breaks come back from lineBreaks after validation.
                                if (i < addressFormParts.Length - 1) {
                                    outputText.AppendLine();
                                }
                            }

                            // selectText now holds the trimmed lines joined by newlines; this is
                            // the text the delivery Address is built from.
                            selectText = outputText.ToString();
                        }
                    }

                    // The form is shown on the delivery address only. ReturnAddress is still
                    // filled from settings so that ValidateClick can hand it to the delivery
                    // address.
                    var addressForm = new AddressForm(wizardType);
                    addressForm.Text = AddinModel.Instance.GetLocalizedText("ReturnDeliveryController.Validate");

                    ReturnAddress = ObjectCopier.Clone<Address>(AddinModel.Instance.Settings.ReturnAddress);
                    DeliveryAddress = new Address(selectText);

                    // The field is assigned directly, bypassing the CurrentAddress setter. No view
                    // is registered yet, and DeliveryAddress.SetView below attaches the form.
                    currentAddress = DeliveryAddress;

                    DeliveryAddress.Title = AddinModel.Instance.GetLocalizedText("ReturnDeliveryController.ValidatedAddress");

                    // The window that has focus before the modal form opens is kept, so focus can
                    // be handed back to it after the document text is replaced.
                    var hWndFocus = WinAPI.GetFocus();
                    
                    ((IReturnDeliveryView)addressForm).SetController(this);

                    ((IReturnDeliveryController)this).SetReturnDeliveryView(addressForm);
                    ((IReturnDeliveryController)this).SetAddressView(addressForm);

                    DeliveryAddress.SetView(addressForm);

                    var dialogResult = addressForm.ShowDialog();
                    // The document is changed only on OK, and only when the delivery address has
                    // some text.
                    if (dialogResult == DialogResult.OK && DeliveryAddress.Text().Length > 0) {
                        StringBuilder outputText = new StringBuilder();
                        var selectedText = DeliveryAddress.SelectedAddress.Text();
                        // Validated lines are matched to the saved indents and breaks by position.
                        // Line i gets lineIndents[i] in front and lineBreaks[i] after it, and
                        // falls back to no indent and a normal line break. Empty lines are
                        // dropped, so when validation changes the number of lines, indents and
                        // breaks follow the index, not the content.
                        var spliterParts = selectedText.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < spliterParts.Length; i++) {
                            if (i < lineIndents.Length) {
                                outputText.Append(lineIndents[i] + spliterParts[i]);
                            } else {
                                outputText.Append(spliterParts[i]);
                            }
                            if (i < spliterParts.Length - 1) {
                                if (i < lineBreaks.Length && lineBreaks[i] != '\0') {
                                    outputText.Append(lineBreaks[i]);
                                } else {
                                    outputText.AppendLine();
                                }
                            }
                        }

                        // Assigning Range.Text replaces the selected document text with the
                        // rebuilt address.
                        wordSelection.Range.Text = outputText.ToString();
                        // The selection is widened over the inserted text so its paragraphs can
                        // take the saved formats. Paragraphs beyond the number saved reuse the
                        // last saved format. This relies on savedParagraphFormats being non-empty,
                        // and the selection always has at least one paragraph.
                        wordSelection.SetRange(selectionStart, selectionStart + outputText.ToString().Length);

                        countSavedParagraphFormat = 0;
                        foreach (Word.Paragraph paragraph in wordSelection.Paragraphs) {
                            if (countSavedParagraphFormat < savedParagraphFormats.Length) {
                                savedParagraphFormats[countSavedParagraphFormat].Restore(paragraph);
                            } else {
                                savedParagraphFormats[savedParagraphFormats.Length - 1].Restore(paragraph);
                            }
                            countSavedParagraphFormat++;
                        }

                        // Focus is handed back only when a window handle was captured before the
                        // dialog opened.
                        if (hWndFocus != IntPtr.Zero)
                            WinAPI.SetFocus(hWndFocus);
                    }
                    break;

                // RecipientList works on its own structured address attached to the form. This
                // controller is not registered with that form, and the dialog result is not acted
                // on.
                case WizardType.RecipientList:
                    var recipientListAddressForm = new AddressForm(wizardType);
                    recipientListAddressForm.Dispose();
                    recipientListAddressForm = new AddressForm(wizardType);

                    var recipientListDeliveryAddress = new Address(AddressType.Structured);
                    recipientListDeliveryAddress.SetView(recipientListAddressForm);
                    recipientListAddressForm.Address.Title = AddinModel.Instance.GetLocalizedText("ReturnDeliveryController.Recipients");

                    recipientListAddressForm.ShowDialog();
                    recipientListAddressForm.Dispose();
                    break;

                // Only the five WizardType values above are handled; any other value ends here
                // with an exception.
                default:
                    throw new NotImplementedException("Unknown Dialog.WizardType: " + wizardType);
            }
        }

        /// <summary>
        /// Opens Word's built-in envelope dialog, with the delivery address as the address text and
        /// the return address as the return text. The dialog's named properties are registered on
        /// WdBuiltinDialog before any of them is written.
        /// </summary>
        private void OpenWordEnvelopes()
        {
            WdBuiltinDialog dialog = new WdBuiltinDialog("wdDialogToolsCreateEnvelope", 9, false);

            // Each name is added once for every numeric argument it is listed under. Some names,
            // such as EnvAddress, RetAddrText and the sender and recipient position entries,
            // appear under fewer of these arguments than the rest.
            dialog.Properties.Add("AddrAutoText", 9);
            dialog.Properties.Add("AddrAutoText", 10);
            dialog.Properties.Add("AddrAutoText", 11);
            dialog.Properties.Add("AddrFromLeft", 9);
            dialog.Properties.Add("AddrFromLeft", 10);
            dialog.Properties.Add("AddrFromLeft", 11);
            dialog.Properties.Add("AddrFromTop", 9);
            dialog.Properties.Add("AddrFromTop", 10);
            dialog.Properties.Add("AddrFromTop", 11);
            dialog.Properties.Add("AddrText", 9);
            dialog.Properties.Add("AddrText", 10);
            dialog.Properties.Add("AddrText", 11);
            dialog.Properties.Add("AddToDocument", 9);
            dialog.Properties.Add("AddToDocument", 10);
            dialog.Properties.Add("AddToDocument", 11);
            dialog.Properties.Add("CustomName", 9);
            dialog.Properties.Add("CustomName", 10);
            dialog.Properties.Add("CustomName", 11);
            dialog.Properties.Add("DefaultFaceUp", 9);
            dialog.Properties.Add("DefaultFaceUp", 10);
            dialog.Properties.Add("DefaultFaceUp", 11);
            dialog.Properties.Add("DefaultOrientation", 9);
            dialog.Properties.Add("DefaultOrientation", 10);
            dialog.Properties.Add("DefaultOrientation", 11);
            dialog.Properties.Add("EnvAddress", 9);
            dialog.Properties.Add("EnvAddress", 11);
            dialog.Properties.Add("EnvHeight", 9);
            dialog.Properties.Add("EnvHeight", 10);
            dialog.Properties.Add("EnvHeight", 11);
            dialog.Properties.Add("EnvOmitReturn", 9);
            dialog.Properties.Add("EnvOmitReturn", 10);
            dialog.Properties.Add("EnvOmitReturn", 11);
            dialog.Properties.Add("EnvPaperName", 9);
            dialog.Properties.Add("EnvPaperName", 10);
            dialog.Properties.Add("EnvPaperName", 11);
            dialog.Properties.Add("EnvPaperSize", 9);
            dialog.Properties.Add("EnvPaperSize", 10);
            dialog.Properties.Add("EnvPaperSize", 11);
            dialog.Properties.Add("EnvReturn", 9);
            dialog.Properties.Add("EnvReturn", 10);
            dialog.Properties.Add("EnvReturn", 11);
            dialog.Properties.Add("EnvWidth", 9);
            dialog.Properties.Add("EnvWidth", 10);
            dialog.Properties.Add("EnvWidth", 11);
            dialog.Properties.Add("ExtractAddress", 9);
            dialog.Properties.Add("ExtractAddress", 10);
            dialog.Properties.Add("ExtractAddress", 11);
            dialog.Properties.Add("LabelAcross", 9);
            dialog.Properties.Add("LabelAcross", 10);
            dialog.Properties.Add("LabelAcross", 11);
            dialog.Properties.Add("LabelColumn", 9);
            dialog.Properties.Add("LabelColumn", 10);
            dialog.Properties.Add("LabelColumn", 11);
            dialog.Properties.Add("LabelDotMatrix", 9);
            dialog.Properties.Add("LabelDotMatrix", 10);
            dialog.Properties.Add("LabelDotMatrix", 11);
            dialog.Properties.Add("LabelDown", 9);
            dialog.Properties.Add("LabelDown", 10);
            dialog.Properties.Add("LabelDown", 11);
            dialog.Properties.Add("LabelHeight", 9);
            dialog.Properties.Add("LabelHeight", 10);
            dialog.Properties.Add("LabelHeight", 11);
            dialog.Properties.Add("LabelHorPitch", 9);
            dialog.Properties.Add("LabelHorPitch", 10);
            dialog.Properties.Add("LabelHorPitch", 11);
            dialog.Properties.Add("LabelIndex", 9);
            dialog.Properties.Add("LabelIndex", 10);
            dialog.Properties.Add("LabelIndex", 11);
            dialog.Properties.Add("LabelListIndex", 9);
            dialog.Properties.Add("LabelListIndex", 10);
            dialog.Properties.Add("LabelListIndex", 11);
            dialog.Properties.Add("LabelRow", 9);
            dialog.Properties.Add("LabelRow", 10);
            dialog.Properties.Add("LabelRow", 11);
            dialog.Properties.Add("LabelSideMargin", 9);
            dialog.Properties.Add("LabelSideMargin", 10);
            dialog.Properties.Add("LabelSideMargin", 11);
            dialog.Properties.Add("LabelTopMargin", 9);
            dialog.Properties.Add("LabelTopMargin", 10);
            dialog.Properties.Add("LabelTopMargin", 11);
            dialog.Properties.Add("LabelTray", 9);
            dialog.Properties.Add("LabelTray", 10);
            dialog.Properties.Add("LabelTray", 11);
            dialog.Properties.Add("LabelVertPitch", 9);
            dialog.Properties.Add("LabelVertPitch", 10);
            dialog.Properties.Add("LabelVertPitch", 11);
            dialog.Properties.Add("LabelWidth", 9);
            dialog.Properties.Add("LabelWidth", 10);
            dialog.Properties.Add("LabelWidth", 11);
            dialog.Properties.Add("PrintBarCode", 9);
            dialog.Properties.Add("PrintBarCode", 10);
            dialog.Properties.Add("PrintBarCode", 11);
            dialog.Properties.Add("PrintEnvLabel", 9);
            dialog.Properties.Add("PrintEnvLabel", 10);
            dialog.Properties.Add("PrintEnvLabel", 11);
            dialog.Properties.Add("PrintEPostage", 11);
            dialog.Properties.Add("PrintEPostageLabel", 11);
            dialog.Properties.Add("PrintFIMA", 9);
            dialog.Properties.Add("PrintFIMA", 10);
            dialog.Properties.Add("PrintFIMA", 11);
            dialog.Properties.Add("RecipientNamefromLeft", 11);
            dialog.Properties.Add("RecipientNamefromTop", 11);
            dialog.Properties.Add("RecipientPostalfromLeft", 11);
            dialog.Properties.Add("RecipientPostalfromTop", 11);
            dialog.Properties.Add("RetAddrAutoText", 9);
            dialog.Properties.Add("RetAddrAutoText", 10);
            dialog.Properties.Add("RetAddrAutoText", 11);
            dialog.Properties.Add("RetAddrFromLeft", 9);
            dialog.Properties.Add("RetAddrFromLeft", 10);
            dialog.Properties.Add("RetAddrFromLeft", 11);
            dialog.Properties.Add("RetAddrFromTop", 9);
            dialog.Properties.Add("RetAddrFromTop", 10);
            dialog.Properties.Add("RetAddrFromTop", 11);
            dialog.Properties.Add("RetAddrText", 9);
            dialog.Properties.Add("RetAddrText", 11);
            dialog.Properties.Add("SenderNamefromLeft", 11);
            dialog.Properties.Add("SenderNamefromTop", 11);
            dialog.Properties.Add("SenderPostalfromLeft", 11);
            dialog.Properties.Add("SenderPostalfromTop", 11);
            dialog.Properties.Add("SingleLabel", 9);
            dialog.Properties.Add("SingleLabel", 10);
            dialog.Properties.Add("SingleLabel", 11);
            dialog.Properties.Add("Tab", 9);
            dialog.Properties.Add("Tab", 10);
            dialog.Properties.Add("Tab", 11);
            dialog.Properties.Add("UseEnvFeeder", 9);
            dialog.Properties.Add("UseEnvFeeder", 10);
            dialog.Properties.Add("UseEnvFeeder", 11);
            dialog.Properties.Add("VerticalEnvelope", 11);
            dialog.Properties.Add("VerticalLabel", 11);

            // A missing address is only traced. The dialog still opens, and that property is left
            // as it was.
            if (DeliveryAddress != null) {
                dialog.Properties["Addrtext"].Value = DeliveryAddress.SelectedAddress.Text();
            } else {
                Trace.WriteLine("deliveryAddress == null");
            }

            if (ReturnAddress != null) {
                dialog.Properties["EnvReturn"].Value = ReturnAddress.SelectedAddress.Text();
            } else {
                Trace.WriteLine("returnAddress == null");
            }

            // Missing.Value leaves Show's optional argument unspecified.
            object oMissing = System.Reflection.Missing.Value;
            dialog.DialogObject.Show(ref oMissing);
        }

        /// <summary>
        /// Opens Word's built-in label dialog in the same way as OpenWordEnvelopes. Every property
        /// is registered under the single numeric argument 11, and the same two address properties
        /// are filled.
        /// </summary>
        private void OpenWordLabels()
        {
            WdBuiltinDialog dialog = new WdBuiltinDialog("wdDialogToolsCreateLabels", 9, false);

            dialog.Properties.Add("AddrAutoText", 11);
            dialog.Properties.Add("AddrFromLeft", 11);
            dialog.Properties.Add("AddrFromTop", 11);
            dialog.Properties.Add("AddrText", 11);
            dialog.Properties.Add("AddToDocument", 11);
            dialog.Properties.Add("CustomName", 11);
            dialog.Properties.Add("DefaultFaceUp", 11);
            dialog.Properties.Add("DefaultOrientation", 11);
            dialog.Properties.Add("EnvAddress", 11);
            dialog.Properties.Add("EnvHeight", 11);
            dialog.Properties.Add("EnvOmitReturn", 11);
            dialog.Properties.Add("EnvPaperName", 11);
            dialog.Properties.Add("EnvPaperSize", 11);
            dialog.Properties.Add("EnvReturn", 11);
            dialog.Properties.Add("EnvWidth", 11);
            dialog.Properties.Add("ExtractAddress", 11);
            dialog.Properties.Add("LabelAcross", 11);
            dialog.Properties.Add("LabelColumn", 11);
            dialog.Properties.Add("LabelDotMatrix", 11);
            dialog.Properties.Add("LabelDown", 11);
            dialog.Properties.Add("LabelHeight", 11);
            dialog.Properties.Add("LabelHorPitch", 11);
            dialog.Properties.Add("LabelIndex", 11);
            dialog.Properties.Add("LabelListIndex", 11);
            dialog.Properties.Add("LabelRow", 11);
            dialog.Properties.Add("LabelSideMargin", 11);
            dialog.Properties.Add("LabelTopMargin", 11);
            dialog.Properties.Add("LabelTray", 11);
            dialog.Properties.Add("LabelVertPitch", 11);
            dialog.Properties.Add("LabelWidth", 11);
            dialog.Properties.Add("PrintBarCode", 11);
            dialog.Properties.Add("PrintEnvLabel", 11);
            dialog.Properties.Add("PrintEPostage", 11);
            dialog.Properties.Add("PrintEPostageLabel", 11);
            dialog.Properties.Add("PrintFIMA", 11);
            dialog.Properties.Add("RecipientNamefromLeft", 11);
            dialog.Properties.Add("RecipientNamefromTop", 11);
            dialog.Properties.Add("RecipientPostalfromLeft", 11);
            dialog.Properties.Add("RecipientPostalfromTop", 11);
            dialog.Properties.Add("RetAddrAutoText", 11);
            dialog.Properties.Add("RetAddrFromLeft", 11);
            dialog.Properties.Add("RetAddrFromTop", 11);
            dialog.Properties.Add("RetAddrText", 11);
            dialog.Properties.Add("SenderNamefromLeft", 11);
            dialog.Properties.Add("SenderNamefromTop", 11);
            dialog.Properties.Add("SenderPostalfromLeft", 11);
            dialog.Properties.Add("SenderPostalfromTop", 11);
            dialog.Properties.Add("SingleLabel", 11);
            dialog.Properties.Add("Tab", 11);
            dialog.Properties.Add("UseEnvFeeder", 11);
            dialog.Properties.Add("VerticalEnvelope", 11);
            dialog.Properties.Add("VerticalLabel", 11);

            if (DeliveryAddress != null) {
                dialog.Properties["Addrtext"].Value = DeliveryAddress.SelectedAddress.Text();
            } else {
                Trace.WriteLine("deliveryAddress == null");
            }

            if (ReturnAddress != null) {
                dialog.Properties["EnvReturn"].Value = ReturnAddress.SelectedAddress.Text();
            } else {
                Trace.WriteLine("returnAddress == null");
            }

            object oMissing = System.Reflection.Missing.Value;
            dialog.DialogObject.Show(ref oMissing);

            // After the dialog closes, every property's name, value and old value are written to the
            // debug output. In release builds the Debug calls are removed, so this has no effect
            // there.
            foreach (WdBuiltinDialogProperty property in dialog.Properties) {
                Debug.Write(property.Name);
                Debug.Write("\t");
                Debug.Write(property.Value);
                Debug.Write("\t");
                Debug.Write(property.OldValue);
                Debug.WriteLine("");
            }
        }

        /// <summary>
        /// Finds a shape by a case-sensitive comparison of names in a Word Shapes collection, which
        /// is indexed from 1. Each non-matching shape is released at once. The match is returned
        /// unreleased and becomes the caller's to release, and null is returned when nothing
        /// matches.
        /// </summary>
        private Word.Shape getShapeWithName(Word.Shapes shapes, string shapeName)
        {
            var shapeCount = shapes.Count;
            for (int i = 1; i <= shapeCount; i++) {
                Word.Shape shape = null;
                var process = true;
                try {
                    object index = i;
                    shape = shapes.Item(ref index);
                    if (string.Compare(shape.Name, shapeName) == 0) {
                        // process is cleared before returning, so the finally block, which still
                        // runs, does not release the shape being handed back.
                        process = false;
                        return shape;
                    }
                } finally {
                    if (shape != null) {
                        if (process) {
                            Utils.ReleaseComObject(shape);
                        }
                    }
                    shape = null;
                }
            }
            return null;
        }

        /// <summary>
        /// Picks the font for an inserted address. Verdana, Arial and Helvetica are kept as they
        /// are, and an empty name gives an empty string, so the caller leaves the font alone. Any
        /// other name, for example Calibri, becomes Verdana.
        /// </summary>
        private string GetSydatiaFont(string fontName)
        {
            if (fontName.Length == 0) {
                return string.Empty;
            }

            switch (fontName) {
                case "Verdana":
                    return fontName;
                case "Arial":
                    return fontName;
                case "Helvetica":
                    return fontName;
            }

            return "Verdana";
        }

        /// <summary>
        /// Inserts the return and delivery addresses as borderless text boxes on the page of the
        /// selection. It first moves the cursor down, then reuses a text box with the expected
        /// per-page name or creates one at the configured position, writes the text, and sets size,
        /// spacing and font. Every COM object obtained here is released in finally.
        /// </summary>
        private void DoInsert()
        {
            // Bottom edge of the lower of the two configured boxes, taken as Top plus Height. With
            // a destination box at Top 100, Height 50 and a return box at Top 20, Height 40, this
            // is max(150, 60) = 150, the value the loop below moves the line number towards.
            var heightInsertPixels = Math.Max(AddinModel.Instance.Settings.DestinationAddressPosition.Top +
                AddinModel.Instance.Settings.DestinationAddressPosition.Height,
                AddinModel.Instance.Settings.ReturnAddressPosition.Top +
                AddinModel.Instance.Settings.ReturnAddressPosition.Height);

            var wordSelection = default(Word.Selection);
            var wordDocument = default(Word.Document);
            var wordShapes = default(Word.Shapes);

            var wordReturnShape = default(Word.Shape);
            var wordReturnLineFormat = default(Word.LineFormat);
            var wordReturnTextFrame = default(Word.TextFrame);
            var wordReturnTextRange = default(Word.Range);
            var wordReturnTextFont = default(Word.Font);
            var wordReturnParagraphFormat = default(Word.ParagraphFormat);

            var wordDestinationShape = default(Word.Shape);
            var wordDestinationLineFormat = default(Word.LineFormat);
            var wordDestinationTextFrame = default(Word.TextFrame);
            var wordDestinationTextRange = default(Word.Range);
            var wordDestinationTextFont = default(Word.Font);
            var wordDestinationParagraphFormat = default(Word.ParagraphFormat);

            try {
                wordSelection = wordApp.Selection;
                int row = Convert.ToInt32(wordSelection.get_Information(Word.WdInformation.wdFirstCharacterLineNumber));

                var otherRow = 0;
                while (row < heightInsertPixels) {
                    object oUnit = Word.WdUnits.wdLine;
                    object oCount = 1;
                    object oMissing = System.Reflection.Missing.Value;
                    wordSelection.MoveDown(ref oUnit, ref oCount, ref oMissing);
                    otherRow = Convert.ToInt32(wordSelection.get_Information(Word.WdInformation.wdFirstCharacterLineNumber));

                    if (row == otherRow) {
                        oUnit = Word.WdUnits.wdLine;
                        oMissing = System.Reflection.Missing.Value;
                        wordSelection.EndKey(ref oUnit, ref oMissing);
                        wordSelection.TypeParagraph();
                    }
                    otherRow = Convert.ToInt32(wordSelection.get_Information(Word.WdInformation.wdFirstCharacterLineNumber));
                    if (otherRow <= row) {
                        break;
                    }
                    row = otherRow;
                }

                // The page of the selection's active end picks which named text boxes are reused,
                // so this method keeps one return and one destination box per page; on page 2 the
                // names end in "[2]".
                var wordSelectionPage = Convert.ToInt32(wordSelection.get_Information(Word.WdInformation.wdActiveEndPageNumber));

                wordDocument = wordApp.ActiveDocument;
                wordShapes = wordDocument.Shapes;

                // Process Return Address
                if (AddinModel.Instance.Settings.SkipReturnAddress == false &&
                    ReturnAddress.SelectedAddress.Text().Length > 0) {

                    // Reached only when SkipReturnAddress is off and the return address has text;
                    // otherwise an existing return box on this page is left as it is.
                    var position = AddinModel.Instance.Settings.ReturnAddressPosition;

                    // A box found by name keeps its own position and size; only a new box is
                    // placed at the configured Left, Top, Width and Height.
                    wordReturnShape = this.getShapeWithName(wordShapes, string.Format("sydatia-return-address-[{0}]", wordSelectionPage));
                    if (wordReturnShape == null) {
                        object oMissing = System.Reflection.Missing.Value;
                        wordReturnShape = wordShapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal,
                            position.Left, position.Top, position.Width, position.Height, ref oMissing);
                        wordReturnShape.Name = string.Format("sydatia-return-address-[{0}]", wordSelectionPage);
                    }

                    // The border is hidden and the box's whole text is replaced through its text
                    // frame's range.
                    wordReturnLineFormat = wordReturnShape.Line;
                    wordReturnLineFormat.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    wordReturnTextFrame = wordReturnShape.TextFrame;
                    wordReturnTextRange = wordReturnTextFrame.TextRange;
                    wordReturnTextRange.Text = ReturnAddress.SelectedAddress.Text();

                    // Font size comes from settings. Paragraphs get no space after and single line
                    // spacing, so the address lines stay close together.
                    wordReturnTextFont = wordReturnTextRange.Font;
                    wordReturnTextFont.Size = AddinModel.Instance.Settings.ReturnAddressFontSize;
                    wordReturnParagraphFormat = wordReturnTextRange.ParagraphFormat;
                    wordReturnParagraphFormat.SpaceAfter = 0;
                    wordReturnParagraphFormat.LineSpacingRule = Word.WdLineSpacing.wdLineSpaceSingle;

                    // A font name that Word refuses is ignored, and the current font stays.
                    var fontName = GetSydatiaFont(wordReturnTextFont.Name);
                    if (fontName.Length > 0) {
                        try {
                            wordReturnTextFont.Name = fontName;
                        } catch (System.Exception) {
                        }
                    }
                }

                // Process Destination Address
                if (DeliveryAddress.SelectedAddress.Text().Length > 0) {

                    // Same steps as for the return box, using the destination position and font
                    // size. This part runs whenever the delivery address has text, whatever
                    // SkipReturnAddress says.
                    var position = AddinModel.Instance.Settings.DestinationAddressPosition;

                    wordDestinationShape = this.getShapeWithName(wordShapes, string.Format("sydatia-destination-address-[{0}]", wordSelectionPage));
                    if (wordDestinationShape == null) {
                        object oMissing = System.Reflection.Missing.Value;
                        wordDestinationShape = wordShapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal,
                            position.Left, position.Top, position.Width, position.Height, ref oMissing);
                        wordDestinationShape.Name = string.Format("sydatia-destination-address-[{0}]", wordSelectionPage);                        
                    }

                    wordDestinationLineFormat = wordDestinationShape.Line;
                    wordDestinationLineFormat.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    wordDestinationTextFrame = wordDestinationShape.TextFrame;
                    wordDestinationTextRange = wordDestinationTextFrame.TextRange;
                    wordDestinationTextRange.Text = DeliveryAddress.SelectedAddress.Text();

                    wordDestinationTextFont = wordDestinationTextRange.Font;
                    wordDestinationTextFont.Size = AddinModel.Instance.Settings.DestinationAddressFontSize;
                    wordDestinationParagraphFormat = wordDestinationTextRange.ParagraphFormat;
                    wordDestinationParagraphFormat.SpaceAfter = 0;
                    wordDestinationParagraphFormat.LineSpacingRule = Word.WdLineSpacing.wdLineSpaceSingle;

                    var fontName = GetSydatiaFont(wordDestinationTextFont.Name);
                    if (fontName.Length > 0) {
                        try {
                            wordDestinationTextFont.Name = fontName;
                        } catch (System.Exception) {
                        }
                    }
                }
            } catch (System.Exception ex) {
                // Errors are shown to the user and not rethrown; the releases in finally still
                // run.
                ExceptionForm.ShowExceptionError(ex);
            } finally {
                // Each wrapper is released at most once, and its local is cleared. wordApp itself
                // is not released here; it was passed in through Execute.
                if (wordDestinationShape != null) {
                    Utils.ReleaseComObject(wordDestinationShape);
                }
                wordDestinationShape = null;

                if (wordDestinationLineFormat != null) {
                    Utils.ReleaseComObject(wordDestinationLineFormat);
                }
                wordDestinationLineFormat = null;

                if (wordDestinationTextFrame != null) {
                    Utils.ReleaseComObject(wordDestinationTextFrame);
                }
                wordDestinationTextFrame = null;

                if (wordDestinationTextRange != null) {
                    Utils.ReleaseComObject(wordDestinationTextRange);
                }
                wordDestinationTextRange = null;

                if (wordDestinationTextFont != null) {
                    Utils.ReleaseComObject(wordDestinationTextFont);
                }
                wordDestinationTextFont = null;

                if (wordDestinationParagraphFormat != null) {
                    Utils.ReleaseComObject(wordDestinationParagraphFormat);
                }
                wordDestinationParagraphFormat = null;

                if (wordReturnShape != null) {
                    Utils.ReleaseComObject(wordReturnShape);
                }
                wordReturnShape = null;

                if (wordReturnLineFormat != null) {
                    Utils.ReleaseComObject(wordReturnLineFormat);
                }
                wordReturnLineFormat = null;

                if (wordReturnTextFrame != null) {
                    Utils.ReleaseComObject(wordReturnTextFrame);
                }
                wordReturnTextFrame = null;

                if (wordReturnTextRange != null) {
                    Utils.ReleaseComObject(wordReturnTextRange);
                }
                wordReturnTextRange = null;

                if (wordReturnTextFont != null) {
                    Utils.ReleaseComObject(wordReturnTextFont);
                }
                wordReturnTextFont = null;

                if (wordReturnParagraphFormat != null) {
                    Utils.ReleaseComObject(wordReturnParagraphFormat);
                }
                wordReturnParagraphFormat = null;

                if (wordShapes != null) {
                    Utils.ReleaseComObject(wordShapes);
                }
                wordShapes = null;

                if (wordSelection != null) {
                    Utils.ReleaseComObject(wordSelection);
                }
                wordSelection = null;

                if (wordDocument != null) {
                    Utils.ReleaseComObject(wordDocument);
                }
                wordDocument = null;
            }
        }

        /// <summary>
        /// Returns the selected text with each \r turned into \r\n, after dropping a trailing
        /// paragraph mark from the selection the same way the Validate branch does. Manual line
        /// breaks (\x0B) are left as they are. When nothing usable is selected, it shows a message
        /// box and returns an empty string.
        /// </summary>
        private string GetSelectedText()
        {
            string selectText = string.Empty;

            var wordSelection = wordApp.Selection;
            var selectionStart = wordSelection.Start;
            var selectionEnd = wordSelection.End;

            if (selectionEnd > selectionStart) {
                wordSelection.SetRange(wordSelection.End - 1, wordSelection.End);
                var last = wordSelection.Text;
                if (last[0] == '\r') {
                    wordSelection.SetRange(selectionStart, selectionEnd - 1);
                } else {
                    wordSelection.SetRange(selectionStart, selectionEnd);
                }
            }

            if (wordSelection != null && wordSelection.Range != null) {
                selectText = wordSelection.Text;
                if (selectionEnd == selectionStart || selectText == null || selectText.Length == 0 || selectText == "\r") {
                    MessageBox.Show(AddinModel.Instance.GetLocalizedText("ReturnDeliveryController.SelectText"));
                    return string.Empty;
                }

                if (selectText != null && selectText.Length > 0) {
                    selectText = selectText.Replace("\r", "\r\n");
                }
            }

            return selectText;
        }

        #region IDisposable Members

        /// <summary>
        /// Only drops the reference to the Word application; the static Execute calls this after
        /// each run.
        /// </summary>
        public void Dispose()
        {
            if (wordApp != null) {
                wordApp = null;
            }
        }

        #endregion

        Address _returnAddress = null;
        public Address ReturnAddress {
            get { return this._returnAddress; }
            set { this._returnAddress = value; }
        }

        Address _deliveryAddress = null;
        public Address DeliveryAddress {
            get { return this._deliveryAddress; }
            set { this._deliveryAddress = value; }
        }

        /// <summary>
        /// Reference comparison: true when the current address is the very ReturnAddress object.
        /// DoSetAddressMode uses this to choose the case mode.
        /// </summary>
        public bool IsReturnAddress
        {
            get { return this.ReturnAddress == this.currentAddress; }
        }

        #region IReturnDeliveryController Members

        /// <summary>
        /// Address the form is editing. It changes through the CurrentAddress setter, except in the
        /// Validate branch, which assigns this field directly.
        /// </summary>
        Address currentAddress = null;
        Address IReturnDeliveryController.CurrentAddress
        {
            get
            {
                return currentAddress;
            }
            // Assigning the same object does nothing. Otherwise the old address is detached from
            // its view, and the new one is stored. Once a return-delivery view is registered, the
            // new address is also attached to the registered address view, given its case mode,
            // and the form is told to refresh. Before SetReturnDeliveryView, only the field
            // changes.
            set
            {
                if (value != currentAddress) {


                    if (currentAddress != null) {
                        currentAddress.SetView(null);
                    }
                    
                    currentAddress = value;

                    if (returnDeliveryView != null) {
                        currentAddress.SetView(this.addressView);
                        DoSetAddressMode();
                        returnDeliveryView.AddressChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Applies the return-address case mode to ReturnAddress and the validated-address case
        /// mode to any other address, through the address's own view. Nothing happens without a
        /// current address.
        /// </summary>
        void DoSetAddressMode()
        {
            if (this.currentAddress != null) {
                if (this.IsReturnAddress) {
                    this.currentAddress.View.DoSetAddressMode(AddinModel.Instance.Settings.ReturnAddressCaseMode);
                } else {
                    this.currentAddress.View.DoSetAddressMode(AddinModel.Instance.Settings.ValidatedAddressCaseMode);
                }
            }
        }

        /// <summary>
        /// Moves from the delivery address back to the return address; from any other address it
        /// does nothing. The setter already refreshes mode and view when the address changes, and
        /// they are applied again here.
        /// </summary>
        void IReturnDeliveryController.Back()
        {
            if (currentAddress == this.DeliveryAddress) {
                ((IReturnDeliveryController)this).CurrentAddress = ReturnAddress;
                if (returnDeliveryView != null) {
                    DoSetAddressMode();
                    returnDeliveryView.AddressChanged();
                }
            }
        }

        /// <summary>
        /// Handles the form's Next button. If the current address asks to be saved as an Outlook
        /// contact, it first updates the linked contact or opens a new filled-in contact. It then
        /// moves from the return address to the delivery address, or closes the form with OK when
        /// already past the return address.
        /// </summary>
        void IReturnDeliveryController.Next()
        {
            // Save in Outlook before closing form
            if (currentAddress.NeedToSaveOutlookContact) {

                // Outlook is started or attached before its application object is read. If that
                // object is still null, saving is skipped and the wizard moves on.
                AddinModule.CurrentInstance.OutlookInstance.InitOutlook();

                var outlookApp = AddinModule.CurrentInstance.OutlookInstance.OutlookApp;
                if (outlookApp != null) {
                    Trace.WriteLine("IReturnDeliveryController.Next outlook != null ... " + outlookApp.Version);
                    // A linked contact that is not an Exchange user is updated in place; in every
                    // other case a new contact item is created.
                    if (currentAddress.OutlookContact != null && currentAddress.OutlookContact.isExchangeUser == false) {
                        currentAddress.OutlookContact.UpdateByAddress(currentAddress);
                    } else {
                        // When HostMajorVersion is 11, the contact is added to the default
                        // Contacts folder through the MAPI namespace; otherwise Outlook's
                        // CreateItem makes it. In both paths the new contact is filled from the
                        // selected address and displayed for the user, and its COM reference is
                        // released.
                        if (AddinModule.CurrentInstance.HostMajorVersion == 11) {
                            Trace.WriteLine("* Version 11: " + outlookApp.Version);
                            Outlook.NameSpace mapiNamespace = null;
                            Outlook.MAPIFolder contactsFolder = null;

                            try {
                                mapiNamespace = outlookApp.GetNamespace("MAPI");
                                if (mapiNamespace != null) {
                                    Trace.WriteLine("* Namespace");
                                    contactsFolder = mapiNamespace.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);
                                    if (contactsFolder != null) {
                                        Trace.WriteLine("* contactsFolder");
                                        var newContact = contactsFolder.Items.Add(System.Reflection.Missing.Value) as Outlook.ContactItem;

                                        Trace.WriteLine("* contactsFolder.Items.Add()");
                                        if (newContact != null) {
                                            Trace.WriteLine("* newContact");
                                            OutlookTransfer.AddressToOutlookContact(currentAddress.SelectedAddress, newContact);
                                            Trace.WriteLine("* newContact.Display");
                                            newContact.Display(Missing.Value);

                                            Trace.WriteLine("* newContact.ReleaseComObject");
                                            Marshal.ReleaseComObject(newContact);
                                            Trace.WriteLine("* ReleaseComObject newContact");
                                            newContact = null;
                                        }
                                        Marshal.ReleaseComObject(contactsFolder);
                                        contactsFolder = null;
                                    }
                                    Marshal.ReleaseComObject(mapiNamespace);
                                    mapiNamespace = null;
                                }
                            } catch (Exception ex) {
                                // Failures in this path are only traced, and the wizard still
                                // moves on to the next step.
                                Trace.WriteLine("error: " + ex.Message);
                            } finally {
                                Trace.WriteLine("* finally");

                            }
                        } else {
                            try {
                                Trace.WriteLine("* Try outlook.CreateItem(OlItemType.olContactItem)");
                                var outlookNewContact = (AddinModule.CurrentInstance.OutlookInstance.OutlookApp.CreateItem(
                                    Outlook.OlItemType.olContactItem)) as Outlook.ContactItem;
                                Trace.WriteLine("IReturnDeliveryController.Next CreateItem");
                                OutlookTransfer.AddressToOutlookContact(currentAddress.SelectedAddress, outlookNewContact);
                                outlookNewContact.Display(Missing.Value);
                                Trace.WriteLine("IReturnDeliveryController.Next CreateItem Display");
                                Marshal.ReleaseComObject(outlookNewContact);
                                Trace.WriteLine("IReturnDeliveryController.Next ReleaseComObject");
                                outlookNewContact = null;
                            } catch (Exception ex) {
                                // Failures here are shown to the user, after which the wizard
                                // still moves on.
                                ExceptionForm.ShowExceptionError(ex);
                            }
                        }
                    }
                }
                // Only the local reference is cleared; the application object stays with
                // OutlookInstance.
                outlookApp = null;
            }

            // Go to next address or close form
            if (currentAddress == this.ReturnAddress) {
                ((IReturnDeliveryController)this).CurrentAddress = this.DeliveryAddress;
                if (returnDeliveryView != null) {
                    DoSetAddressMode();
                    returnDeliveryView.AddressChanged();
                }
            } else {
                // The current address is not ReturnAddress, so the form closes with OK and
                // DoExecute goes on to act on the result.
                returnDeliveryView.Close(DialogResult.OK);
            }
        }

        /// <summary>
        /// Sets the ForceAddBelgiumCountry flags by comparing country codes with Consts.BE. Both
        /// flags are cleared first. If ReturnAddress is null, nothing is cleared or set. The first
        /// check reads the delivery address's selected address, the second reads the return address
        /// itself.
        /// </summary>
        private void DoForceAddBelgiumCountry()
        {
            if (this.ReturnAddress != null) {
                this.ReturnAddress.SelectedAddress.ForceAddBelgiumCountry = false;
                this.DeliveryAddress.ForceAddBelgiumCountry = false;
            }

            // Return address in BE and delivery in FR: the return address's selected address is
            // flagged, and the delivery flag stays cleared. Return in BE and delivery in BE:
            // neither flag is set.
            if (this.DeliveryAddress.SelectedAddress.CountryCode != Consts.BE && this.ReturnAddress != null && this.ReturnAddress.CountryCode == Consts.BE) {
                this.ReturnAddress.SelectedAddress.ForceAddBelgiumCountry = true;
            }

            // A return address outside BE, for example NL, flags the delivery address whatever the
            // delivery country is.
            if (this.ReturnAddress != null && this.ReturnAddress.CountryCode != Consts.BE) {
                this.DeliveryAddress.ForceAddBelgiumCountry = true;
            }
        }

        /// <summary>
        /// Closes the form with Cancel, so DoExecute skips the Word step.
        /// </summary>
        void IReturnDeliveryController.CancelWizard()
        {
            returnDeliveryView.Close(DialogResult.Cancel);
        }

        /// <summary>
        /// Label for the Next button. On the return address it is the Next text. On another
        /// address, Envelopes and Labels also show Next, while Insert, Validate and RecipientList
        /// show the OK text. Any other wizard type gives an empty string.
        /// </summary>
        string IReturnDeliveryController.NextText
        {
            get
            {
                if (currentAddress == ReturnAddress) {
                    return AddinModel.Instance.GetLocalizedText("RecipientListValidateController.Next");
                } else {
                    switch (this.wizardType) {
                        case WizardType.Envelopes:
                        case WizardType.Labels:
                            return AddinModel.Instance.GetLocalizedText("RecipientListValidateController.Next");
                        case WizardType.Insert:
                        case WizardType.Validate:
                            return AddinModel.Instance.GetLocalizedText("MessageBoxForm.Buttton.OK");
                        case WizardType.RecipientList:
                            return AddinModel.Instance.GetLocalizedText("MessageBoxForm.Buttton.OK");
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Label for the Back button, empty when there is nowhere to go back to. That is the case
        /// on the return address, without a return address, on the delivery address with
        /// SkipReturnAddress set, and always for Validate and RecipientList.
        /// </summary>
        string IReturnDeliveryController.BackText
        {
            get
            {
                switch (this.wizardType) {
                    case WizardType.Envelopes:
                    case WizardType.Labels:
                    case WizardType.Insert:
                        if (currentAddress == ReturnAddress) {
                            return string.Empty;
                        } else {
                            if (ReturnAddress == null) {
                                return string.Empty;
                            }

                            if (currentAddress == DeliveryAddress) {
                                if (AddinModel.Instance.Settings.SkipReturnAddress) {
                                    return string.Empty;
                                }
                            }
                            return AddinModel.Instance.GetLocalizedText("RecipientListValidateController.Back");
                        }
                    case WizardType.Validate:
                    case WizardType.RecipientList:
                        break;
                }
                return string.Empty;
            }
        }

        string IReturnDeliveryController.CancelText
        {
            get { return AddinModel.Instance.GetLocalizedText("OptionsForm.Cancel"); }
        }

        /// <summary>
        /// Form that is told about address changes and closed by Next and CancelWizard. DoExecute
        /// sets it before the dialog opens, except for RecipientList.
        /// </summary>
        private IReturnDeliveryView returnDeliveryView;
        void IReturnDeliveryController.SetReturnDeliveryView(IReturnDeliveryView view)
        {
            this.returnDeliveryView = view;
        }

        /// <summary>
        /// View the current address is attached to when CurrentAddress changes. In DoExecute it is
        /// the same AddressForm as returnDeliveryView.
        /// </summary>
        private IAddressView addressView;
        void IReturnDeliveryController.SetAddressView(IAddressView view)
        {
            this.addressView = view;
        }

        /// <summary>
        /// For the four address wizards, Next is enabled only once some address is selected on the
        /// current address. RecipientList always enables it, and any other type disables it.
        /// </summary>
        bool IReturnDeliveryController.ButtonNextEnabled
        {
            get {
                switch (wizardType) {
                    case WizardType.Envelopes:
                    case WizardType.Labels:
                    case WizardType.Insert:
                    case WizardType.Validate:
                        return ((IReturnDeliveryController)this).CurrentAddress.WhatAddressSelected != WhatAddressSelected.None;
                    case WizardType.RecipientList:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The Validate button toggles. A running validation is cancelled; otherwise one is
        /// started. Before starting, the return address is marked as such, and the delivery address
        /// is given a reference to ReturnAddress, when one exists.
        /// </summary>
        void IReturnDeliveryController.ValidateClick()
        {
            if (this.currentAddress.ValidateInProgress) {
                this.currentAddress.CancelValidate();
            } else {
                if (this.currentAddress == this.ReturnAddress && this.ReturnAddress != null) {
                    this.currentAddress.IsReturnAddress = true;
                }
                if (this.currentAddress == this.DeliveryAddress && this.ReturnAddress != null) {
                    this.currentAddress.ReturnAddress = this.ReturnAddress;
                }
                this.currentAddress.TryValidate();
            }
        }

        /// <summary>
        /// Hides the current address's validation result, then tells the given view that the
        /// address changed. It uses the parameter, not the stored returnDeliveryView, and skips a
        /// null view.
        /// </summary>
        void IReturnDeliveryController.SetCurrentAddressFromController(IReturnDeliveryView returnDeliveryView)
        {
            if (((IReturnDeliveryController)this).CurrentAddress != null) {
                ((IReturnDeliveryController)this).CurrentAddress.ShowValidateResult(false);
            }

            if (returnDeliveryView != null) {
                returnDeliveryView.DoReturnDeliveryAddressChanged();
            }
        }

        #endregion

    }
}

/*
 * Hosts one wizard window for two kinds of controller: a recipient-list validator and a
 * return/delivery address wizard. Controllers reach the form through its view interfaces, often
 * from background threads. Most of those entry points marshal to the UI thread, skip work when the
 * form is hidden or disposed, and then forward to the embedded address panel. The footer buttons
 * and the record navigation send user actions back to whichever controllers are set. For a
 * recipient list, the field-relations panel is shown first and then the address panel, with record
 * navigation, a progress bar and error counts. Closing cancels pending validation and clears the
 * form's entries in the shared model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DalneBex.Dialog.CustomControls;
using DalneBex.Dialog.Panels;
using DalneBex.Model;
using DalneBex.OfficeUtils;
using DalneBex.Settings;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

namespace DalneBex.Dialog
{
    /// <summary>
    /// Диалог для разрешения адресов (с автокомплитом для веб-сервиса валидации)
    /// </summary>
    public partial class AddressForm : Form, IAddinModelObserver, IRecipientListValidateView,
                                       IAddressView, IReturnDeliveryView
    {
        /// <summary>
        /// Initialized to true and not read or written anywhere else in this class.
        /// </summary>
        private bool shouldCheckNavigationAutomatically = true;

        /// <summary>
        /// Backing store for DestinationAddress. Within this class it is only read and written
        /// through that property.
        /// </summary>
        private Model.Address _destinationAddress;

        /// <summary>
        /// Set by the internal constructor or the WizardType property. It decides which save
        /// checkbox, tooltips and help links apply.
        /// </summary>
        private WizardType wizardType;

        /// <summary>
        /// Null until ShowFieldRelations or ShowRecipientList stores it. While it is set,
        /// CurrentAddress and IAddressView.Address read from this controller first.
        /// </summary>
        private IRecipientListValidateController recipientListController;

        /// <summary>
        /// Set through either SetController implementation. Most handlers test both controllers
        /// separately, so a call can reach both when both are set.
        /// </summary>
        private IReturnDeliveryController returnDeliveryController;

        /// <summary>
        /// Raised by EnableButtons(false) and lowered by EnableButtons(true). While it is raised,
        /// enableControls does nothing, so address-panel events cannot re-enable the footer.
        /// </summary>
        private bool dontFireEnableControls;

        /// <summary>
        /// Last AddressCount seen by UpdateLoadCount. It starts at 0, so the first nonzero count
        /// triggers one SetCurrentAddressFromController.
        /// </summary>
        private int priorAddressesCount;
        /// <summary>
        /// Last ValidateCount seen by UpdateValidateCount. It works the same way: a move from 0 to
        /// a positive count loads the current address once.
        /// </summary>
        private int priorValidatedCount;

        public AddressForm()
        {
            // Registers the form as the model's open form before any controls exist.
            // EnvelopesAddressFormNew_FormClosed clears it again.
            AddinModel.Instance.OpenedForm = this;

            // Must run before every later line, because the panels, buttons and labels are created
            // here.
            InitializeComponent();
            // Swaps in the DPI-specific navigation images before the form is laid out.
            setDPI();

            hideValidateStatus();
            // Positions the rich text box over tbCurrentRecord. That box's location and size are
            // final only after InitializeComponent.
            resizeRichEdit();

            addressPanel.ShowCaption = true;

            // Subscribes to the address panel's events. This needs addressPanel and its child
            // panels, which InitializeComponent creates.
            ConnectControlEvents();

            // Attaching to the model makes this form receive CurrentLngIdChanged calls when the
            // language changes.
            AddinModel.Instance.Attach(this);
        }

        /// <summary>
        /// Runs the same setup as the parameterless constructor, in a slightly different order,
        /// then adjusts the save checkbox and caption for the wizard type. Here Attach comes before
        /// ConnectControlEvents.
        /// </summary>
        internal AddressForm(WizardType wizardType)
        {
            AddinModel.Instance.OpenedForm = this;

            InitializeComponent();
            hideValidateStatus();
            resizeRichEdit();
            setDPI();

            this.wizardType = wizardType;
            addressPanel.ShowCaption = true;

            switch (wizardType)
            {
                case WizardType.Envelopes:
                case WizardType.Labels:
                case WizardType.Insert:
                case WizardType.Validate:
                    // Single-address wizards show the checkbox that saves the address as an
                    // Outlook contact.
                    addressPanel.checkBoxSave.Visible = true;
                    break;
                case WizardType.RecipientList:
                    // Recipient lists hide the caption and the save checkbox.
                    // SetRecipientListNavigationVisible later ties the caption to the navigation
                    // strip.
                    addressPanel.ShowCaption = false;
                    addressPanel.checkBoxSave.Visible = false;
                    break;
                default:
                    addressPanel.checkBoxSave.Visible = false;
                    break;
            }
            AddinModel.Instance.Attach(this);
            ConnectControlEvents();
        }

        /// <summary>
        /// Wires the address panel's events, the Validate button's click and the case-mode change
        /// to this form's handlers. Calling it twice would subscribe each handler twice.
        /// </summary>
        private void ConnectControlEvents()
        {
            addressPanel.OnValidationInProgress += onValidationInProgress;
            addressPanel.OnAddressValidated += onAddressValidated;
            addressPanel.OnSuggestionsShown += onSuggestionsShown;
            addressPanel.OnOutlookContactSelected += onOutlookContactSelected;
            addressPanel.OnAddressChanging += onAddressChanging;
            addressPanel.OnChangeInputPanelButtonStates += onChangeInputPanelButtonStates;
            addressPanel.inputAddressPanel.buttonValidate.Click += onValidateClicked;
            addressPanel.SelectAddressPanel.OnValidatedAddressCaseModeChanged += onSelectAddressPanelValidatedAddressCaseModeChanged;
        }

        /// <summary>
        /// Passes the chosen case mode for validated addresses on to the recipient-list controller.
        /// Without a recipient-list controller the change is dropped here.
        /// </summary>
        private void onSelectAddressPanelValidatedAddressCaseModeChanged(ValidatedAddressCaseMode caseMode)
        {
            if (recipientListController != null)
            {
                recipientListController.ChangeValidatedAddressCaseMode(caseMode);
            }
        }

        private void resizeRichEdit()
        {
            // Lays the borderless rich text box inside the bordered CustomTextBox. With an offset
            // d = GetSizeFromDpiInt(4) and the designer's 504,10 and 72×24, it sits at (505, 10 +
            // d).
            richTextCurrentRecord.Location = new Point(tbCurrentRecord.Location.X + 1, tbCurrentRecord.Location.Y + DPIUtils.GetSizeFromDpiInt(4));
            // Continuing that example, the size is 70 wide and 22 − d high, so the outer box's
            // border stays visible around the text.
            richTextCurrentRecord.Size = new Size(tbCurrentRecord.Width - 2, tbCurrentRecord.Height - 2 - DPIUtils.GetSizeFromDpiInt(4));
        }

        /// <summary>
        /// Each navigation button gets its image from DPIImages with ResizeForDPI off, so the
        /// button does not scale an image that is already sized for the current DPI.
        /// </summary>
        private void setDPI()
        {
            btnFirst.ResizeForDPI = false;
            btnFirst.Image = DPIImages.First;
            btnFirst.HighlitedImage = DPIImages.First;

            btnPrior.ResizeForDPI = false;
            btnPrior.Image = DPIImages.Previous;
            btnPrior.HighlitedImage = DPIImages.Previous;

            btnNext.ResizeForDPI = false;
            btnNext.Image = DPIImages.Next;
            btnNext.HighlitedImage = DPIImages.Next;

            btnLast.ResizeForDPI = false;
            btnLast.Image = DPIImages.Last;
            btnLast.HighlitedImage = DPIImages.Last;
        }

        public Address DestinationAddress
        {
            get
            {
                return _destinationAddress;
            }
            set
            {
                _destinationAddress = value;
            }
        }

        /// <summary>
        /// The address the address panel shows (the one last attached with Address.SetView).
        /// </summary>
        public Address Address
        {
            get
            {
                return addressPanel.Address;
            }
        }

        /// <summary>
        /// Returns the selected address's text, or an empty string when the panel's address has no
        /// selected address.
        /// </summary>
        public string ReturnAddressText
        {
            get
            {
                if (addressPanel.Address.SelectedAddress != null)
                {
                    return addressPanel.Address.SelectedAddress.Text();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// The setter does not rerun the constructor's checkbox setup. It only changes what
        /// setTooltips and openHelp choose.
        /// </summary>
        internal WizardType WizardType
        {
            get
            {
                return wizardType;
            }

            set
            {
                wizardType = value;
            }
        }

        public bool SuggestionsShown
        {
            get
            {
                return addressPanel.SuggestionsShown;
            }
        }

        /// <summary>
        /// Exposes the panel through IAddressView. adoptFormToCurrentMode calls SetFirstShownFocus
        /// through it.
        /// </summary>
        public IAddressView AddressPanel
        {
            get
            {
                return addressPanel;
            }
        }

        public bool ButtonNextEnabled
        {
            get
            {
                return buttonNext.Enabled;
            }
            set
            {
                buttonNext.Enabled = value;
            }
        }

        /// <summary>
        /// Callable from any thread. Nothing happens while the form is hidden, and off the UI
        /// thread the call re-enters itself through Invoke unless the form is disposed.
        /// </summary>
        public void UpdateControllerControls()
        {
            if (this.Visible == false)
            {
                return;
            }
            if (InvokeRequired)
            {
                if (IsDisposed)
                {
                    return;
                }
                this.Invoke(new Action(this.UpdateControllerControls));
                return;
            }
            if (recipientListController != null)
            {
                // The errors-only filter can be turned on only when at least one validated address
                // has errors. The checked state mirrors the controller.
                chShowOnlyWithErrors.Enabled = recipientListController.ValidatedAddressesWithErrorsCount > 0;
                chShowOnlyWithErrors.Checked = recipientListController.ShowOnlyWithErrors;
                setTooltips();
            }
        }

        /// <summary>
        /// Each controller that is set pushes its current address into this view, recipient list
        /// first. Callers run this after a controller or the current record changes.
        /// </summary>
        private void SetCurrentAddressFromController()
        {
            if (recipientListController != null)
            {
                recipientListController.SetCurrentAddressFromController(this);
            }
            if (returnDeliveryController != null)
            {
                returnDeliveryController.SetCurrentAddressFromController(this);
            }
        }

        #region IAddinModelObserver

        /// <summary>
        /// Reloads localized texts. The panel receives the return title and the language change,
        /// then the delivery title and the language change again, so the delivery title is the one
        /// left on the panel.
        /// </summary>
        void IAddinModelObserver.CurrentLngIdChanged(IAddinModel model, AddinModelEventArgs e)
        {
            addressPanel.Title = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.addressPanel.Return");
            addressPanel.CurrentLngIdChanged(model, e);

            addressPanel.Title = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.addressPanel.Delivery");
            addressPanel.CurrentLngIdChanged(model, e);

            sydatiaFieldRelationsPanel1.CurrentLngIdChanged(model, e);

            // The footer Back and Next texts come from the recipient-list keys.
            // UpdateBackNextButtons and DoReturnDeliveryAddressChanged replace them with
            // controller texts when they run.
            buttonBack.Text = AddinModel.Instance.GetLocalizedText("RecipientListValidateController.Back");
            buttonNext.Text = AddinModel.Instance.GetLocalizedText("RecipientListValidateController.Next");

            chShowOnlyWithErrors.Text = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.chShowOnlyWithErrors");

            setTooltips();
        }
        
        /// <summary>
        /// Unknown (the form the recipient-list job opens without a wizard type) and RecipientList
        /// share tooltips. Next reads "validate list" until the controller
        /// leaves the FieldRelations step, and the record navigation tips switch with the
        /// errors-only filter.
        /// </summary>
        private void setTooltips()
        {
            Utils.SetTooltipForControl(buttonCancel, AddinModel.Instance.GetLocalizedText("Tooltips.buttonCancel"));
            switch (WizardType)
            {
                case WizardType.Unknown:
                case WizardType.RecipientList:

                    Utils.SetTooltipForControl(buttonBack, AddinModel.Instance.GetLocalizedText("Tooltips.buttonBack2"));
                    if ((recipientListController == null) || (recipientListController.CurrentStep == RecipientListWizardStep.FieldRelations))
                    {
                        Utils.SetTooltipForControl(buttonNext, AddinModel.Instance.GetLocalizedText("Tooltips.buttonNext.ValidateList"));
                    }
                    else
                    {
                        Utils.SetTooltipForControl(buttonNext, AddinModel.Instance.GetLocalizedText("Tooltips.buttonNext.Save"));
                    }

                    Utils.SetTooltipForControl(chShowOnlyWithErrors, AddinModel.Instance.GetLocalizedText("Tooltips.chShowOnlyWithErrors"));
                    Utils.SetTooltipForControl(richTextCurrentRecord, AddinModel.Instance.GetLocalizedText("Tooltips.richTextCurrentRecord"));

                    if (chShowOnlyWithErrors.Checked)
                    {
                        Utils.SetTooltipForControl(btnFirst, AddinModel.Instance.GetLocalizedText("Tooltips.btnFirst.Error"));
                        Utils.SetTooltipForControl(btnPrior, AddinModel.Instance.GetLocalizedText("Tooltips.btnPrior.Error"));
                        Utils.SetTooltipForControl(btnNext, AddinModel.Instance.GetLocalizedText("Tooltips.btnNext.Error"));
                        Utils.SetTooltipForControl(btnLast, AddinModel.Instance.GetLocalizedText("Tooltips.btnLast.Error"));
                    }
                    else
                    {
                        Utils.SetTooltipForControl(btnFirst, AddinModel.Instance.GetLocalizedText("Tooltips.btnFirst"));
                        Utils.SetTooltipForControl(btnPrior, AddinModel.Instance.GetLocalizedText("Tooltips.btnPrior"));
                        Utils.SetTooltipForControl(btnNext, AddinModel.Instance.GetLocalizedText("Tooltips.btnNext"));
                        Utils.SetTooltipForControl(btnLast, AddinModel.Instance.GetLocalizedText("Tooltips.btnLast"));
                    }
                    break;

                default:
                    Utils.SetTooltipForControl(buttonBack, AddinModel.Instance.GetLocalizedText("Tooltips.buttonBack"));
                    // On the return step of a single-address wizard, Next leads to the delivery
                    // address and gets that tip. Otherwise the tip names the wizard's final
                    // action. A wizard type outside these four leaves the Next tip unchanged.
                    if ((returnDeliveryController == null) || returnDeliveryController.IsReturnAddress == false)
                    {
                        switch (WizardType)
                        {
                            case WizardType.Envelopes:
                                Utils.SetTooltipForControl(buttonNext, AddinModel.Instance.GetLocalizedText("Tooltips.buttonNext.Envelopes"));
                                break;
                            case WizardType.Labels:
                                Utils.SetTooltipForControl(buttonNext, AddinModel.Instance.GetLocalizedText("Tooltips.buttonNext.Labels"));
                                break;
                            case WizardType.Validate:
                                Utils.SetTooltipForControl(buttonNext, AddinModel.Instance.GetLocalizedText("Tooltips.buttonNext.Validate"));
                                break;
                            case WizardType.Insert:
                                Utils.SetTooltipForControl(buttonNext, AddinModel.Instance.GetLocalizedText("Tooltips.buttonNext.Insert"));
                                break;
                        }
                    }
                    else
                    {
                        Utils.SetTooltipForControl(buttonNext, AddinModel.Instance.GetLocalizedText("Tooltips.buttonNext.DeliveryAddress"));
                    }
                    break;
            }
        }

        #endregion

        /// <summary>
        /// base.OnShown raises the Shown event first, so EnvelopesAddressFormNew_Shown, which may
        /// start validation, runs before the form adapts to its mode.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            adoptFormToCurrentMode();
        }
        #region event handlers

        /// <summary>
        /// Disables the footer while the current address is validating and re-enables it when
        /// validation ends. The status labels are refreshed only once validation is no longer in
        /// progress. Exceptions are written to the trace and not rethrown.
        /// </summary>
        private void onValidationInProgress(object sender, EventArgs e)
        {
            if (CurrentAddress != null)
            {
                try
                {
                    enableControls(!CurrentAddress.ValidateInProgress);
                    if (CurrentAddress.ValidateInProgress == false)
                    {
                        updateValidateStatus();
                    }
                }
                catch(Exception exc)
                {
                    System.Diagnostics.Trace.WriteLine("onValidationInProgress" + exc.Message);
                }
            }
        }

        private void onAddressValidated(object sender, EventArgs e)
        {
            enableControls(!CurrentAddress.ValidateInProgress);
        }

        /// <summary>
        /// While the suggestion list is open, Next, Back, Cancel and the save checkbox are blocked,
        /// so the user has to resolve the suggestion first. Next also stays disabled when there is
        /// no current address.
        /// </summary>
        private void onSuggestionsShown(object sender, EventArgs e)
        {
            addressPanel.checkBoxSave.Visible = !SuggestionsShown;
            ButtonNextEnabled = CurrentAddress != null && !SuggestionsShown;

            buttonCancel.Enabled = !SuggestionsShown;
            buttonBack.Enabled = !SuggestionsShown;
        }

        /// <summary>
        /// Forwards to each controller that is set. Tooltips are rebuilt afterward because the
        /// controller's step, and with it the Next tip, may have changed.
        /// </summary>
        private void onButtonNextClicked(object sender, EventArgs e)
        {
            if (returnDeliveryController != null)
            {
                returnDeliveryController.Next();
            }
            if (recipientListController != null)
            {
                recipientListController.NextStep(DialogResult.OK);
            }
            setTooltips();
        }

        /// <summary>
        /// The validate-status labels are hidden before the recipient-list controller steps back,
        /// so counts from the later step do not stay on screen.
        /// </summary>
        private void onReturnButtonClicked(object sender, EventArgs e)
        {
            if (returnDeliveryController != null)
            {
                returnDeliveryController.Back();
            }
            if (recipientListController != null)
            {
                hideValidateStatus();
                recipientListController.PriorStep();
            }
            setTooltips();
        }

        private void onCancelButtonClicked(object sender, EventArgs e)
        {
            if (returnDeliveryController != null)
            {
                returnDeliveryController.CancelWizard();
            }
            if (recipientListController != null)
            {
                recipientListController.CancelWizard();
            }
        }

        private void onCheckBoxSaveChange(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Choosing an Outlook contact refreshes the save checkbox from the address and then
        /// re-evaluates whether the footer is enabled.
        /// </summary>
        private void onOutlookContactSelected(object sender, EventArgs e)
        {
            this.UpdateCheckBoxSaveEnabled();
            enableControls(!CurrentAddress.ValidateInProgress);
        }

        /// <summary>
        /// Only the Insert wizard reacts to the input panel's button-state changes.
        /// </summary>
        private void onChangeInputPanelButtonStates(object sender, EventArgs e)
        {
            if (WizardType == WizardType.Insert)
            {
                enableControls(!CurrentAddress.ValidateInProgress);
            }
        }

        private void onAddressChanging(object sender, EventArgs e)
        {
            enableControls(!CurrentAddress.ValidateInProgress);
        }

        /// <summary>
        /// The controller decides whether the record navigation strip shows. The address caption is
        /// shown only when that strip is hidden. The progress bar is hidden here, and BeginValidate
        /// shows it again.
        /// </summary>
        private void SetRecipientListNavigationVisible()
        {
            bool isRecipientListNavigationVisible = false;
            if (recipientListController != null)
            {
                isRecipientListNavigationVisible = recipientListController.RecipientListNavigationVisible;
            }
            panelNavigation.Visible = isRecipientListNavigationVisible;

            addressPanel.ShowCaption = !isRecipientListNavigationVisible;

            progressBar.Visible = false;
            panelProgress.Visible = false;

            updateValidateStatus();
        }

        /// <summary>
        /// Enables or disables the four record-navigation buttons and the record box together.
        /// </summary>
        private void SetRecipientListNavigationEnable(bool enable)
        {
            btnFirst.Enabled = enable;
            btnPrior.Enabled = enable;
            tbCurrentRecord.Enabled = enable;
            btnNext.Enabled = enable;
            btnLast.Enabled = enable;
        }

        /// <summary>
        /// Called from several address-panel events. Next ignores the enable argument and follows
        /// only whether suggestions are shown, while the enable argument sets the whole footer
        /// panel.
        /// </summary>
        private void enableControls(bool enable)
        {
            if (dontFireEnableControls)
            {
                return;
            }
            panelButtons.Enabled = enable;
            ButtonNextEnabled = !SuggestionsShown;
        }

        /// <summary>
        /// Lets a controller lock and unlock the whole form. Off the UI thread the call is
        /// re-invoked there.
        /// </summary>
        public void EnableButtons(bool enable)
        {
            if (InvokeRequired)
            {
                Invoke(new BoolActionDelegate(EnableButtons), enable);
                return;
            }

            // The flag is set before the controls change, so address-panel events raised by these
            // changes cannot re-enable the footer through enableControls.
            if (!enable)
            {
                dontFireEnableControls = true;
            }
            else
            {

                dontFireEnableControls = false;
            }
            addressPanel.EnableButtons(enable);
            panelButtons.Enabled = enable;
            btnFirst.Enabled = enable;
            btnPrior.Enabled = enable;
            btnLast.Enabled = enable;
            btnNext.Enabled = enable;
            // The record box is made read-only rather than disabled.
            richTextCurrentRecord.ReadOnly = !enable;
            // Pumps pending messages so the new enabled state is painted before the caller
            // continues with its work.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Brings the form into line with the current controller: it focuses the first field,
        /// copies the address's save-contact state into the checkbox, then sets navigation
        /// visibility and the Back/Next texts.
        /// </summary>
        private void adoptFormToCurrentMode()
        {
            if (CurrentAddress != null)
            {
                this.AddressPanel.SetFirstShownFocus();
                addressPanel.checkBoxSave.Checked = CurrentAddress.IsSaveOutlookContactChecked;
                addressPanel.checkBoxSave.Enabled = CurrentAddress.IsSaveOutlookContactEnable;
            }
            SetRecipientListNavigationVisible();
            UpdateBackNextButtons();
        }

        /// <summary>
        /// Colors the record box text. For "15/120" the whole text is first set to red if the
        /// current record has errors, or to the default color if not, and centered. Then "/120",
        /// from the slash to the end, is greyed out.
        /// </summary>
        private void markCurrentRecordText()
        {
            richTextCurrentRecord.SelectionStart = 0;
            richTextCurrentRecord.SelectionLength = richTextCurrentRecord.Text.Length;
            if (recipientListController.CurrentRecordHasErrors)
            {
                richTextCurrentRecord.SelectionColor = Styles.ButtonBackgroundColorRed;
            }
            else
            {
                richTextCurrentRecord.SelectionColor = Styles.DefaultFontColor;
            }
            richTextCurrentRecord.SelectionAlignment = HorizontalAlignment.Center;
            // When the box holds only the index, as while it has focus, there is no slash and the
            // grey step is skipped.
            int i = richTextCurrentRecord.Text.IndexOf("/");
            if (i >= 0 && i < richTextCurrentRecord.Text.Length)
            {
                richTextCurrentRecord.SelectionStart = i;
                richTextCurrentRecord.SelectionLength = richTextCurrentRecord.Text.Length - i;
                richTextCurrentRecord.SelectionColor = Styles.DisabledFontColor;
            }
        }

        /// <summary>
        /// Closes the dialog with OK, so a pending ShowDialog returns that result.
        /// </summary>
        private void doNext()
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// KeyPreview is true, so these keys reach the form before the focused child control.
        /// </summary>
        private void EnvelopesAddressFormNew_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 opens the same context help as the title-bar help button.
            if (e.KeyCode == Keys.F1)
            {
                e.Handled = true;
                openHelp();
            }
            else if (e.KeyCode == Keys.F11 && e.Shift && e.Control)
            {
                // Ctrl+Shift+F11 opens a picker over the sample addresses. The first checked entry
                // is cloned, so editing it does not change the sample.
                Test.SelectTestAddresses f = new Test.SelectTestAddresses(Model.Address.Samples);
                if (f.ShowDialog()== DialogResult.OK)
                {
                    string currentAddressTitle = CurrentAddress.Title;
                    var pair = (KeyValuePair<string, Model.Address>)f.checkedListBox1.CheckedItems[0];
                    switch(WizardType)
                    {
                        case WizardType.Envelopes:
                        case WizardType.Labels:
                        case WizardType.Insert:
                        case WizardType.Validate:
                            Address clonedAddress = ObjectCopier.Clone(pair.Value);
                            // In single-address wizards the clone replaces the return or the
                            // delivery address, depending on the current step. It then becomes the
                            // current address, is shown, and gets this form as its view.
                            if (returnDeliveryController.IsReturnAddress)
                            {
                                returnDeliveryController.ReturnAddress = clonedAddress;
                            }
                            else
                            {
                                returnDeliveryController.DeliveryAddress = clonedAddress;
                            }
                            returnDeliveryController.CurrentAddress = clonedAddress;
                            DoSetAddress(returnDeliveryController.CurrentAddress);
                            returnDeliveryController.CurrentAddress.SetView(this);
                            // The previous title is restored because the sample's title would
                            // otherwise replace the caption of the current step.
                            CurrentAddress.Title = currentAddressTitle;
                            break;
                        case WizardType.RecipientList:
                            recipientListController.ReplaceCurrentAddress(ObjectCopier.Clone(pair.Value));
                            DoSetAddress(recipientListController.CurrentAddress);
                            recipientListController.CurrentAddress.SetView(this);
                            CurrentAddress.Title = currentAddressTitle;
                            break;
                    }

                }
            }
            // Ctrl+Left and Ctrl+Right move through the records only after the field-relations
            // step. Modifiers must equal exactly Control, so Ctrl+Shift+arrow does nothing here.
            if (recipientListController != null)
            {
                if (recipientListController.CurrentStep != RecipientListWizardStep.FieldRelations)
                {
                    if (e.KeyCode == Keys.Right && e.Modifiers == Keys.Control)
                    {
                        if (chShowOnlyWithErrors.Checked)
                        {
                            (this as IRecipientListValidateView).Controller.NextWithError();
                        }
                        else
                        {
                            (this as IRecipientListValidateView).Controller.NextAddress();
                        }
                    }
                    else if (e.KeyCode == Keys.Left && e.Modifiers == Keys.Control)
                    {
                        if (chShowOnlyWithErrors.Checked)
                        {
                            (this as IRecipientListValidateView).Controller.PriorWithError();
                        }
                        else
                        {
                            (this as IRecipientListValidateView).Controller.PriorAddress();
                        }
                    }
                }
            }
        }

        private void onAddressSelected(object sender, EventArgs e)
        {
            UpdateCheckBoxSaveEnabled();
        }

        /// <summary>
        /// Copies the current address's save-contact enabled and checked flags into the checkbox.
        /// </summary>
        private void UpdateCheckBoxSaveEnabled()
        {
            addressPanel.checkBoxSave.Enabled = CurrentAddress.IsSaveOutlookContactEnable;
            addressPanel.checkBoxSave.Checked = CurrentAddress.IsSaveOutlookContactChecked;
        }
        #endregion

        #region IRecipientListValidateView
        
        /// <summary>
        /// Called by the controller when the current record changes. It is ignored while the form
        /// is hidden, and off the UI thread it is invoked on the UI thread unless the form is
        /// disposed.
        /// </summary>
        void IRecipientListValidateView.RecipientListAddressChanged()
        {
            if (this.Visible == false)
            {
                return;
            }
            if (InvokeRequired)
            {
                if (IsDisposed)
                {
                    return;
                }
                this.Invoke(new Action(this.RecipientListAddressChanged));
                return;
            }

            RecipientListAddressChanged();
        }

        private void RecipientListAddressChanged()
        {
            // The false message here and the true one after the updates bracket the three updates,
            // and a single Refresh then repaints the form.
            WinAPI.SendMessage(this.Handle, 11, false, 0);

            this.SetCurrentAddressFromController();
            // The order matters: the new address is pushed first, then the counts and progress,
            // then the filter checkbox that depends on the error count.
            this.UpdateValidateCount();
            this.UpdateControllerControls();

            WinAPI.SendMessage(this.Handle, 11, true, 0);
            this.Refresh();

        }

        IRecipientListValidateController IRecipientListValidateView.Controller
        {
            get
            {
                return recipientListController;
            }
        }

        /// <summary>
        /// With the errors-only filter checked, each navigation button asks for the matching record
        /// with errors instead of the plain first, previous, next or last record.
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            if (chShowOnlyWithErrors.Checked)
            {
                (this as IRecipientListValidateView).Controller.TryFirstWithError();
            }
            else
            {
                (this as IRecipientListValidateView).Controller.FirstAddress();
            }
        }

        private void btnPrior_Click(object sender, EventArgs e)
        {
            if (chShowOnlyWithErrors.Checked)
            {
                (this as IRecipientListValidateView).Controller.PriorWithError();
            }
            else
            {
                (this as IRecipientListValidateView).Controller.PriorAddress();
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (chShowOnlyWithErrors.Checked)
            {
                (this as IRecipientListValidateView).Controller.NextWithError();
            }
            else
            {
                (this as IRecipientListValidateView).Controller.NextAddress();
            }
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            if (chShowOnlyWithErrors.Checked)
            {
                (this as IRecipientListValidateView).Controller.LastWithError();
            }
            else
            {
                (this as IRecipientListValidateView).Controller.LastAddress();
            }
        }

        /// <summary>
        /// Pushes the filter to the controller. updateValidateStatus and UpdateControllerControls
        /// write Checked back from the controller, which raises this handler again with the same
        /// value.
        /// </summary>
        private void chShowOnlyWithErrors_CheckedChanged(object sender, EventArgs e)
        {
            recipientListController.ShowOnlyWithErrors = chShowOnlyWithErrors.Checked;
        }

        #endregion

        #region IAddressView

        /// <summary>
        /// The getter reads the style from the address panel. A value assigned to this property is
        /// not stored or applied.
        /// </summary>
        ButtonStyles IAddressView.ButtonValidateStyle
        {
            get
            {
                return (addressPanel as IAddressView).ButtonValidateStyle;
            }
            set
            {
                
            }
        }

        /// <summary>
        /// Like the other IAddressView members below, this marshals calls from other threads with
        /// Invoke, which blocks the caller until the UI thread has run it. When disposed, it
        /// returns without acting. The private same-named method forwards to the address panel.
        /// </summary>
        void IAddressView.SetFirstShownFocus()
        {
            if (InvokeRequired)
            {
                if (IsDisposed)
                {
                    return;
                }
                Invoke(new Action(this.SetFirstShownFocus));
            }
            else
            {
                SetFirstShownFocus();
            }
        }
        private void SetFirstShownFocus()
        {
            (addressPanel as IAddressView).SetFirstShownFocus();
        }

        /// <summary>
        /// Delegate type used to marshal the bool-taking view calls, such as EnableButtons and the
        /// suggestion calls, onto the UI thread.
        /// </summary>
        private delegate void BoolActionDelegate(bool value);
        void IAddressView.ShowStreetSuggestions(bool showPopup)
        {
            if (InvokeRequired)
            {
                if (IsDisposed)
                {
                    return;
                }
                Invoke(new BoolActionDelegate(ShowStreetSuggestions), showPopup);
            }
            else
            {
                ShowStreetSuggestions(showPopup);
            }
        }
        private void ShowStreetSuggestions(bool showPopup)
        {
            (addressPanel as IAddressView).ShowStreetSuggestions(showPopup);
        }

        private delegate void AddressActionDelegate(Model.Address addr);

        void IAddressView.DoSetAddress(Model.Address addr)
        {
            if (InvokeRequired)
            {
                if(IsDisposed)
                {
                    return;
                }
                Invoke(new AddressActionDelegate(DoSetAddress), addr);
            }
            else
            {
                DoSetAddress(addr);
            }
        }
        private void DoSetAddress(Model.Address addr)
        {
            (addressPanel as IAddressView).DoSetAddress(addr);
        }

        /// <summary>
        /// Forwards directly to the panel without checking InvokeRequired.
        /// </summary>
        void IAddressView.DoSetAddressMode(ValidatedAddressCaseMode mode)
        {
            (addressPanel as IAddressView).DoSetAddressMode(mode);
        }

        void IAddressView.DoValidatedAddressChange(Model.Address validatedAddress)
        {
            if (InvokeRequired)
            {
                if (IsDisposed)
                {
                    return;
                }
                Invoke(new AddressActionDelegate(DoValidatedAddressChange), validatedAddress);
            }
            else
            {
                DoValidatedAddressChange(validatedAddress);
            }
        }
        private void DoValidatedAddressChange(Model.Address validatedAddress)
        {
            (addressPanel as IAddressView).DoValidatedAddressChange(validatedAddress);
        }
        void IAddressView.DoValidateInProgressChange(Model.Address addr)
        {
            if (InvokeRequired)
            {
                if (IsDisposed)
                {
                    return;
                }
                Invoke(new AddressActionDelegate(DoValidateInProgressChange), addr);
            }
            else
            {
                DoValidateInProgressChange(addr);
            }
        }

        /// <summary>
        /// The addr argument is not used: the panel gets each set controller's own CurrentAddress
        /// and the form repaints after each one. When both controllers are set, the panel is
        /// updated twice.
        /// </summary>
        private void DoValidateInProgressChange(Model.Address addr)
        {
            if (recipientListController != null)
            {
                (addressPanel as IAddressView).DoValidateInProgressChange(recipientListController.CurrentAddress);
                Refresh();
            }
            if (returnDeliveryController != null)
            {
                (addressPanel as IAddressView).DoValidateInProgressChange(returnDeliveryController.CurrentAddress);
                Refresh();
            }
        }

        void IAddressView.DoSelectedAddressChanged()
        {
            if (InvokeRequired)
            {
                if (IsDisposed)
                {
                    return;
                }
                Invoke(new Action(this.DoSelectedAddressChanged));
            }
            else
            {
                DoSelectedAddressChanged();
            }
        }
        private void DoSelectedAddressChanged()
        {
            (addressPanel as IAddressView).DoSelectedAddressChanged();
        }

        private delegate void AddressFieldActionDelegate(Model.Address addr, AddressField field);

        void IAddressView.DoAddressFieldChanged(Model.Address addr, AddressField field)
        {
            if (InvokeRequired)
            {
                if (IsDisposed)
                {
                    return;
                }
                Invoke(new AddressFieldActionDelegate(DoAddressFieldChanged), addr, field);
            }
            else
            {
                DoAddressFieldChanged(addr, field);
            }
        }
        /// <summary>
        /// As in DoValidateInProgressChange, the passed address is replaced by each set
        /// controller's CurrentAddress. Only the field argument is passed through.
        /// </summary>
        private void DoAddressFieldChanged(Model.Address addr, AddressField field)
        {
            if (recipientListController != null)
            {
                (addressPanel as IAddressView).DoAddressFieldChanged(recipientListController.CurrentAddress, field);
            }
            if (returnDeliveryController != null)
            {
                (addressPanel as IAddressView).DoAddressFieldChanged(returnDeliveryController.CurrentAddress, field);
            }
        }

        void IAddressView.DoAddressValidated(Model.Address addr)
        {
            if (InvokeRequired)
            {
                if (IsDisposed)
                {
                    return;
                }
                Invoke(new AddressActionDelegate(DoAddressValidated), addr);
            }
            else
            {
                DoAddressValidated(addr);
            }
        }
        private void DoAddressValidated(Model.Address addr)
        {
            (addressPanel as IAddressView).DoAddressValidated(addr);
        }

        private delegate void AddressShowWarningsActionDelegate(List<WebService.ResultError> errors, bool asErrors);
        void IAddressView.DoShowWarnings(List<WebService.ResultError> errors, bool asErrors)
        {
            if (InvokeRequired)
            {
                if (IsDisposed)
                {
                    return;
                }
                Invoke(new AddressShowWarningsActionDelegate(DoShowWarnings), errors, asErrors);
            }
            else
            {
                DoShowWarnings(errors, asErrors);
            }
        }
        private void DoShowWarnings(List<WebService.ResultError> errors, bool asErrors)
        {
            (addressPanel as IAddressView).DoShowWarnings(errors, asErrors);
        }

        void IAddressView.TryShowSuggestions(bool showPopup)
        {
            if (InvokeRequired)
            {
                if (IsDisposed)
                {
                    return;
                }
                Invoke(new BoolActionDelegate(TryShowSuggestions), showPopup);
            }
            else
            {
                TryShowSuggestions(showPopup);
            }
        }
        private void TryShowSuggestions(bool showPopup)
        {
            (addressPanel as IAddressView).TryShowSuggestions(showPopup);
        }
        #endregion

        #region IReturnDeliveryView

        /// <summary>
        /// Called by the return/delivery controller when its current address switches. It is
        /// skipped while the form is hidden. Redraw is suspended while the address is pushed, and
        /// then the form repaints once.
        /// </summary>
        void IReturnDeliveryView.AddressChanged()
        {
            if (this.Visible == false)
            {
                return;
            }
            WinAPI.SendMessage(this.Handle, 11, false, 0);

            this.SetCurrentAddressFromController();

            WinAPI.SendMessage(this.Handle, 11, true, 0);
            this.Refresh();
        }
        /// <summary>
        /// Refreshes the footer texts from the return/delivery controller. A button whose text is
        /// empty is hidden, so a BackText of "" removes Back on the first step.
        /// </summary>
        void IReturnDeliveryView.DoReturnDeliveryAddressChanged()
        {
            if (returnDeliveryController != null)
            {
                buttonBack.Text = returnDeliveryController.BackText;
                buttonBack.Visible = buttonBack.Text.Length > 0;
                buttonNext.Text = returnDeliveryController.NextText;
                buttonNext.Visible = buttonNext.Text.Length > 0;
                buttonCancel.Text = returnDeliveryController.CancelText;
                buttonCancel.Visible = buttonCancel.Text.Length > 0;
            }
        }

        IReturnDeliveryController IReturnDeliveryView.Controller
        {
            get { return returnDeliveryController; }
        }
        #endregion

        #region UI HANDLERS

        private void panelButtons_Paint(object sender, PaintEventArgs e)
        {
        }

        #endregion

        #region IRecipientListView
        
        /// <summary>
        /// Shows "index/count", for example "15/120". It is skipped while the box has focus, so the
        /// controller cannot overwrite a number the user is typing.
        /// </summary>
        void IRecipientListValidateView.SetCurrentRecordText()
        {
            if (richTextCurrentRecord.Focused)
            {
                return;
            }
            richTextCurrentRecord.Text = recipientListController.CurrentAddressIndex.ToString() + "/" + recipientListController.AddressCount.ToString();
            markCurrentRecordText();
        }

        /// <summary>
        /// On focus the box shows only the current index, fully selected, so typing replaces it.
        /// </summary>
        private void onTextCurrentRecordFocused(object sender, EventArgs e)
        {
            richTextCurrentRecord.Text = recipientListController.CurrentAddressIndex.ToString();
            markCurrentRecordText();
            richTextCurrentRecord.SelectAll();
        }

        /// <summary>
        /// The controller decides what the box shows after it loses focus.
        /// </summary>
        private void onTextCurrentRecordFocusLeave(object sender, EventArgs e)
        {
            if (recipientListController != null)
            {
                recipientListController.DoTextCurrentRecordFocusLeave(sender, e);
            }
        }

        /// <summary>
        /// Digits, number-pad digits, Backspace, Delete, Tab and the arrow keys pass through. Every
        /// other key is marked handled. Return jumps to the typed record number.
        /// </summary>
        private void onTextCurrentRecordKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Back:
                case Keys.Tab:
                case Keys.Left:
                case Keys.Right:
                case Keys.Delete:
                case Keys.D0:
                case Keys.D1:
                case Keys.D2:
                case Keys.D3:
                case Keys.D4:
                case Keys.D5:
                case Keys.D6:
                case Keys.D7:
                case Keys.D8:
                case Keys.D9:
                case Keys.NumPad0:
                case Keys.NumPad1:
                case Keys.NumPad2:
                case Keys.NumPad3:
                case Keys.NumPad4:
                case Keys.NumPad5:
                case Keys.NumPad6:
                case Keys.NumPad7:
                case Keys.NumPad8:
                case Keys.NumPad9:
                    break;
                case Keys.Return:
                    int iIndex;
                    // A failed parse leaves iIndex at 0, so an empty box or other text falls into
                    // the reset branch below.
                    int.TryParse(richTextCurrentRecord.Text, out iIndex);
                    // The typed number is 1-based. With 120 addresses, "15" goes to index 14,
                    // while "0" or "130" puts back the current index and selects it.
                    if (iIndex > 0 && iIndex <= (this as IRecipientListValidateView).Controller.AddressCount)
                    {
                        (this as IRecipientListValidateView).Controller.GoToAddressWithIndex(iIndex - 1);
                    }
                    else
                    {
                        richTextCurrentRecord.Text = recipientListController.CurrentAddressIndex.ToString();
                        markCurrentRecordText();
                        richTextCurrentRecord.SelectAll();
                    }
                    e.Handled = true;
                    break;
                default:
                    e.Handled = true;
                    break;
            }

        }

        #endregion

        /// <summary>
        /// Sets the result before closing, so the controller's ShowDialog call returns it.
        /// </summary>
        void IReturnDeliveryView.Close(DialogResult dialogResult)
        {
            DialogResult = dialogResult;
            Close();
        }

        #region IRecipientListView

        /// <summary>
        /// When both controllers are set, the recipient-list texts and Next state win because they
        /// are applied last. A button with empty text is hidden.
        /// </summary>
        private void UpdateBackNextButtons()
        {
            if (returnDeliveryController != null)
            {
                buttonBack.Text = returnDeliveryController.BackText;
                buttonNext.Text = returnDeliveryController.NextText;
                buttonNext.Enabled = returnDeliveryController.ButtonNextEnabled;
            }
            if (recipientListController != null)
            {
                buttonBack.Text = recipientListController.BackText;
                buttonNext.Text = recipientListController.NextText;
                buttonNext.Enabled = recipientListController.ButtonNextEnabled;
            }
            buttonBack.Visible = buttonBack.Text.Length > 0;
            buttonNext.Visible = buttonNext.Text.Length > 0;
        }

        #region IRecipientListView

        private delegate void ControllerActionHandler(IRecipientListValidateController controller);

        void IRecipientListValidateView.ShowFieldRelations(IRecipientListValidateController controller)
        {
            if (InvokeRequired)
            {
                if (IsDisposed)
                {
                    return;
                }
                Invoke(new ControllerActionHandler(ShowFieldRelations), controller);
            }
            else
            {
                ShowFieldRelations(controller);
            }
        }
        /// <summary>
        /// Stores the controller and binds the relation grid and the source-field list. It then
        /// hides the address panel in favor of the field-relations panel and registers this form as
        /// the controller's view.
        /// </summary>
        private void ShowFieldRelations(IRecipientListValidateController controller)
        {
            recipientListController = controller;
            adoptFormToCurrentMode();
            var relations = recipientListController.Relations;
            // The as cast gives null when Relations is not a BindingList<FieldRelation>, and the
            // grid is then bound to null.
            sydatiaFieldRelationsPanel1.bsSydatiaFieldRelations.DataSource = relations as BindingList<FieldRelation>;
            // The controller's fields are copied into a new BindingList, which becomes the data
            // source for the source-field list.
            BindingList<FieldWrapper> sources = new BindingList<FieldWrapper>(recipientListController.DataSourceFields);

            sydatiaFieldRelationsPanel1.bsDataSourceFields.DataSource = sources;
            addressPanel.Visible = false;
            sydatiaFieldRelationsPanel1.Visible = true;
            if (recipientListController != null)
            {
                recipientListController.SetRecipientListView(this);
            }
        }

        void IRecipientListValidateView.ShowRecipientList(IRecipientListValidateController controller)
        {
            if (InvokeRequired)
            {
                if (IsDisposed)
                {
                    return;
                }
                Invoke(new ControllerActionHandler(ShowRecipientList), controller);
            }
            else
            {
                ShowRecipientList(controller);
            }
        }
        /// <summary>
        /// The address is pulled from the controller before adoptFormToCurrentMode, because that
        /// step reads CurrentAddress for focus and the save checkbox.
        /// </summary>
        private void ShowRecipientList(IRecipientListValidateController controller)
        {
            recipientListController = controller;
            this.SetCurrentAddressFromController();
            adoptFormToCurrentMode();
            sydatiaFieldRelationsPanel1.Visible = false;
            addressPanel.Visible = true;
            // The navigation strip lies inside the address panel's area in panelContent. The panel
            // goes to the back and the strip to the front, so the strip stays visible.
            addressPanel.SendToBack();
            panelNavigation.BringToFront();
            if (recipientListController != null)
            {
                recipientListController.SetRecipientListView(this);
            }
            this.Refresh();
        }

        private delegate void DialogResultActionHandler(DialogResult result);

        /// <summary>
        /// A hidden form ignores the request. Otherwise the close runs on the UI thread unless the
        /// form is disposed.
        /// </summary>
        void IRecipientListValidateView.Close(DialogResult result)
        {
            if (this.Visible == false)
            {
                return;
            }
            if (InvokeRequired)
            {
                if (IsDisposed)
                {
                    return;
                }
                Invoke(new DialogResultActionHandler(DoClose), result);
            }
            else
            {
                DoClose(result);
            }
        }

        private void DoClose(DialogResult result)
        {
            if (CurrentAddress != null)
            {
                // Detaches the form from the current address first, so later changes to that
                // address no longer call back into a closing form.
                CurrentAddress.SetView(null);
            }
            this.Visible = false;
            DialogResult = result;
            Close();
        }

        #endregion

        #endregion

        /// <summary>
        /// Clears the model's open form, stops the recipient-list background work and removes every
        /// tooltip registered through Utils.
        /// </summary>
        private void EnvelopesAddressFormNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            AddinModel.Instance.OpenedForm = null;
            if (recipientListController != null)
            {
                recipientListController.CancelBackgroundWorker();
            }
            Utils.ClearAllTooltips();
        }

        /// <summary>
        /// Called while the list loads. It is ignored while the form is hidden and marshals to the
        /// UI thread unless the form is disposed.
        /// </summary>
        void IRecipientListValidateView.UpdateLoadCount()
        {
            if (this.Visible == false)
            {
                return;
            }
            if (InvokeRequired)
            {
                if (IsDisposed)
                {
                    return;
                }
                this.Invoke(new Action(this.UpdateLoadCount));
            }
            else
            {
                UpdateLoadCount();
            }
        }

        private void UpdateLoadCount()
        {
            // Only the record box's redraw is suspended here, because only its text changes.
            WinAPI.SendMessage(richTextCurrentRecord.Handle, 11, false, 0);

            // The first nonzero count after zero means the first records are loaded, so the
            // current address is fetched once and shown.
            if (recipientListController.AddressCount > 0 && priorAddressesCount == 0)
            {
                SetCurrentAddressFromController();
            }
            priorAddressesCount = recipientListController.AddressCount;
            (this as IRecipientListValidateView).SetCurrentRecordText();

            WinAPI.SendMessage(richTextCurrentRecord.Handle, 11, true, 0);
            richTextCurrentRecord.Refresh();
        }

        void IRecipientListValidateView.UpdateValidateCount()
        {
            if (this.Visible == false)
            {
                return;
            }
            if (InvokeRequired)
            {
                if (IsDisposed)
                {
                    return;
                }
                this.Invoke(new Action(this.UpdateValidateCount));
            }
            else
            {
                UpdateValidateCount();
            }
        }

        /// <summary>
        /// Refreshes the progress bar and the status labels as validation advances. On the first
        /// nonzero ValidateCount the current address is reloaded as well.
        /// </summary>
        private void UpdateValidateCount()
        {
            WinAPI.SendMessage(this.Handle, 11, false, 0);

            if (recipientListController.ValidateCount > 0 && priorValidatedCount == 0)
            {
                SetCurrentAddressFromController();
            }
            priorValidatedCount = recipientListController.ValidateCount;
            // The bar only moves forward, one step per pass, up to ValidateCount or its Maximum,
            // whichever is less. With Value 3 and ValidateCount 7 it steps four times. A smaller
            // count leaves it unchanged. On the ContinueListIterate step the bar is not advanced
            // at all.
            if (recipientListController.CurrentStep != RecipientListWizardStep.ContinueListIterate)
            {
                int newProgressBarValue = Math.Min(recipientListController.ValidateCount, progressBar.Maximum);
                while (progressBar.Value < newProgressBarValue)
                {
                    try
                    {
                        // Any exception thrown while raising the value is swallowed, and the loop
                        // goes on with the next pass.
                        progressBar.Value++;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // Counts are refreshed before redraw resumes, so the labels and the bar appear
            // together in the same repaint.
            updateValidateStatus();
            WinAPI.SendMessage(this.Handle, 11, true, 0);
            this.Refresh();
        }

        private void AddressForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling the event stops the form's built-in help mode, and the form's own help
            // page opens instead.
            e.Cancel = true;
            openHelp();
        }

        /// <summary>
        /// The page depends on the recipient-list step, or on the wizard type when there is no
        /// recipient-list controller. In any other case the URL stays empty and is still passed to
        /// Utils.OpenHelp.
        /// </summary>
        private void openHelp()
        {
            string url = string.Empty;
            if (recipientListController != null)
            {
                if (recipientListController.CurrentStep == RecipientListWizardStep.FieldRelations)
                {
                    url = AddinModel.Instance.GetLocalizedText("Links.Help.ValidateRecipientList.MatchFields");
                }
                else if (recipientListController.CurrentStep == RecipientListWizardStep.ListIterate)
                {
                    url = AddinModel.Instance.GetLocalizedText("Links.Help.ValidateRecipientList.List");
                }
                else if (recipientListController.CurrentStep == RecipientListWizardStep.ContinueListIterate)
                {
                    url = AddinModel.Instance.GetLocalizedText("Links.Help.ValidateRecipientList.ContinueValidation");
                }
            }
            else
            {
                if (WizardType == WizardType.Envelopes)
                {
                    url = AddinModel.Instance.GetLocalizedText("Links.Help.Addresses.Envelopes");
                }
                if (WizardType == WizardType.Insert)
                {
                    url = AddinModel.Instance.GetLocalizedText("Links.Help.Addresses.Insert");
                }
                if (WizardType == WizardType.Labels)
                {
                    url = AddinModel.Instance.GetLocalizedText("Links.Help.Addresses.Labels");
                }
                if (WizardType == WizardType.Validate)
                {
                    url = AddinModel.Instance.GetLocalizedText("Links.Help.Addresses.Validate");
                }
            }
            Utils.OpenHelp(url);
        }

        /// <summary>
        /// Stops the recipient-list controller's background worker.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            recipientListController.CancelBackgroundWorker();
        }

        /// <summary>
        /// The address panel's Validate button is handled by the controllers, not by the panel.
        /// Each controller that is set receives the click.
        /// </summary>
        private void onValidateClicked(object sender, EventArgs e)
        {
            if (returnDeliveryController != null)
            {
                returnDeliveryController.ValidateClick();
            }
            if (recipientListController != null)
            {
                recipientListController.ValidateClick();
            }
        }

        private delegate void CountActionHandler(int count);

        void IRecipientListValidateView.BeginValidate(int count)
        {
            if (this.Visible == false)
            {
                return;
            }
            if (InvokeRequired)
            {
                if (IsDisposed)
                {
                    return;
                }
                this.Invoke(new CountActionHandler(BeginValidate), count);
            }
            else
            {
                BeginValidate(count);
            }
        }

        /// <summary>
        /// Maximum becomes the number of addresses to validate and Value drops to 0, so
        /// UpdateValidateCount then steps the bar up from empty.
        /// </summary>
        private void BeginValidate(int count)
        {
            progressBar.Maximum = count;
            progressBar.Value = 0;
            progressBar.Visible = true;
            panelProgress.Visible = true;
            updateValidateStatus();
        }

        DialogResult IRecipientListValidateView.ShowDialog()
        {
            return ShowDialog();
        }

        bool IRecipientListValidateView.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        string IRecipientListValidateView.Text
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        /// <summary>
        /// Hides the progress UI when validation ends. Unlike the other entry points, it does not
        /// check IsDisposed before Invoke.
        /// </summary>
        void IRecipientListValidateView.EndValidate()
        {
            if (this.Visible == false)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.EndValidate));
            }
            else
            {
                EndValidate();
            }
        }

        private void EndValidate()
        {
            progressBar.Visible = false;
            panelProgress.Visible = false;
            // The small progress indicator inside the input panel is hidden together with the main
            // bar.
            addressPanel.inputAddressPanel.progressIndicator.Visible = false;
            updateValidateStatus();
            this.Refresh();
        }

        /// <summary>
        /// Starts validation as soon as the form appears when the wizard was opened to validate a
        /// single address.
        /// </summary>
        private void EnvelopesAddressFormNew_Shown(object sender, EventArgs e)
        {
            if (returnDeliveryController != null)
            {
                if (WizardType == WizardType.Validate)
                {
                    returnDeliveryController.ValidateClick();
                }
            }
        }

        /// <summary>
        /// Updates the status labels and the errors-only checkbox. With no errors both labels and
        /// the checkbox are turned off. The method stops there when the controller says the status
        /// is hidden.
        /// </summary>
        private void updateValidateStatus()
        {
            if (recipientListController == null)
            {
                return;
            }

            int errorCount = recipientListController.ValidatedAddressesWithErrorsCount;

            if (errorCount == 0)
            {
                labelValidateStatusLeft.Visible = false;
                labelValidateStatusRight.Visible = false;

                chShowOnlyWithErrors.Enabled = false;
                chShowOnlyWithErrors.Checked = recipientListController.ShowOnlyWithErrors;
            }

            if (! recipientListController.ValidateStatusVisible)
            {
                return;
            }

            // The left count label is visible only while the progress bar is.
            this.labelValidateStatusLeft.Visible = this.progressBar.Visible;

            string leftText = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.validateProgressLabel.m");
            if (recipientListController.AddressCount == 1)
            {
                leftText = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.validateProgressLabel.s");
            }
            // The localized pattern receives ValidateCount and AddressCount, for example 255 and
            // 25000. The singular key is used when the list holds exactly one address.
            labelValidateStatusLeft.Text = string.Format(leftText, recipientListController.ValidateCount, recipientListController.AddressCount);

            if (errorCount > 0)
            {
                labelValidateStatusRight.Visible = true;

                string rightText = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.validateErrorsLabel.m");
                if (errorCount == 1)
                {
                    rightText = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.validateErrorsLabel.s");
                }
                // The error pattern gets errorCount, using the singular key when it is 1. With
                // errors present the filter checkbox becomes usable.
                labelValidateStatusRight.Text = String.Format(rightText, errorCount);
                chShowOnlyWithErrors.Enabled = true;
                chShowOnlyWithErrors.Checked = recipientListController.ShowOnlyWithErrors;
            }
            else
            {
                labelValidateStatusRight.Visible = false;

                chShowOnlyWithErrors.Enabled = false;
                chShowOnlyWithErrors.Checked = recipientListController.ShowOnlyWithErrors;
            }
        }

        private void hideValidateStatus()
        {
            labelValidateStatusLeft.Visible = false;
            labelValidateStatusRight.Visible = false;
        }


        #region IRecipientListValidateView

        /// <summary>
        /// Reading Handle makes WinForms create the window if it does not exist yet.
        /// </summary>
        IntPtr IRecipientListValidateView.WindowHandle
        {
            get
            {
                return this.Handle;
            }
        }

        #endregion

        /// <summary>
        /// Both this property and CurrentAddress prefer the recipient-list controller's address.
        /// They return null when no controller is set.
        /// </summary>
        Address IAddressView.Address
        {
            get
            {
                if (recipientListController != null)
                {
                    return recipientListController.CurrentAddress;
                }
                else if (returnDeliveryController != null)
                {
                    return returnDeliveryController.CurrentAddress;
                }
                else
                {
                    return null;
                }
            }
        }

        private Address CurrentAddress
        {
            get
            {
                if (recipientListController != null)
                {
                    return recipientListController.CurrentAddress;
                }
                else if (returnDeliveryController != null)
                {
                    return returnDeliveryController.CurrentAddress;
                }
                else
                {
                    return null;
                }
            }
        }

        #region IRecipientListValidateView

        void IRecipientListValidateView.UpdateControllerControls()
        {
            
        }
        #endregion

        /// <summary>
        /// Stores the return/delivery controller and registers this form with it both as its view
        /// and as its address view, then pushes the current address from every controller that is
        /// set.
        /// </summary>
        void IRecipientListValidateView.SetController(IReturnDeliveryController controller)
        {
            returnDeliveryController = controller;
            if (returnDeliveryController != null)
            {
                returnDeliveryController.SetReturnDeliveryView(this);
                returnDeliveryController.SetAddressView(this);
                returnDeliveryController.SetCurrentAddressFromController(this);
            }
            this.SetCurrentAddressFromController();
        }

        void IReturnDeliveryView.SetController(IReturnDeliveryController controller)
        {
            // Unlike the IRecipientListValidateView overload, this only stores the controller and
            // registers nothing with it.
            returnDeliveryController = controller;
        }

        DialogResult IReturnDeliveryView.ShowDialog()
        {
            return ShowDialog();
        }

        string IAddressView.Text
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        string IReturnDeliveryView.Text
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        /// <summary>
        /// Cancels any validation still running on each controller's current address, so no result
        /// arrives after closing. Exceptions are written to the trace and do not stop the close.
        /// </summary>
        private void AddressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (recipientListController != null)
                {
                    if (recipientListController.CurrentAddress != null)
                    {
                        recipientListController.CurrentAddress.CancelValidate();
                    }
                }
                if (returnDeliveryController != null)
                {
                    if (returnDeliveryController.CurrentAddress != null)
                    {
                        returnDeliveryController.CurrentAddress.CancelValidate();
                    }
                }
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine("AddressForm_FormClosing " + exc.Message);
            }
        }
    }
}

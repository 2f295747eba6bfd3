using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DalneBex.Dialog.CustomControls;
using DalneBex.Model;
using DalneBex.Settings;
using DalneBex.WebService;

namespace DalneBex.Dialog.Panels
{
    /// <summary>
    /// Address page of AddressForm: an optional caption, the InputAddressPanel where the address
    /// is typed, the SelectAddressPanel that sets it against the validated address, and the box
    /// that saves the chosen address to Outlook. AddressForm passes every IAddressView call here,
    /// and this panel hands each on to the two parts.
    /// </summary>
    public partial class FullAddressPanel : UserControl, IAddressView
    {
        #region Events
        [Browsable(true)]
        public event EventHandler OnValidationInProgress;
        [Browsable(true)]
        public event EventHandler OnAddressValidated;
        [Browsable(true)]
        public event EventHandler OnSuggestionsShown;
        [Browsable(true)]
        public event EventHandler OnOutlookContactSelected;
        [Browsable(true)]
        public event EventHandler OnAddressChanging;
        [Browsable(true)]
        public event EventHandler OnChangeInputPanelButtonStates;
        [Browsable(true)]
        public event EventHandler OnAddressSelected;
        #endregion

        Address address;
        string title = string.Empty;
        bool showCaption = true;
        bool suggestionsShown;

        public FullAddressPanel()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Assigning only stores the reference; DoSetAddress also fills both parts.
        /// </summary>
        [Browsable(true)]
        public Address Address
        {
            get { return address; }
            set { address = value; }
        }

        /// <summary>
        /// Without the caption the other parts move up into its place.
        /// </summary>
        public bool ShowCaption
        {
            get { return showCaption; }
            set
            {
                showCaption = value;
                labelTitle.Visible = showCaption;
                customStrokeLineTop.Visible = showCaption;
                // 3 pixels below the line, as the designer places the input panel.
                inputAddressPanel.Top = showCaption ? customStrokeLineTop.Bottom + 3 : 0;
                selectAddressPanel.Top = inputAddressPanel.Bottom;
                checkBoxSave.Top = selectAddressPanel.Bottom + 6;
            }
        }

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                updateCaption();
            }
        }

        /// <summary>
        /// True while the list of alternatives covers the entered and validated addresses.
        /// </summary>
        public bool SuggestionsShown
        {
            get { return suggestionsShown; }
        }

        public SelectAddressPanel SelectAddressPanel
        {
            get { return selectAddressPanel; }
        }

        #endregion

        #region Methods

        internal void CurrentLngIdChanged(IAddinModel model, AddinModelEventArgs e)
        {
            inputAddressPanel.CurrentLngIdChanged(model, e);
            selectAddressPanel.CurrentLngIdChanged();
            updateCaption();
            if (address != null)
            {
                checkBoxSave.Text = address.SaveOutlookContactText;
            }
        }

        /// <summary>
        /// Disabling also stops the input panel from enabling its controls again until it is
        /// enabled here.
        /// </summary>
        public void EnableButtons(bool enable)
        {
            inputAddressPanel.EnableButtons(enable);
            selectAddressPanel.Enabled = enable;
        }

        /// <summary>
        /// An address with its own title (return, delivery, validated, recipients) names the
        /// page; the panel's Title is shown otherwise.
        /// </summary>
        private void updateCaption()
        {
            labelTitle.Text = (address != null && !string.IsNullOrEmpty(address.Title)) ? address.Title : title;
        }

        /// <summary>
        /// The case chosen in the select panel is put on the validated address, which is then
        /// shown again.
        /// </summary>
        private void applyCaseMode()
        {
            if (address != null && address.ValidatedAddress != null)
            {
                address.ValidatedAddress.ChangeAddressCase(address, selectAddressPanel.CaseMode);
            }
            selectAddressPanel.ShowAddress(address);
        }

        private void showSuggestions()
        {
            selectAddressPanel.ShowSuggestions(address.ValidatedAddresses, address.AddressStatus == ResultCode.SuggestionsProvided);
            suggestionsShown = true;
            raise(OnSuggestionsShown);
        }

        private void hideSuggestions()
        {
            if (!suggestionsShown)
            {
                return;
            }
            selectAddressPanel.HideSuggestions();
            suggestionsShown = false;
            raise(OnSuggestionsShown);
        }

        private void raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Handlers

        private void onInputOutlookContactSelected(object sender, EventArgs e)
        {
            raise(OnOutlookContactSelected);
        }

        private void onInputAddressChanging(object sender, EventArgs e)
        {
            raise(OnAddressChanging);
        }

        private void onInputChangeButtonStates(object sender, EventArgs e)
        {
            raise(OnChangeInputPanelButtonStates);
        }

        private void onInputSuggestionsLinkClicked(object sender, EventArgs e)
        {
            (this as IAddressView).TryShowSuggestions(true);
        }

        private void onValidatedAddressCaseModeChanged(ValidatedAddressCaseMode caseMode)
        {
            applyCaseMode();
        }

        /// <summary>
        /// The chosen alternative becomes the validated address and the one in use.
        /// </summary>
        private void onSuggestionSelected(Address suggestion)
        {
            hideSuggestions();
            if (address != null)
            {
                address.ValidatedAddress = suggestion;
                address.WhatAddressSelected = WhatAddressSelected.Validated;
            }
        }

        private void onSuggestionsClosed(object sender, EventArgs e)
        {
            hideSuggestions();
        }

        private void onCheckBoxSaveCheckedChanged(object sender, EventArgs e)
        {
            if (address != null)
            {
                address.IsSaveOutlookContactChecked = checkBoxSave.Checked;
            }
        }

        #endregion

        #region IAddressView

        ButtonStyles IAddressView.ButtonValidateStyle
        {
            get { return (inputAddressPanel as IAddressView).ButtonValidateStyle; }
            set { (inputAddressPanel as IAddressView).ButtonValidateStyle = value; }
        }

        void IAddressView.SetFirstShownFocus()
        {
            (inputAddressPanel as IAddressView).SetFirstShownFocus();
        }

        void IAddressView.ShowStreetSuggestions(bool showPopup)
        {
            (inputAddressPanel as IAddressView).ShowStreetSuggestions(showPopup);
        }

        /// <summary>
        /// When the service offered alternatives, the input panel gets its link to them: as an
        /// error when the entered address was not recognized, as valid alternatives when it
        /// matched several addresses. With showPopup the list is opened as well.
        /// </summary>
        void IAddressView.TryShowSuggestions(bool showPopup)
        {
            if (address == null || !address.HasAddressSugestions || address.ValidatedAddresses == null)
            {
                return;
            }
            address.ShowAlternativesLink = address.AddressStatus == ResultCode.SuggestionsProvided
                                               ? AlternativesLinkType.Error
                                               : AlternativesLinkType.Valid;
            if (showPopup)
            {
                showSuggestions();
            }
        }

        void IAddressView.DoSetAddress(Address address)
        {
            this.address = address;
            hideSuggestions();
            (inputAddressPanel as IAddressView).DoSetAddress(address);
            selectAddressPanel.ShowAddress(address);
            updateCaption();
            if (address != null)
            {
                checkBoxSave.Text = address.SaveOutlookContactText;
            }
        }

        void IAddressView.DoSetAddressMode(ValidatedAddressCaseMode mode)
        {
            (inputAddressPanel as IAddressView).DoSetAddressMode(mode);
            selectAddressPanel.CaseMode = mode;
            applyCaseMode();
        }

        /// <summary>
        /// A new validated address takes the case chosen in the select panel.
        /// </summary>
        void IAddressView.DoValidatedAddressChange(Address validatedAddress)
        {
            (inputAddressPanel as IAddressView).DoValidatedAddressChange(validatedAddress);
            applyCaseMode();
        }

        void IAddressView.DoValidateInProgressChange(Address address)
        {
            (inputAddressPanel as IAddressView).DoValidateInProgressChange(address);
            raise(OnValidationInProgress);
        }

        void IAddressView.DoSelectedAddressChanged()
        {
            (inputAddressPanel as IAddressView).DoSelectedAddressChanged();
            selectAddressPanel.ShowAddress(address);
            raise(OnAddressSelected);
        }

        /// <summary>
        /// The entered address beside the validated one follows every edit. A new or cleared
        /// result closes the list of alternatives, and a new Outlook contact changes the text of
        /// the save box.
        /// </summary>
        void IAddressView.DoAddressFieldChanged(Address address, AddressField field)
        {
            (inputAddressPanel as IAddressView).DoAddressFieldChanged(address, field);
            if (field == AddressField.ValidateAddresses || field == AddressField.Clear)
            {
                hideSuggestions();
            }
            if (field == AddressField.OutlookContact)
            {
                checkBoxSave.Text = address.SaveOutlookContactText;
            }
            selectAddressPanel.ShowAddress(this.address);
        }

        void IAddressView.DoAddressValidated(Address address)
        {
            (inputAddressPanel as IAddressView).DoAddressValidated(address);
            selectAddressPanel.ShowAddress(this.address);
            raise(OnAddressValidated);
        }

        void IAddressView.DoShowWarnings(List<ResultError> errors, bool asErrors)
        {
            (inputAddressPanel as IAddressView).DoShowWarnings(errors, asErrors);
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalneBex.Model;
using DalneBex.Settings;

namespace DalneBex.Dialog.Panels
{
    public delegate void ValidatedAddressCaseModeChangedHandler(ValidatedAddressCaseMode caseMode);

    /// <summary>
    /// Lower part of FullAddressPanel. It shows the entered address beside the validated one, each
    /// with the words in which they differ highlighted; a click on either makes it the address in
    /// use, and the three case buttons set the case of the validated address. While alternatives
    /// from the service are offered, their list takes the place of both boxes.
    /// </summary>
    public partial class SelectAddressPanel : UserControl
    {
        [Browsable(true)]
        public event ValidatedAddressCaseModeChangedHandler OnValidatedAddressCaseModeChanged;
        [Browsable(true)]
        public event AddressChangedEventHandler OnSuggestionSelected;
        [Browsable(true)]
        public event EventHandler OnSuggestionsClosed;

        Address address;

        /// <summary>
        /// Capitalized, as the model itself cases a first validated address.
        /// </summary>
        ValidatedAddressCaseMode caseMode = ValidatedAddressCaseMode.Capitalze;

        /// <summary>
        /// The offered addresses, in the order of the list's lines.
        /// </summary>
        List<Address> suggestions = new List<Address>();

        /// <summary>
        /// Whether the offered addresses stand in for one the service did not recognize.
        /// </summary>
        bool suggestionsAsError;

        public SelectAddressPanel()
        {
            InitializeComponent();
            // DPIImages picks the image for the DPI, so the button must not scale it again.
            buttonCloseSuggestions.ResizeForDPI = false;
            buttonCloseSuggestions.Image = DPIImages.Close;
            buttonCloseSuggestions.HighlitedImage = DPIImages.CloseHighlited;
        }

        internal void CurrentLngIdChanged()
        {
            labelEnteredAddress.Text = AddinModel.Instance.GetLocalizedText("SelectAddressPanel.labelEnteredAddress");
            labelValidatedAddress.Text = AddinModel.Instance.GetLocalizedText("SelectAddressPanel.labelValidatedAddress");
            updateSuggestionsTitle();
            Utils.SetTooltipForControl(buttonTextCapitalize, AddinModel.Instance.GetLocalizedText("Tooltips.buttonTextCapitalize"));
            Utils.SetTooltipForControl(buttonTextLowercase, AddinModel.Instance.GetLocalizedText("Tooltips.buttonTextLowercase"));
            Utils.SetTooltipForControl(buttonTextUppercase, AddinModel.Instance.GetLocalizedText("Tooltips.buttonTextUppercase"));
        }

        /// <summary>
        /// The case chosen for the validated address. Each button is recomputed from it, so at
        /// most one is selected; with None, none is.
        /// </summary>
        public ValidatedAddressCaseMode CaseMode
        {
            get { return caseMode; }
            set
            {
                caseMode = value;
                buttonTextUppercase.Selected = caseMode == ValidatedAddressCaseMode.UpperCase;
                buttonTextLowercase.Selected = caseMode == ValidatedAddressCaseMode.LowerCase;
                buttonTextCapitalize.Selected = caseMode == ValidatedAddressCaseMode.Capitalze;
            }
        }

        /// <summary>
        /// Fills both boxes from the address and marks the one in use with the dark frame. Without
        /// a validated address its box is read-only and the case buttons are disabled.
        /// </summary>
        public void ShowAddress(Address address)
        {
            this.address = address;
            Address validated = address != null ? address.ValidatedAddress : null;

            showText(richTextEnteredAddress, address != null ? address.Text() : string.Empty,
                     address != null ? address.GetDifferences(validated) : null, Styles.DifferenceBackColorEntered);
            showText(richTextValidatedAddress, validated != null ? validated.Text() : string.Empty,
                     validated != null ? validated.GetDifferences(address) : null, Styles.DifferenceBackColorValid);

            WhatAddressSelected selected = address != null ? address.WhatAddressSelected : WhatAddressSelected.None;
            groupBoxEnteredAddress.BorderColor = selected == WhatAddressSelected.Entered ? Styles.ButtonBackgroundColorSelected : Styles.DefaultBorderColor;
            groupBoxValidatedAddress.BorderColor = (selected == WhatAddressSelected.Validated && validated != null) ? Styles.ButtonBackgroundColorSelected : Styles.DefaultBorderColor;
            groupBoxValidatedAddress.ReadOnly = validated == null;

            buttonTextUppercase.Enabled = validated != null;
            buttonTextLowercase.Enabled = validated != null;
            buttonTextCapitalize.Enabled = validated != null;
        }

        /// <summary>
        /// Each difference is a Point with the character offset in X and the word length in Y, as
        /// Address.GetDifferences gives them; those words get the highlight colour.
        /// </summary>
        private void showText(RichTextBox box, string text, List<Point> differences, Color color)
        {
            box.Text = text;
            if (differences == null)
            {
                return;
            }
            foreach (Point difference in differences)
            {
                if (difference.X < 0 || difference.X + difference.Y > box.TextLength)
                {
                    continue;
                }
                box.Select(difference.X, difference.Y);
                box.SelectionBackColor = color;
            }
            box.Select(0, 0);
        }

        /// <summary>
        /// Lists each offered address on one line, its lines joined by commas, over the two boxes.
        /// The title reads like the alternatives link of InputAddressPanel: in the error colour
        /// when the entered address was not recognized, in the default colour for a choice
        /// between valid addresses.
        /// </summary>
        public void ShowSuggestions(List<Address> addresses, bool asError)
        {
            suggestionsAsError = asError;
            updateSuggestionsTitle();
            suggestions = new List<Address>(addresses);
            listBoxSuggestions.Items.Clear();
            foreach (Address suggestion in suggestions)
            {
                listBoxSuggestions.Items.Add(suggestion.Text().Replace(Environment.NewLine, ", "));
            }
            panelSuggestions.Visible = true;
            panelSuggestions.BringToFront();
            listBoxSuggestions.Focus();
        }

        private void updateSuggestionsTitle()
        {
            labelSuggestionsTitle.ForeColor = suggestionsAsError ? Styles.ErrorFontColor : Styles.DefaultFontColor;
            labelSuggestionsTitle.Text = AddinModel.Instance.GetLocalizedText(suggestionsAsError ? "SuggestionsPanel.labelTitle" : "InputAddressPanel.textBoxStreetName.ValidAlternativeAddresses");
        }

        public void HideSuggestions()
        {
            panelSuggestions.Visible = false;
        }

        #region Handlers

        private void onEnteredAddressClicked(object sender, EventArgs e)
        {
            if (address != null)
            {
                address.WhatAddressSelected = WhatAddressSelected.Entered;
            }
        }

        private void onValidatedAddressClicked(object sender, EventArgs e)
        {
            if (address != null && address.ValidatedAddress != null)
            {
                address.WhatAddressSelected = WhatAddressSelected.Validated;
            }
        }

        /// <summary>
        /// As on the return address options page, pressing the button of the case already in force
        /// sets None, which leaves the address as the service returned it.
        /// </summary>
        private void onChangeCaseButtonClicked(object sender, EventArgs e)
        {
            ValidatedAddressCaseMode buttonPressed = ValidatedAddressCaseMode.None;
            if (sender == buttonTextUppercase)
            {
                buttonPressed = ValidatedAddressCaseMode.UpperCase;
            }
            else if (sender == buttonTextLowercase)
            {
                buttonPressed = ValidatedAddressCaseMode.LowerCase;
            }
            else if (sender == buttonTextCapitalize)
            {
                buttonPressed = ValidatedAddressCaseMode.Capitalze;
            }
            if (buttonPressed == caseMode)
            {
                buttonPressed = ValidatedAddressCaseMode.None;
            }
            CaseMode = buttonPressed;
            if (OnValidatedAddressCaseModeChanged != null)
            {
                OnValidatedAddressCaseModeChanged(buttonPressed);
            }
        }

        private void onSuggestionClicked(object sender, EventArgs e)
        {
            int index = listBoxSuggestions.SelectedIndex;
            if (index >= 0 && index < suggestions.Count && OnSuggestionSelected != null)
            {
                OnSuggestionSelected(suggestions[index]);
            }
        }

        private void onSuggestionsKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                onSuggestionClicked(sender, e);
            }
        }

        private void onCloseSuggestionsClicked(object sender, EventArgs e)
        {
            if (OnSuggestionsClosed != null)
            {
                OnSuggestionsClosed(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}

/*
 * Binds a WinForms panel of address fields to an Address model in both directions. User edits go
 * through onTextBoxTextChanged and ChangeAddress into the model's properties. Calls arriving
 * through the IAddressView members (DoSetAddress, DoAddressFieldChanged,
 * DoValidateInProgressChange, DoShowWarnings) rewrite the text boxes, choose which fields are
 * visible for the Structured, UnstructuredOutlookContact and Unstructured types and for PO-box
 * mode, and show validation messages. The IsLockedUserActions flag is checked first in the
 * text-changed handler, and model writes and control refills both run inside a
 * LockUserActionsTransaction. Outlook contacts come from a dialog or from a menu of recent picks
 * stored in settings. Street alternatives from validation are offered in a drop-down menu under
 * the street field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using DalneBex.Dialog.CustomControls;
using DalneBex.Model;
using DalneBex.Settings;
using DalneBex.Utilities;
using DalneBex.WebService;
using Microsoft.Win32;
using System.Xml.Linq;
using System.Windows.Forms.VisualStyles;


namespace DalneBex.Dialog.Panels
{
    public partial class InputAddressPanel : UserControl, ILockUserActions, DalneBex.Model.IAddressView
    {
        #region Validate control events start
        [Browsable(true)]
        public event EventHandler OnValidationInProgress;
        /// <summary>
        /// Raised at the end of each user edit that reaches the model, after the Validate button
        /// turns red and the congrats message is switched off.
        /// </summary>
        [Browsable(true)]
        public event EventHandler OnAddressChanging;
        [Browsable(true)]
        public event AddressChangedEventHandler OnSetAddress;
        /// <summary>
        /// Raised after a chosen contact has been copied into the fields, the button states
        /// refreshed and the layout redone.
        /// </summary>
        [Browsable(true)]
        public event EventHandler OnOutlookContactSelected;
        /// <summary>
        /// Forwards the suggestions link click, passing the link itself as sender.
        /// </summary>
        [Browsable(true)]
        public event EventHandler OnSuggestionsLinkClicked;
        /// <summary>
        /// Raised each time changeButtonsStates recomputes the Validate and Clear All buttons, so a
        /// host can mirror their state.
        /// </summary>
        [Browsable(true)]
        public event EventHandler OnChangeInputPanelButtonStates;
        #endregion

        public bool CantChangeEnteredAddress;
        public bool CantChangeStreetName;

        /// <summary>
        /// Recent contacts as last read from settings. The contacts menu is built from this list in
        /// order, and onContactsMenuItemClicked maps a clicked item back to it by position.
        /// </summary>
        List<OutlookContactWrapper> lastUsedContacts;
        /// <summary>
        /// Set while EnableButtons(false) is in force; enableControls does nothing until
        /// EnableButtons(true) clears it.
        /// </summary>
        bool dontFireEnableControls = false;

        Point postalCodeDefaultLocation = Point.Empty;
        /// <summary>
        /// Size(0,0) means not yet captured: the first call to PrepareRecipientListMode or
        /// changeControlsMode stores the greeting box's designer size and location, which the
        /// layout with the contact button later restores.
        /// </summary>
        Size initialGreetingSize = new Size(0, 0);
        Point initialGreetingLocation = new Point(0, 0);

        public InputAddressPanel()
        {
            InitializeComponent();
            // The street box's arrow is wired here rather than in the designer; it rebuilds and
            // opens the street suggestions menu through the Address's view.
            textBoxStreetName.OnArrowClicked += onTextBoxStreetNameArrowClicked;
            postalCodeDefaultLocation = textBoxPostalCode.Location;

            // Settings are read only at run time. In the designer the arrow keeps the value the
            // designer file gives it, true.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                lastUsedContacts = AddinModel.Instance.Settings.SelectedOutlookContacts;
                if (lastUsedContacts == null || lastUsedContacts.Count == 0)
                {
                    buttonSelectContact.DisableArrowButton = false;
                }
                else
                {
                    buttonSelectContact.DisableArrowButton = true;
                }
            }
        }

        /// <summary>
        /// Its signature fits a model event handler. It swaps the placeholders for localized text,
        /// then rebuilds every tooltip because they quote the same localized field names. The
        /// recipient-name, organization and postal-code-municipality boxes keep their designer
        /// placeholders.
        /// </summary>
        internal void CurrentLngIdChanged(IAddinModel model, AddinModelEventArgs e)
        {
            //Localization...
            textBoxGreeting.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxGreeting");
            textBoxFirstName.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxFirstName");
            textBoxLastName.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxLastName");
            textBoxCompanyName.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxCompanyName");
            textBoxStreetName.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxStreetName");
            textBoxHN.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxHN");
            textBoxBox.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxBox");
            textBoxPostalCode.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxPostalCode");
            textBoxMunicipality.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxMunicipality");
            textBoxPoBox.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxPoBox");
            textBoxUnstructured.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxUnstructured");
            textBoxCountry.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxCountry");
            textBoxUnstructuredDeliveryPointLocation.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxUnstructuredDeliveryPointLocation");
            buttonClear.Text = AddinModel.Instance.GetLocalizedText("InputAddressPanel.buttonClear");
            buttonValidate.Text = AddinModel.Instance.GetLocalizedText("InputAddressPanel.buttonValidate");
            setTooltips();
        }

        /// <summary>
        /// Most field tooltips insert the field's localized name into the shared
        /// Tooltips.fieldsFormat template as its one argument. The unstructured box and the two
        /// buttons get their own texts.
        /// </summary>
        private void setTooltips()
        {
            Utils.SetTooltipForControl(buttonSelectContact, AddinModel.Instance.GetLocalizedText("Tooltips.buttonSelectContact"));
            Utils.SetTooltipForControl(linkPOBox, AddinModel.Instance.GetLocalizedText("Tooltips.linkPOBox"));
            Utils.SetTooltipForControl(linkSuggestions, AddinModel.Instance.GetLocalizedText("Tooltips.linkSuggestions"));
            Utils.SetTooltipForControl(textBoxFirstName, String.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), 
                                                                      AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxFirstName")));
            Utils.SetTooltipForControl(textBoxGreeting, String.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), 
                                                                      AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxGreeting")));
            Utils.SetTooltipForControl(textBoxLastName, String.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), 
                                                                      AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxLastName")));
            Utils.SetTooltipForControl(textBoxCompanyName, String.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), 
                                                                      AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxCompanyName")));
            Utils.SetTooltipForControl(textBoxStreetName, String.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), 
                                                                      AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxStreetName")));
            Utils.SetTooltipForControl(textBoxHN, String.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), 
                                                                      AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxHN")));
            Utils.SetTooltipForControl(textBoxBox, String.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), 
                                                                      AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxBox")));
            Utils.SetTooltipForControl(textBoxPostalCode, String.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), 
                                                                      AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxPostalCode")));
            Utils.SetTooltipForControl(textBoxMunicipality, String.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), 
                                                                      AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxMunicipality")));
            Utils.SetTooltipForControl(textBoxPoBox, String.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), 
                                                                      AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxPoBox")));
            Utils.SetTooltipForControl(textBoxCountry, String.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), 
                                                                      AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxCountry")));
            Utils.SetTooltipForControl(textBoxUnstructured, String.Format(AddinModel.Instance.GetLocalizedText("Tooltips.textBoxUnstructured")));
            Utils.SetTooltipForControl(textBoxUnstructuredDeliveryPointLocation, String.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), 
                                                                      AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxUnstructuredDeliveryPointLocation")));
            Utils.SetTooltipForControl(buttonClear, AddinModel.Instance.GetLocalizedText("Tooltips.buttonClear"));
            Utils.SetTooltipForControl(buttonValidate, AddinModel.Instance.GetLocalizedText("Tooltips.buttonValidate"));
        }

        /// <summary>
        /// Chooses the first field to focus from the address type. With no address nothing is
        /// focused, and a type other than the three handled ones throws.
        /// </summary>
        void IAddressView.SetFirstShownFocus()
        {
            if (address == null)
                return;
            switch (address.AddressType)
            {
                case AddressType.Structured:
                    textBoxGreeting.Focus();
                    break;
                case AddressType.UnstructuredOutlookContact:
                    textBoxGreeting.Focus();
                    break;
                case AddressType.Unstructured:
                    textBoxUnstructured.Focus();
                    break;
                default:
                    throw new Exception("Enum not found: " + address.AddressType.ToString());
            }
        }

        #region Control events

        private void onTextBoxStreetNameArrowClicked(object sender, EventArgs e)
        {
            Address.View.ShowStreetSuggestions(true);
        }

        private void onClearClicked(object sender, EventArgs ev)
        {
            ClearAll();
        }

        private void onValidateClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// One user edit runs in this order. While the panel is locked the handler returns at once,
        /// which keeps refills from FillControls from writing back. Otherwise the stale formatted
        /// address is dropped and the text is copied into the model inside a
        /// LockUserActionsTransaction. The button states are then refreshed, Validate is marked
        /// red, the congrats message is switched off and OnAddressChanging is raised.
        /// </summary>
        private void onTextBoxTextChanged(object sender, EventArgs e)
        {
            if (IsLockedUserActions)
                return;
            Address.ClearFormattedAddress();
            using (new LockUserActionsTransaction(this))
            {
                ChangeAddress(sender);
            }
            changeButtonsStates();

            // Red marks the address as edited since the last validation; DoAddressValidated sets
            // Default again.
            buttonValidate.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Red;

            Address.ShowCongratsMessage = false;
            if( OnAddressChanging != null)
                OnAddressChanging(this, EventArgs.Empty);
        }

        /// <summary>
        /// Maps the sending box to the one model property it edits, passing the box's full text. A
        /// sender that is not listed changes nothing.
        /// </summary>
        private void ChangeAddress(object sender)
        {
            if (sender == textBoxGreeting)
                Address.Greeting = (sender as CustomTextBox).Text;
            if (sender == textBoxFirstName)
                Address.FirstName = (sender as CustomTextBox).Text;
            if (sender == textBoxLastName)
                Address.LastName = (sender as CustomTextBox).Text;
            if (sender == textBoxUnstructuredRecipientName)
                Address.UnstructuredIndividualIdentification = (sender as CustomTextBox).Text;
            if (sender == textBoxCompanyName)
                Address.CompanyName = (sender as CustomTextBox).Text;
            if (sender == textBoxUnstructuredOrganizationIdentification)
                Address.UnstructuredOrganisationIdentification = (sender as CustomTextBox).Text;
            if (sender == textBoxPoBox)
                Address.PoBox = (sender as CustomTextBox).Text;
            if (sender == textBoxStreetName)
                Address.StreetName = (sender as CustomTextBox).Text;
            if (sender == textBoxHN)
                Address.Hn = (sender as CustomTextBox).Text;
            if (sender == textBoxBox)
                Address.Box = (sender as CustomTextBox).Text;
            if (sender == textBoxUnstructuredDeliveryPointLocation)
                Address.UnstructuredDeliveryPointLocation = (sender as CustomTextBox).Text;
            if (sender == textBoxPostalCode)
                Address.PostalCode = (sender as CustomTextBox).Text;
            if (sender == textBoxMunicipality)
                Address.Municipality = (sender as CustomTextBox).Text;
            if (sender == textBoxCountry)
                Address.CountryName = (sender as CustomTextBox).Text;
            if (sender == textBoxUnstructuredPostalcodeMunicipality)
                Address.UnstructuredPostalCodeMunicipality = (sender as CustomTextBox).Text;
            if (sender == textBoxUnstructured)
                Address.Unstructured = (sender as CustomTextBox).Text;
        }

        /// <summary>
        /// Only the model flag flips here. The fields are swapped when DoAddressFieldChanged
        /// handles the IsPoBox field and runs changeControlsMode.
        /// </summary>
        private void onPOBoxLinkClicked(object sender, EventArgs e)
        {
            address.IsPoBox = !address.IsPoBox;
        }

        /// <summary>
        /// Owner-draws the items of both menus. A ToolStripLabel, the street menu's header, is
        /// drawn in the error color on white; a menu item is drawn on white, or on the highlight
        /// color while selected. The fill is inset 1 pixel on each side. The text is inset on both
        /// sides by the street box's left padding, 4 pixels in the designer, centered vertically
        /// and trimmed at word ends.
        /// </summary>
        private void onToolstripItemPaint(object sender, PaintEventArgs e)
        {
            Color textColor = Styles.DefaultFontColor;
            Color backColor = Color.White;
            String text = string.Empty;
            Font font = null;
            if (sender is ToolStripLabel)
            {
                textColor = Styles.ErrorFontColor;
                text = ( sender as ToolStripLabel).Text;
                font = ( sender as ToolStripLabel).Font;
            }
            else
            {
                ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;

                if (menuItem.Selected)
                    backColor = Styles.HighliteMenuColor;

                text = menuItem.Text;
                font = menuItem.Font;
            }
            SolidBrush brush = new SolidBrush(backColor);
            e.Graphics.FillRectangle(brush,
                new Rectangle(e.ClipRectangle.X + 1, e.ClipRectangle.Y, e.ClipRectangle.Width - 2, e.ClipRectangle.Height));
            if (brush != null)
                brush.Dispose();
            brush = null;
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            sf.Trimming = StringTrimming.Word;
            SolidBrush colorBrush = new SolidBrush(textColor);
            Rectangle textRect = new Rectangle(e.ClipRectangle.X + textBoxStreetName.Padding.Left, 
                                               e.ClipRectangle.Y,
                                               e.ClipRectangle.Width - textBoxStreetName.Padding.Left*2, 
                                               e.ClipRectangle.Height);
            e.Graphics.DrawString(text, font, colorBrush, textRect, sf);
            if( colorBrush != null)
                colorBrush.Dispose();
            colorBrush = null;
            sf.Dispose();
        }

        /// <summary>
        /// Clicks on the header label are ignored, so only a real street fills the street box. The
        /// Combo style replaces the WarningWithCombo style that ShowStreetSuggestions set.
        /// </summary>
        private void onStreetsMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == null)
                return;
            if (e.ClickedItem is ToolStripLabel)
                return;
            textBoxStreetName.Text = e.ClickedItem.ToString();
            textBoxStreetName.Style = CustomTextBoxStyles.Combo;
        }

        private void onButtonArrowClicked(object sender, EventArgs e)
        {
            showUsedContacts();
        }

        private void onButtonSelectContactClicked(object sender, EventArgs e)
        {
            selectFromOutlookContacts();
        }

        /// <summary>
        /// A position in the menu equals a position in lastUsedContacts, because showUsedContacts
        /// adds one item per contact in list order.
        /// </summary>
        private void onContactsMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == null)
                return;
            fillWithOutlookContact(lastUsedContacts[(sender as ContextMenuStrip).Items.IndexOf(e.ClickedItem)]);
        }

        private void onSuggestionsClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (OnSuggestionsLinkClicked != null)
                this.OnSuggestionsLinkClicked(sender, e);
        }

        /// <summary>
        /// Enter moves focus along the tab order. Hidden and disabled controls are skipped, and so
        /// is anything that is neither a CustomTextBox nor the Validate button. Example: Enter in
        /// Last Name (tab 3) reaches Company (4), skips the PO-box link (5), then goes to PO box
        /// (6) or Street (7). Enter in Country (12) reaches Validate (13), which calls TryValidate
        /// instead of taking focus. The walk stops if nothing follows. In Unstructured mode Enter
        /// moves nothing.
        /// </summary>
        private void onTextBoxEnterClicked(object sender, EventArgs e)
        {
            if (address.AddressType == AddressType.Unstructured)
                return;
            Control control = sender as Control;
            do
            {
                control = GetNextControl(control, true);
                if (control == null)
                    return;
            }
            while (!control.Visible || !control.Enabled 
                        || (!(control is CustomTextBox) && control != buttonValidate ));
            if (control == buttonValidate)
            {
                Address.TryValidate();
                return;
            }
            control.Focus();
        }
        
        /// <summary>
        /// Leaving any field refreshes the Validate and Clear All states as well.
        /// </summary>
        private void onTextBoxFocusLeave(object sender, EventArgs e)
        {
            changeButtonsStates();
        }

        #endregion

        #region SetButtons

        /// <summary>
        /// Sets Enabled on every child control except picture boxes and the Validate button, and
        /// paints each custom text box's inner box white again. It is a no-op while
        /// EnableButtons(false) holds the flag.
        /// </summary>
        private void enableControls(bool enable)
        {
            if (dontFireEnableControls)
                return;
            foreach (Control control in Controls)
            {
                if (!(control is PictureBox) && control != buttonValidate)
                    control.Enabled = enable;
                if (control is CustomTextBox)
                    (control as CustomTextBox).InnerTextBox.BackColor = Color.White;
            }
        }

        /// <summary>
        /// The flag is the inverse of enable, so turning the buttons off also blocks enableControls
        /// until they are turned back on.
        /// </summary>
        public void EnableButtons(bool enable)
        {
            if (enable)
                dontFireEnableControls = false;
            else
                dontFireEnableControls = true;
            buttonClear.Enabled = enable;
            buttonValidate.Enabled = enable;
        }

        /// <summary>
        /// Hides the alternatives link before clearing the model. The emptied fields are redrawn in
        /// DoAddressFieldChanged's Clear case.
        /// </summary>
        public void ClearAll()
        {
            if (address == null)
                return;
            address.ShowAlternativesLink = AlternativesLinkType.None;
            address.Clear();
        }

        /// <summary>
        /// Resets the style of the listed boxes only: greeting, PO box and the unstructured box are
        /// left alone. resetWarnings instead resets every custom text box on the panel. The
        /// tooltips are not touched.
        /// </summary>
        public void ClearWarnings()
        {
            if( address != null)
                address.ShowAlternativesLink = AlternativesLinkType.None;
            textBoxStreetName.Style = CustomTextBoxStyles.None;
            textBoxFirstName.Style = CustomTextBoxStyles.None;
            textBoxLastName.Style = CustomTextBoxStyles.None;
            textBoxCompanyName.Style = CustomTextBoxStyles.None;
            textBoxStreetName.Style = CustomTextBoxStyles.None;
            textBoxHN.Style = CustomTextBoxStyles.None;
            textBoxBox.Style = CustomTextBoxStyles.None;
            textBoxMunicipality.Style = CustomTextBoxStyles.None;
            textBoxCountry.Style = CustomTextBoxStyles.None;
            textBoxPostalCode.Style = CustomTextBoxStyles.None;
            textBoxUnstructuredDeliveryPointLocation.Style = CustomTextBoxStyles.None;
            textBoxUnstructuredOrganizationIdentification.Style = CustomTextBoxStyles.None;
            textBoxUnstructuredPostalcodeMunicipality.Style = CustomTextBoxStyles.None;
            textBoxUnstructuredRecipientName.Style = CustomTextBoxStyles.None;
        }

        public void ResetPOBoxMode()
        {
            address.ResetPoBoxMode();
        }

        public void ResetStructuredMode()
        {
            address.AddressType = AddressType.Structured;
        }

        #endregion

        #region Change Control's State

        /// <summary>
        /// Validate is enabled only when there is an address and AddressFieldsIsEmpty is false.
        /// Clear All follows its own rule in UpdateClearAll, and the host is notified afterwards.
        /// </summary>
        void changeButtonsStates()
        {
            bool enable = address != null ? !address.AddressFieldsIsEmpty : false;

            buttonValidate.Enabled = enable;

            UpdateClearAll();

            if (OnChangeInputPanelButtonStates != null)
                OnChangeInputPanelButtonStates(this, new EventArgs());   
        }

        /// <summary>
        /// Clear All tests WholeAddressIsEmpty, a different property from the one Validate uses,
        /// and is also disabled while a validation runs.
        /// </summary>
        private void UpdateClearAll()
        {
            buttonClear.Enabled = address != null && !address.WholeAddressIsEmpty && !address.ValidateInProgress;
        }

        /// <summary>
        /// Hides the contact button and stretches the greeting box into its place, keeping the gap
        /// that separates First Name from Last Name. At the designer layout: Left becomes 30, and
        /// width = 180 − 30 − (405 − 393) = 138.
        /// </summary>
        public void PrepareRecipientListMode()
        {
            if (initialGreetingSize == new Size(0, 0))
            {
                initialGreetingSize = textBoxGreeting.Size;
                initialGreetingLocation = textBoxGreeting.Location;
            }
            buttonSelectContact.Visible = false;

            textBoxGreeting.Location = new Point(buttonSelectContact.Left, initialGreetingLocation.Y);
            textBoxGreeting.Size = new Size(textBoxFirstName.Left - textBoxGreeting.Left - (textBoxLastName.Left - textBoxFirstName.Right),
                                              textBoxGreeting.Height);
        }

        /// <summary>
        /// Rebuilds the visible layout from the model: the PO-box link text, the contact button and
        /// the greeting position, which fields show for the type and PO-box mode, and the message
        /// line. It returns early with no address.
        /// </summary>
        void changeControlsMode()
        {
            if( address == null)
                return;
            // This call with false and the matching call with true at the end bracket all the
            // visibility and layout changes; Refresh then repaints once.
            WinAPI.SendMessage(this.Handle, 11, false, 0);

            if (initialGreetingSize == new Size(0, 0))
            {
                initialGreetingSize = textBoxGreeting.Size;
                initialGreetingLocation = textBoxGreeting.Location;
            }
            if (!address.IsPoBox)
                linkPOBox.Text = AddinModel.Instance.GetLocalizedText("InputAddressPanel.linkPOBox.POBox");
            else
                linkPOBox.Text = AddinModel.Instance.GetLocalizedText("InputAddressPanel.linkPOBox.StreetName");

            // Without the contact button the greeting box uses the same width rule as
            // PrepareRecipientListMode. With the button, the captured designer size and location
            // come back.
            if (!address.SelectOutlookContactVisible || !Utils.IsOutlookInstalled())
            {
                buttonSelectContact.Visible = false;

                textBoxGreeting.Location = new Point(buttonSelectContact.Left, initialGreetingLocation.Y);
                textBoxGreeting.Size = new Size(textBoxFirstName.Left - textBoxGreeting.Left - (textBoxLastName.Left - textBoxFirstName.Right),
                                                  textBoxGreeting.Height);
            }
            else
            {
                buttonSelectContact.Visible = true;

                textBoxGreeting.Size = initialGreetingSize;
                textBoxGreeting.Location = initialGreetingLocation;
            }

            // In Unstructured mode one multiline box covers the whole field area: width of Company
            // (600), height from the top of First Name to the bottom of Postal Code, (157 + 24) −
            // 19 = 162, placed at Company's left and First Name's top.
            textBoxUnstructured.Visible = this.address.AddressType == AddressType.Unstructured;
            textBoxUnstructured.Size = new Size( textBoxCompanyName.Width, textBoxPostalCode.Bottom - textBoxFirstName.Top);
            textBoxUnstructured.Location = new Point(textBoxCompanyName.Left, textBoxFirstName.Top);

            linkPOBox.Visible = this.address.AddressType == AddressType.Structured
                    || this.address.AddressType == AddressType.UnstructuredOutlookContact;

            // Both labels start at the suggestions link and end 10 pixels before the progress
            // indicator. With the designer positions that is 438 − 48 − 10 = 380 wide.
            labelError.Location = new Point(linkSuggestions.Left, labelError.Top);
            labelError.Width = progressIndicator.Left - labelError.Left - 10;
            labelCongrats.Location = new Point(linkSuggestions.Left, labelCongrats.Top);
            labelCongrats.Width = progressIndicator.Left - labelCongrats.Left - 10;

            textBoxGreeting.Visible = this.address.AddressType == AddressType.Structured
                                      || AddressType == AddressType.UnstructuredOutlookContact;
            textBoxFirstName.Visible = this.address.AddressType == AddressType.Structured
                                       || AddressType == AddressType.UnstructuredOutlookContact;
            textBoxLastName.Visible = this.address.AddressType == AddressType.Structured
                                      || AddressType == AddressType.UnstructuredOutlookContact;

            // The recipient-name, organization and postal-code-municipality boxes are hidden in
            // every mode here. UnstructuredOutlookContact reuses the structured name, company,
            // postal, municipality and country boxes.
            textBoxUnstructuredRecipientName.Visible = false;

            textBoxCompanyName.Visible = this.address.AddressType == AddressType.Structured
                                         || AddressType == AddressType.UnstructuredOutlookContact;

            textBoxUnstructuredOrganizationIdentification.Visible = false;

            // Street, number and box show only for a Structured address outside PO-box mode. An
            // UnstructuredOutlookContact shows the delivery-point box in the street's row instead,
            // and the PO box shows whenever IsPoBox is set, whatever the type.
            textBoxStreetName.Visible = !address.IsPoBox && this.address.AddressType == AddressType.Structured;
            textBoxHN.Visible = !address.IsPoBox && this.address.AddressType == AddressType.Structured;
            textBoxBox.Visible = !address.IsPoBox && this.address.AddressType == AddressType.Structured;

            textBoxUnstructuredDeliveryPointLocation.Visible = !address.IsPoBox && this.address.AddressType == AddressType.UnstructuredOutlookContact;

            textBoxPoBox.Visible = address.IsPoBox;

            // Both boxes are moved onto the street box's spot, so whichever of the three is
            // visible sits in the same row.
            textBoxPoBox.Location = textBoxStreetName.Location;
            textBoxUnstructuredDeliveryPointLocation.Location = textBoxStreetName.Location;

            textBoxPostalCode.Visible = this.AddressType == AddressType.Structured
                                        || AddressType == AddressType.UnstructuredOutlookContact;
            textBoxMunicipality.Visible = this.AddressType == AddressType.Structured
                                          || AddressType == AddressType.UnstructuredOutlookContact;
            textBoxCountry.Visible = this.AddressType == AddressType.Structured
                                     || AddressType == AddressType.UnstructuredOutlookContact;

            textBoxUnstructuredPostalcodeMunicipality.Visible = false;

            // All messages start hidden, then each flag set in the model turns its own message
            // back on.
            labelError.Visible = false;
            labelCongrats.Visible = false;
            pictureErrorIco.Visible = false;

            // An Error link uses the error color, the suggestions title and the red icon; any
            // other non-None value uses the default color, the valid-alternatives text and the
            // gray icon.
            if (address.ShowAlternativesLink == AlternativesLinkType.None)
            {
                linkSuggestions.Visible = false;
                pictureErrorIco.Visible = false;
            }
            else
            {
                if (address.ShowAlternativesLink == AlternativesLinkType.Error)
                {
                    linkSuggestions.LinkColor = Styles.ErrorFontColor;
                    linkSuggestions.Text = AddinModel.Instance.GetLocalizedText("SuggestionsPanel.labelTitle");
                    pictureErrorIco.Image = DPIImages.Error;
                }
                else
                {
                    linkSuggestions.LinkColor = Styles.DefaultFontColor;
                    linkSuggestions.Text = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxStreetName.ValidAlternativeAddresses");
                    pictureErrorIco.Image = DPIImages.ErrorGray;
                }
                linkSuggestions.Visible = true;
                pictureErrorIco.Visible = true;
            }
            
            labelError.Text = string.Empty;
            labelError.Visible = false;

            // Later blocks win over earlier ones. If both errors are set, the country message
            // replaces the not-recognized text, and the congrats block, which runs last, takes
            // over the shared icon.
            if (address.ShowNotRecognizedError)
            {
                labelError.Text = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxStreetName.AddressNotRecognized");
                labelError.Visible = address.ShowNotRecognizedError;

                pictureErrorIco.Image = DPIImages.Error;
                pictureErrorIco.Visible = address.ShowNotRecognizedError;
            }

            if (address.ShowCountryNotSupportedError)
            {
                labelError.Text = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxStreetName.DeliveringCountryNotSupported");
                labelError.Visible = address.ShowCountryNotSupportedError;

                pictureErrorIco.Image = DPIImages.Error;
                pictureErrorIco.Visible = address.ShowCountryNotSupportedError;
            }

            if( address.ShowCongratsMessage )
            {
                labelCongrats.Text = AddinModel.Instance.GetLocalizedText("Wizard.ExactMatchForAddress");
                labelCongrats.Visible = address.ShowCongratsMessage;

                pictureErrorIco.Image = DPIImages.Congrats;
                pictureErrorIco.Visible = address.ShowCongratsMessage;
            }

            WinAPI.SendMessage(this.Handle, 11, true, 0);

            this.Refresh();
        }

        /// <summary>
        /// Maps a validation result part to the box that shows it. Both unstructured parts go to
        /// the single unstructured box. Unknown, Nothing and any other value give null, and
        /// DoShowWarnings skips those errors.
        /// </summary>
        private CustomTextBox getControlFromComponentRef(ResultComponentRef componentRef)
        {
            switch (componentRef)
            {
                case ResultComponentRef.Unknown:
                    return null;
                case ResultComponentRef.Nothing:
                    return null;
                case ResultComponentRef.StreetName:
                    return this.textBoxStreetName;
                case ResultComponentRef.StreetNumber:
                    return this.textBoxHN;
                case ResultComponentRef.PostalCode:
                    return this.textBoxPostalCode;
                case ResultComponentRef.MunicipalityName:
                    return this.textBoxMunicipality;
                case ResultComponentRef.BoxNumber:
                    return this.textBoxBox;
                case ResultComponentRef.UnstructuredDeliveryPointLocation:
                    return this.textBoxUnstructured;
                case ResultComponentRef.UnstructuredPostalCodeMunicipality:
                    return this.textBoxUnstructured;
            }
            return null;
        }

        /// <summary>
        /// Puts every custom text box on the panel back to the plain style; the tooltips stay as
        /// they are.
        /// </summary>
        void resetWarnings()
        {
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is CustomTextBox)
                {
                    (ctrl as CustomTextBox).Style = CustomTextBoxStyles.None;
                }
            }
        }

        /// <summary>
        /// The last street and contact menus built; each call disposes the one it replaces.
        /// </summary>
        CustomContextMenuStrip streetsMenu;
        CustomContextMenuStrip contactsMenu;

        /// <summary>
        /// Marks the street box with a warning and rebuilds the street menu, disposing the old one.
        /// The menu is as wide as the street box, or as the header text plus 24 DPI-scaled pixels
        /// if that is wider: a 363-pixel box with a 400-pixel header gives 424.
        /// </summary>
        void IAddressView.ShowStreetSuggestions(bool showPopup)
        {
            textBoxStreetName.Style = CustomTextBoxStyles.WarningWithCombo;
            textBoxStreetName.TooltipText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxStreetName.TooltipText");

            String headerItem = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxStreetName.headerItem");
            Size textSize = TextRenderer.MeasureText(headerItem, this.Font);
            int newWidth= textBoxStreetName.Width;
            int expectedWidth = textSize.Width + DPIUtils.GetSizeFromDpiInt(24);
            if (expectedWidth > newWidth)
                newWidth = expectedWidth;
            if (streetsMenu != null)
                streetsMenu.Dispose();
            streetsMenu = new CustomContextMenuStrip();
            streetsMenu.Font = this.Font;
            streetsMenu.MinimumSize = new Size(newWidth, 0);
            streetsMenu.MaximumSize = new Size(newWidth, int.MaxValue);

            streetsMenu.Items.Clear();
            // One entry per validated address, labelled with its street name. Streets that repeat
            // become separate entries.
            foreach (Address addr in address.ValidatedAddresses)
            {
                ToolStripItem tiAddr = streetsMenu.Items.Add(addr.StreetName);
                tiAddr.Font = this.Font;
                tiAddr.Paint += onToolstripItemPaint;
                tiAddr.AutoSize = false;
                tiAddr.Size = new Size(streetsMenu.Width, tiAddr.Height);
            }
            
            ToolStripLabel label = new ToolStripLabel(headerItem);
            label.Font = this.Font;
            label.Paint += onToolstripItemPaint;
            label.AutoSize = false;
            label.Size = new Size(streetsMenu.Width, label.Height);
            label.Margin = new Padding(-8, 0, 0, 0);
            // The header is inserted at index 0 after the streets are added, so it sits on top;
            // onStreetsMenuItemClicked ignores it.
            streetsMenu.Items.Insert(0, label);

            streetsMenu.ItemClicked += onStreetsMenuItemClicked;

            if (showPopup)
                streetsMenu.Show(textBoxStreetName, new Point(0, textBoxStreetName.Height));
        }

        /// <summary>
        /// Rereads the recent list from settings before each display, so the menu and the index
        /// lookup in onContactsMenuItemClicked use the same list. An empty or missing list shows
        /// nothing.
        /// </summary>
        private void showUsedContacts()
        {
            lastUsedContacts = AddinModel.Instance.Settings.SelectedOutlookContacts;

            if (lastUsedContacts == null || lastUsedContacts.Count <= 0)
                return;

            if (contactsMenu != null)
                contactsMenu.Dispose();
            contactsMenu = new CustomContextMenuStrip();
            contactsMenu.Items.Clear();
            foreach (OutlookContactWrapper contact in lastUsedContacts)
            {
                ToolStripItem contactItem = contactsMenu.Items.Add(contact.FullName);
                contactItem.Font = this.Font;
                contactItem.Paint += onToolstripItemPaint;
            }

            contactsMenu.ItemClicked += onContactsMenuItemClicked;

            contactsMenu.Show(buttonSelectContact, 0, buttonSelectContact.Height + 2);
        }

        /// <summary>
        /// A cancelled dialog (null) changes nothing. Otherwise the contact fills the fields, any
        /// stored entry with the same EntryId is removed and the contact is inserted first, so
        /// picking it again moves it to the front and adds no duplicate. The settings are then
        /// saved.
        /// </summary>
        private void selectFromOutlookContacts()
        {
            OutlookContactWrapper selectedContact = OutlookContactsDialog.GetOutlookContactWrapper();
            if (selectedContact == null)
                return;

            buttonSelectContact.DisableArrowButton = true;
            fillWithOutlookContact(selectedContact);

            OutlookContactWrapper contactToRemove = AddinModel.Instance.Settings.SelectedOutlookContacts.Find(
                    (OutlookContactWrapper contact) =>
                    {
                        return contact.EntryId == selectedContact.EntryId;
                    }
                );
            if (contactToRemove != null)
            {
                AddinModel.Instance.Settings.SelectedOutlookContacts.Remove(contactToRemove);
                contactToRemove = null;
            }
            if (contactToRemove == null)
            {
                AddinModel.Instance.Settings.SelectedOutlookContacts.Insert(0, selectedContact);
                // Only the ten most recent are kept: with Count = n after the insert, everything
                // from index min(n, 10) on is removed, so n = 11 drops the oldest, at index 10.
                AddinModel.Instance.Settings.SelectedOutlookContacts.RemoveRange(Math.Min(AddinModel.Instance.Settings.SelectedOutlookContacts.Count, 10),
                                                                                 AddinModel.Instance.Settings.SelectedOutlookContacts.Count -
                                                                                 Math.Min(AddinModel.Instance.Settings.SelectedOutlookContacts.Count, 10));
                AddinModel.Instance.SettingsSave(Utils.AssemblyVersion());
            }
        }

        /// <summary>
        /// Only assigns the contact to the model; the fields are refilled in
        /// DoAddressFieldChanged's OutlookContact case.
        /// </summary>
        private void fillWithOutlookContact(OutlookContactWrapper contact)
        {
            if (contact == null)
                return;
            Address.OutlookContact = contact;
        }

        /// <summary>
        /// Copies every model field into its box, hidden boxes included, inside a
        /// LockUserActionsTransaction. onTextBoxTextChanged returns at once while
        /// IsLockedUserActions is true.
        /// </summary>
        private void FillControls()
        {
            using (new LockUserActionsTransaction(this))
            {
                textBoxGreeting.Text = address.Greeting;
                textBoxFirstName.Text = address.FirstName;
                textBoxLastName.Text = address.LastName;
                textBoxCompanyName.Text = address.CompanyName;
                textBoxStreetName.Text = address.StreetName;
                textBoxHN.Text = address.Hn;
                textBoxBox.Text = address.Box;
                textBoxPostalCode.Text = address.PostalCode;
                textBoxMunicipality.Text = address.Municipality;

                textBoxUnstructuredRecipientName.Text = address.UnstructuredIndividualIdentification;
                textBoxUnstructuredDeliveryPointLocation.Text = address.UnstructuredDeliveryPointLocation;
                textBoxUnstructuredOrganizationIdentification.Text = address.UnstructuredOrganisationIdentification;
                textBoxUnstructuredPostalcodeMunicipality.Text = address.UnstructuredPostalCodeMunicipality;

                textBoxCountry.Text = address.CountryName;

                textBoxPoBox.Text = address.PoBox;
                textBoxUnstructured.Text = address.Unstructured;
            }
        }
        #endregion

        #region IAddressView

        /// <summary>
        /// Plain flag; onTextBoxTextChanged is the member that reads it in this file.
        /// </summary>
        public bool IsLockedUserActions
        {
            get
            {
                return _isLockedUserActions;
            }
            set
            {
                _isLockedUserActions = value;
            }
        }

        bool _isLockedUserActions = false;

        /// <summary>
        /// The current model, null until DoSetAddress or the Address setter supplies one. Most
        /// members use it without a null check.
        /// </summary>
        Address address;

        /// <summary>
        /// Order for a new address: store it; fill, focus and clear the warnings; redo the layout
        /// for its type; fill the boxes again; reset every style; recompute the buttons. With null,
        /// only the layout step, which returns early, the style reset and the button update run,
        /// which leaves both buttons disabled.
        /// </summary>
        void IAddressView.DoSetAddress(Address address)
        {
            this.address = address;
            if (address != null)
                FillAddressControls();

            changeControlsMode();
            if (address != null)
            {
                FillControls();
            }
            resetWarnings();
            changeButtonsStates();
        }

        void IAddressView.DoValidatedAddressChange(Address validatedAddress)
        {

        }

        /// <summary>
        /// While a validation runs, the Validate button doubles as Cancel, with its text and
        /// tooltip swapped and the spinner shown; when it ends they are restored. Either way Clear
        /// All is recomputed, and it is disabled during the run.
        /// </summary>
        void IAddressView.DoValidateInProgressChange(Address address)
        {
            if (!Address.ValidateInProgress)
            {
                progressIndicator.Visible = false;
                buttonValidate.Text = AddinModel.Instance.GetLocalizedText("InputAddressPanel.buttonValidate");
                Utils.SetTooltipForControl(buttonValidate, AddinModel.Instance.GetLocalizedText("Tooltips.buttonValidate"));
            }
            else
            {
                resetWarnings();
                progressIndicator.Visible = true;
                buttonValidate.Text = AddinModel.Instance.GetLocalizedText("OptionsForm.Cancel");
                Utils.SetTooltipForControl(buttonValidate, AddinModel.Instance.GetLocalizedText("Tooltips.buttonValidate.Cancel"));
            }
            UpdateClearAll();
        }

        /// <summary>
        /// Every field change marks Validate red first, then one case chooses how much of the view
        /// to refresh. Fields not listed get no further refresh.
        /// </summary>
        void IAddressView.DoAddressFieldChanged(Address address, AddressField field)
        {
            buttonValidate.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Red;

            switch (field)
            {
                case AddressField.OutlookContact:
                    FillControls();
                    changeButtonsStates();
                    changeControlsMode();
                    if (OnOutlookContactSelected != null)
                        OnOutlookContactSelected(this, EventArgs.Empty);
                    break;
                // A null result list hides the alternatives link and the country error.
                case AddressField.ValidateAddresses:
                    if (Address.ValidatedAddresses == null)
                    {
                        Address.ShowAlternativesLink
                            = AlternativesLinkType.None;
                        Address.ShowCountryNotSupportedError = false;
                    }
                    break;
                case AddressField.AddressType:
                case AddressField.Init:
                case AddressField.ShowNotRecognizedError:
                case AddressField.ShowCountryNotSupportedError:
                case AddressField.ShowAlternativesLink:
                case AddressField.ShowCongratsMessage:
                    changeControlsMode();
                    break;
                // After the layout switch, focus goes to the field now shown in the street row:
                // the PO box, the street box for Structured, or else the delivery-point box.
                case AddressField.IsPoBox:
                    changeControlsMode();
                    if (!Address.IsPoBox)
                    {
                        if (Address.AddressType == AddressType.Structured)
                            textBoxStreetName.Focus();
                        else
                            textBoxUnstructuredDeliveryPointLocation.Focus();
                    }
                    else
                        textBoxPoBox.Focus();
                    break;
                // The layout is redone before the refill so the boxes shown match the cleared
                // model.
                case AddressField.Clear:
                    changeControlsMode();
                    FillAddressControls();
                    break;
            }
        }

        /// <summary>
        /// The buttons are recomputed before the refill and again after it, so the final state
        /// reflects the text just written. Focus goes to the greeting box for both structured
        /// kinds, and to the unstructured box otherwise.
        /// </summary>
        private void FillAddressControls()
        {
            changeButtonsStates();
            if( Address.AddressType == AddressType.Structured
                || Address.AddressType == AddressType.UnstructuredOutlookContact)
                textBoxGreeting.Focus();
            else
                textBoxUnstructured.Focus();
            ClearWarnings();
            FillControls();
            changeButtonsStates();
        }

        ButtonStyles IAddressView.ButtonValidateStyle
        {
            set
            {
                buttonValidate.Style = value;
            }
            get
            {
                return buttonValidate.Style;
            }
        }

        /// <summary>
        /// Clears the red edited style set in onTextBoxTextChanged and DoAddressFieldChanged.
        /// </summary>
        void IAddressView.DoAddressValidated(Address address)
        {
            buttonValidate.Style = CustomControls.ButtonStyles.Default;
        }

        /// <summary>
        /// Only Warning and Error results with a mapped box are shown. In Unstructured mode they
        /// all land on the one box: each message is on its own line of its tooltip, and a message
        /// whose part maps to another box ends with that box's placeholder, for example "… (Street
        /// Name)". In the other modes each mapped box gets its own style and tooltip, and a later
        /// error replaces an earlier one on the same box. An empty list changes nothing.
        /// </summary>
        void IAddressView.DoShowWarnings(List<ResultError> errors, bool asErrors)
        {
            if (errors.Count == 0)
                return;

            if (AddressType == AddressType.Unstructured)
            {
                bool hasErrors = false;
                bool hasWarnings = false;

                String tooltip = string.Empty;
                
                foreach (ResultError error in errors)
                {
                    if( error.Severity == ResultSeverity.Warning 
                        || error.Severity == ResultSeverity.Error)
                    {
                        CustomTextBox ctl = getControlFromComponentRef(error.ComponentRef);
                        if( ctl != null )
                        {
                            // AnomalyInField counts as an error and any other code as a warning;
                            // in both cases only asErrors chooses the style below.
                            if (error.Code == ResultCode.AnomalyInField)
                                hasErrors = true;
                            else
                                hasWarnings = true;
                            if (ctl == textBoxUnstructured)
                                tooltip += (String.IsNullOrEmpty(tooltip) ? "" : Environment.NewLine) + error.Text();
                            else
                                tooltip += (String.IsNullOrEmpty(tooltip) ? "" : Environment.NewLine) + error.Text()
                                            + @" (" + ctl.PlaceholderText + @")";
                        }
                    }
                }

                if (hasErrors || hasWarnings)
                {
                    textBoxUnstructured.Style = asErrors ? CustomTextBoxStyles.Error : CustomTextBoxStyles.Warning;
                    textBoxUnstructured.TooltipText = tooltip;
                }
            }
            else
            {
                foreach (ResultError error in errors)
                {
                    if (error.Severity == ResultSeverity.Warning 
                        || error.Severity == ResultSeverity.Error)
                    {
                        CustomTextBox ctl = getControlFromComponentRef(error.ComponentRef);
                        if (ctl != null)
                        {
                            ctl.Style = (!asErrors)
                                            ? CustomTextBoxStyles.Warning
                                            : CustomTextBoxStyles.Error;
                            ctl.TooltipText = error.Text();
                        }
                    }
                }
            }

            // Pumps pending window messages so the new styles paint before control returns.
            Application.DoEvents();
        }

        void IAddressView.TryShowSuggestions(bool showPopup)
        {

        }

        void IAddressView.DoSelectedAddressChanged()
        {
        }

        void IAddressView.DoSetAddressMode(ValidatedAddressCaseMode mode)
        {
        }

        /// <summary>
        /// Always reads as empty, and a written value is dropped.
        /// </summary>
        string IAddressView.Text
        {
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }

        /// <summary>
        /// Reads through to the current Address, so one must be assigned.
        /// </summary>
        public AddressType AddressType
        {
            get
            {
                return address.AddressType;
            }
        }

        /// <summary>
        /// The setter only stores the reference. Unlike DoSetAddress, it neither refills nor lays
        /// out the controls.
        /// </summary>
        [Browsable(true)]
        public Address Address
        {
            set
            {
                address = value;
            }
            get
            {
                return address;
            }
        }

        private void textBoxUnstructured_Validating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Counts lines by splitting on '\n': "a\nb" gives 2 and empty text gives 1. It returns
        /// true from 8 lines up.
        /// </summary>
        private bool MaxLines()
        {
            int c = textBoxUnstructured.Text.Split('\n').Length;
            if (c > 7)
                return true;
            return false;
        }

        #endregion

    }
}

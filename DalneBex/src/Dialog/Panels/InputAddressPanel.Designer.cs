namespace DalneBex.Dialog.Panels
{
    partial class InputAddressPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.progressIndicator = new System.Windows.Forms.PictureBox();
            this.pictureErrorIco = new System.Windows.Forms.PictureBox();
            this.labelError = new System.Windows.Forms.Label();
            this.textBoxGreeting = new DalneBex.Dialog.CustomControls.CustomTextBox();
            this.textBoxUnstructuredOrganizationIdentification = new DalneBex.Dialog.CustomControls.CustomTextBox();
            this.textBoxUnstructuredPostalcodeMunicipality = new DalneBex.Dialog.CustomControls.CustomTextBox();
            this.textBoxUnstructuredDeliveryPointLocation = new DalneBex.Dialog.CustomControls.CustomTextBox();
            this.textBoxUnstructuredRecipientName = new DalneBex.Dialog.CustomControls.CustomTextBox();
            this.linkPOBox = new DalneBex.Dialog.CustomControls.CustomLinkLabel();
            this.linkSuggestions = new DalneBex.Dialog.CustomControls.CustomLinkLabel();
            this.textBoxCountry = new DalneBex.Dialog.CustomControls.CustomTextBox();
            this.buttonSelectContact = new DalneBex.Dialog.CustomControls.CustomSplitButton();
            this.textBoxUnstructured = new DalneBex.Dialog.CustomControls.CustomTextBox();
            this.textBoxPoBox = new DalneBex.Dialog.CustomControls.CustomTextBox();
            this.buttonValidate = new DalneBex.Dialog.CustomControls.CustomButton();
            this.buttonClear = new DalneBex.Dialog.CustomControls.CustomButton();
            this.textBoxPostalCode = new DalneBex.Dialog.CustomControls.CustomTextBox();
            this.textBoxBox = new DalneBex.Dialog.CustomControls.CustomTextBox();
            this.textBoxHN = new DalneBex.Dialog.CustomControls.CustomTextBox();
            this.textBoxMunicipality = new DalneBex.Dialog.CustomControls.CustomTextBox();
            this.textBoxCompanyName = new DalneBex.Dialog.CustomControls.CustomTextBox();
            this.textBoxLastName = new DalneBex.Dialog.CustomControls.CustomTextBox();
            this.textBoxStreetName = new DalneBex.Dialog.CustomControls.CustomTextBox();
            this.textBoxFirstName = new DalneBex.Dialog.CustomControls.CustomTextBox();
            this.labelCongrats = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.progressIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureErrorIco)).BeginInit();
            this.SuspendLayout();
            // 
            // progressIndicator
            // 
            this.progressIndicator.Image = global::DalneBex.Properties.Resources.progress;
            this.progressIndicator.Location = new System.Drawing.Point(438, 193);
            this.progressIndicator.Name = "progressIndicator";
            this.progressIndicator.Size = new System.Drawing.Size(24, 24);
            this.progressIndicator.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.progressIndicator.TabIndex = 30;
            this.progressIndicator.TabStop = false;
            this.progressIndicator.Visible = false;
            // 
            // pictureErrorIco
            // 
            this.pictureErrorIco.Image = global::DalneBex.Properties.Resources.error;
            this.pictureErrorIco.Location = new System.Drawing.Point(29, 228);
            this.pictureErrorIco.Name = "pictureErrorIco";
            this.pictureErrorIco.Size = new System.Drawing.Size(16, 16);
            this.pictureErrorIco.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureErrorIco.TabIndex = 34;
            this.pictureErrorIco.TabStop = false;
            this.pictureErrorIco.Visible = false;
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.BackColor = System.Drawing.Color.Transparent;
            this.labelError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(76)))), ((int)(((byte)(60)))));
            this.labelError.Location = new System.Drawing.Point(304, 227);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(131, 15);
            this.labelError.TabIndex = 36;
            this.labelError.Text = "Address not recognized";
            this.labelError.Visible = false;
            // 
            // textBoxGreeting
            // 
            this.textBoxGreeting.BackColor = System.Drawing.Color.White;
            this.textBoxGreeting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.textBoxGreeting.Location = new System.Drawing.Point(72, 19);
            this.textBoxGreeting.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxGreeting.Multiline = false;
            this.textBoxGreeting.Name = "textBoxGreeting";
            this.textBoxGreeting.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.textBoxGreeting.PasswordChar = '\0';
            this.textBoxGreeting.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.textBoxGreeting.PlaceholderText = "Greeting";
            this.textBoxGreeting.Size = new System.Drawing.Size(96, 24);
            this.textBoxGreeting.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
            this.textBoxGreeting.TabIndex = 1;
            this.textBoxGreeting.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxGreeting.TooltipText = null;
            this.textBoxGreeting.OnTextChanged += new System.EventHandler(this.onTextBoxTextChanged);
            this.textBoxGreeting.OnEnterClicked += new System.EventHandler(this.onTextBoxEnterClicked);
            // 
            // textBoxUnstructuredOrganizationIdentification
            // 
            this.textBoxUnstructuredOrganizationIdentification.BackColor = System.Drawing.Color.White;
            this.textBoxUnstructuredOrganizationIdentification.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.textBoxUnstructuredOrganizationIdentification.Location = new System.Drawing.Point(636, 55);
            this.textBoxUnstructuredOrganizationIdentification.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxUnstructuredOrganizationIdentification.Multiline = false;
            this.textBoxUnstructuredOrganizationIdentification.Name = "textBoxUnstructuredOrganizationIdentification";
            this.textBoxUnstructuredOrganizationIdentification.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.textBoxUnstructuredOrganizationIdentification.PasswordChar = '\0';
            this.textBoxUnstructuredOrganizationIdentification.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.textBoxUnstructuredOrganizationIdentification.PlaceholderText = "Organization Identification";
            this.textBoxUnstructuredOrganizationIdentification.Size = new System.Drawing.Size(600, 24);
            this.textBoxUnstructuredOrganizationIdentification.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
            this.textBoxUnstructuredOrganizationIdentification.TabIndex = 16;
            this.textBoxUnstructuredOrganizationIdentification.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxUnstructuredOrganizationIdentification.TooltipText = null;
            this.textBoxUnstructuredOrganizationIdentification.Visible = false;
            this.textBoxUnstructuredOrganizationIdentification.OnTextChanged += new System.EventHandler(this.onTextBoxTextChanged);
            this.textBoxUnstructuredOrganizationIdentification.OnEnterClicked += new System.EventHandler(this.onTextBoxEnterClicked);
            this.textBoxUnstructuredOrganizationIdentification.Leave += new System.EventHandler(this.onTextBoxFocusLeave);
            // 
            // textBoxUnstructuredPostalcodeMunicipality
            // 
            this.textBoxUnstructuredPostalcodeMunicipality.BackColor = System.Drawing.Color.White;
            this.textBoxUnstructuredPostalcodeMunicipality.Location = new System.Drawing.Point(636, 157);
            this.textBoxUnstructuredPostalcodeMunicipality.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxUnstructuredPostalcodeMunicipality.Multiline = false;
            this.textBoxUnstructuredPostalcodeMunicipality.Name = "textBoxUnstructuredPostalcodeMunicipality";
            this.textBoxUnstructuredPostalcodeMunicipality.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.textBoxUnstructuredPostalcodeMunicipality.PasswordChar = '\0';
            this.textBoxUnstructuredPostalcodeMunicipality.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.textBoxUnstructuredPostalcodeMunicipality.PlaceholderText = "Postalcode Municipality";
            this.textBoxUnstructuredPostalcodeMunicipality.Size = new System.Drawing.Size(600, 24);
            this.textBoxUnstructuredPostalcodeMunicipality.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
            this.textBoxUnstructuredPostalcodeMunicipality.TabIndex = 19;
            this.textBoxUnstructuredPostalcodeMunicipality.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxUnstructuredPostalcodeMunicipality.TooltipText = null;
            this.textBoxUnstructuredPostalcodeMunicipality.Visible = false;
            this.textBoxUnstructuredPostalcodeMunicipality.OnTextChanged += new System.EventHandler(this.onTextBoxTextChanged);
            this.textBoxUnstructuredPostalcodeMunicipality.OnEnterClicked += new System.EventHandler(this.onTextBoxEnterClicked);
            this.textBoxUnstructuredPostalcodeMunicipality.Leave += new System.EventHandler(this.onTextBoxFocusLeave);
            // 
            // textBoxUnstructuredDeliveryPointLocation
            // 
            this.textBoxUnstructuredDeliveryPointLocation.BackColor = System.Drawing.Color.White;
            this.textBoxUnstructuredDeliveryPointLocation.Location = new System.Drawing.Point(636, 121);
            this.textBoxUnstructuredDeliveryPointLocation.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxUnstructuredDeliveryPointLocation.Multiline = false;
            this.textBoxUnstructuredDeliveryPointLocation.Name = "textBoxUnstructuredDeliveryPointLocation";
            this.textBoxUnstructuredDeliveryPointLocation.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.textBoxUnstructuredDeliveryPointLocation.PasswordChar = '\0';
            this.textBoxUnstructuredDeliveryPointLocation.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.textBoxUnstructuredDeliveryPointLocation.PlaceholderText = "Point Location";
            this.textBoxUnstructuredDeliveryPointLocation.Size = new System.Drawing.Size(600, 24);
            this.textBoxUnstructuredDeliveryPointLocation.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
            this.textBoxUnstructuredDeliveryPointLocation.TabIndex = 18;
            this.textBoxUnstructuredDeliveryPointLocation.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxUnstructuredDeliveryPointLocation.TooltipText = null;
            this.textBoxUnstructuredDeliveryPointLocation.Visible = false;
            this.textBoxUnstructuredDeliveryPointLocation.OnTextChanged += new System.EventHandler(this.onTextBoxTextChanged);
            this.textBoxUnstructuredDeliveryPointLocation.OnEnterClicked += new System.EventHandler(this.onTextBoxEnterClicked);
            this.textBoxUnstructuredDeliveryPointLocation.Leave += new System.EventHandler(this.onTextBoxFocusLeave);
            // 
            // textBoxUnstructuredRecipientName
            // 
            this.textBoxUnstructuredRecipientName.BackColor = System.Drawing.Color.White;
            this.textBoxUnstructuredRecipientName.Location = new System.Drawing.Point(636, 19);
            this.textBoxUnstructuredRecipientName.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxUnstructuredRecipientName.Multiline = false;
            this.textBoxUnstructuredRecipientName.Name = "textBoxUnstructuredRecipientName";
            this.textBoxUnstructuredRecipientName.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.textBoxUnstructuredRecipientName.PasswordChar = '\0';
            this.textBoxUnstructuredRecipientName.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.textBoxUnstructuredRecipientName.PlaceholderText = "Recipient Name";
            this.textBoxUnstructuredRecipientName.Size = new System.Drawing.Size(558, 24);
            this.textBoxUnstructuredRecipientName.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
            this.textBoxUnstructuredRecipientName.TabIndex = 15;
            this.textBoxUnstructuredRecipientName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxUnstructuredRecipientName.TooltipText = null;
            this.textBoxUnstructuredRecipientName.Visible = false;
            this.textBoxUnstructuredRecipientName.OnTextChanged += new System.EventHandler(this.onTextBoxTextChanged);
            this.textBoxUnstructuredRecipientName.OnEnterClicked += new System.EventHandler(this.onTextBoxEnterClicked);
            this.textBoxUnstructuredRecipientName.Leave += new System.EventHandler(this.onTextBoxFocusLeave);
            // 
            // linkPOBox
            // 
            this.linkPOBox.AutoSize = true;
            this.linkPOBox.BackColor = System.Drawing.Color.Transparent;
            this.linkPOBox.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(115)))), ((int)(((byte)(177)))));
            this.linkPOBox.Location = new System.Drawing.Point(30, 92);
            this.linkPOBox.Name = "linkPOBox";
            this.linkPOBox.Size = new System.Drawing.Size(155, 15);
            this.linkPOBox.TabIndex = 5;
            this.linkPOBox.TabStop = true;
            this.linkPOBox.Text = "Click here to enter a PO-box";
            this.linkPOBox.Click += new System.EventHandler(this.onPOBoxLinkClicked);
            // 
            // linkSuggestions
            // 
            this.linkSuggestions.AutoSize = true;
            this.linkSuggestions.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.linkSuggestions.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(76)))), ((int)(((byte)(60)))));
            this.linkSuggestions.Location = new System.Drawing.Point(48, 226);
            this.linkSuggestions.Name = "linkSuggestions";
            this.linkSuggestions.Size = new System.Drawing.Size(250, 15);
            this.linkSuggestions.TabIndex = 17;
            this.linkSuggestions.TabStop = true;
            this.linkSuggestions.Text = "Address not found, but there are alternatives...";
            this.linkSuggestions.Visible = false;
            this.linkSuggestions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.onSuggestionsClicked);
            // 
            // textBoxCountry
            // 
            this.textBoxCountry.BackColor = System.Drawing.Color.White;
            this.textBoxCountry.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.textBoxCountry.Location = new System.Drawing.Point(30, 193);
            this.textBoxCountry.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxCountry.Multiline = false;
            this.textBoxCountry.Name = "textBoxCountry";
            this.textBoxCountry.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.textBoxCountry.PasswordChar = '\0';
            this.textBoxCountry.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.textBoxCountry.PlaceholderText = "Country";
            this.textBoxCountry.Size = new System.Drawing.Size(138, 24);
            this.textBoxCountry.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
            this.textBoxCountry.TabIndex = 12;
            this.textBoxCountry.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxCountry.TooltipText = null;
            this.textBoxCountry.OnTextChanged += new System.EventHandler(this.onTextBoxTextChanged);
            this.textBoxCountry.OnEnterClicked += new System.EventHandler(this.onTextBoxEnterClicked);
            this.textBoxCountry.Leave += new System.EventHandler(this.onTextBoxFocusLeave);
            // 
            // buttonSelectContact
            // 
            this.buttonSelectContact.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.buttonSelectContact.DisableArrowButton = true;
            this.buttonSelectContact.Location = new System.Drawing.Point(30, 21);
            this.buttonSelectContact.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSelectContact.Name = "buttonSelectContact";
            this.buttonSelectContact.Size = new System.Drawing.Size(36, 20);
            this.buttonSelectContact.TabIndex = 0;
            this.buttonSelectContact.OnButtonClicked += new System.EventHandler(this.onButtonSelectContactClicked);
            this.buttonSelectContact.OnArrowClicked += new System.EventHandler(this.onButtonArrowClicked);
            // 
            // textBoxUnstructured
            // 
            this.textBoxUnstructured.BackColor = System.Drawing.Color.White;
            this.textBoxUnstructured.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBoxUnstructured.Location = new System.Drawing.Point(405, 88);
            this.textBoxUnstructured.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxUnstructured.Multiline = true;
            this.textBoxUnstructured.Name = "textBoxUnstructured";
            this.textBoxUnstructured.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.textBoxUnstructured.PasswordChar = '\0';
            this.textBoxUnstructured.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.textBoxUnstructured.PlaceholderText = "";
            this.textBoxUnstructured.Size = new System.Drawing.Size(225, 24);
            this.textBoxUnstructured.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
            this.textBoxUnstructured.TabIndex = 17;
            this.textBoxUnstructured.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxUnstructured.TooltipText = null;
            this.textBoxUnstructured.OnTextChanged += new System.EventHandler(this.onTextBoxTextChanged);
            this.textBoxUnstructured.OnEnterClicked += new System.EventHandler(this.onTextBoxEnterClicked);
            this.textBoxUnstructured.Leave += new System.EventHandler(this.onTextBoxFocusLeave);
            // 
            // textBoxPoBox
            // 
            this.textBoxPoBox.BackColor = System.Drawing.Color.White;
            this.textBoxPoBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.textBoxPoBox.Location = new System.Drawing.Point(255, 88);
            this.textBoxPoBox.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxPoBox.Multiline = false;
            this.textBoxPoBox.Name = "textBoxPoBox";
            this.textBoxPoBox.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.textBoxPoBox.PasswordChar = '\0';
            this.textBoxPoBox.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.textBoxPoBox.PlaceholderText = "PO Box N";
            this.textBoxPoBox.Size = new System.Drawing.Size(138, 24);
            this.textBoxPoBox.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
            this.textBoxPoBox.TabIndex = 6;
            this.textBoxPoBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxPoBox.TooltipText = null;
            this.textBoxPoBox.OnTextChanged += new System.EventHandler(this.onTextBoxTextChanged);
            this.textBoxPoBox.OnEnterClicked += new System.EventHandler(this.onTextBoxEnterClicked);
            this.textBoxPoBox.Leave += new System.EventHandler(this.onTextBoxFocusLeave);
            // 
            // buttonValidate
            // 
            this.buttonValidate.Bordered = false;
            this.buttonValidate.HighlitedImage = null;
            this.buttonValidate.Image = null;
            this.buttonValidate.Location = new System.Drawing.Point(468, 193);
            this.buttonValidate.Name = "buttonValidate";
            this.buttonValidate.ResizeForDPI = true;
            this.buttonValidate.Selected = false;
            this.buttonValidate.Size = new System.Drawing.Size(78, 24);
            this.buttonValidate.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Red;
            this.buttonValidate.TabIndex = 13;
            this.buttonValidate.Text = "Validate";
            this.buttonValidate.UseVisualStyleBackColor = true;
            this.buttonValidate.Click += new System.EventHandler(this.onValidateClicked);
            // 
            // buttonClear
            // 
            this.buttonClear.Bordered = false;
            this.buttonClear.HighlitedImage = null;
            this.buttonClear.Image = null;
            this.buttonClear.Location = new System.Drawing.Point(552, 193);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.ResizeForDPI = true;
            this.buttonClear.Selected = false;
            this.buttonClear.Size = new System.Drawing.Size(78, 24);
            this.buttonClear.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.buttonClear.TabIndex = 14;
            this.buttonClear.Text = "Clear All";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.onClearClicked);
            // 
            // textBoxPostalCode
            // 
            this.textBoxPostalCode.BackColor = System.Drawing.Color.White;
            this.textBoxPostalCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.textBoxPostalCode.Location = new System.Drawing.Point(30, 157);
            this.textBoxPostalCode.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxPostalCode.Multiline = false;
            this.textBoxPostalCode.Name = "textBoxPostalCode";
            this.textBoxPostalCode.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.textBoxPostalCode.PasswordChar = '\0';
            this.textBoxPostalCode.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.textBoxPostalCode.PlaceholderText = "Postal Code";
            this.textBoxPostalCode.Size = new System.Drawing.Size(138, 24);
            this.textBoxPostalCode.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
            this.textBoxPostalCode.TabIndex = 10;
            this.textBoxPostalCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxPostalCode.TooltipText = null;
            this.textBoxPostalCode.OnTextChanged += new System.EventHandler(this.onTextBoxTextChanged);
            this.textBoxPostalCode.OnEnterClicked += new System.EventHandler(this.onTextBoxEnterClicked);
            this.textBoxPostalCode.Leave += new System.EventHandler(this.onTextBoxFocusLeave);
            // 
            // textBoxBox
            // 
            this.textBoxBox.BackColor = System.Drawing.Color.White;
            this.textBoxBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.textBoxBox.Location = new System.Drawing.Point(524, 121);
            this.textBoxBox.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxBox.Multiline = false;
            this.textBoxBox.Name = "textBoxBox";
            this.textBoxBox.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.textBoxBox.PasswordChar = '\0';
            this.textBoxBox.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.textBoxBox.PlaceholderText = "Box";
            this.textBoxBox.Size = new System.Drawing.Size(106, 24);
            this.textBoxBox.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
            this.textBoxBox.TabIndex = 9;
            this.textBoxBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxBox.TooltipText = null;
            this.textBoxBox.OnTextChanged += new System.EventHandler(this.onTextBoxTextChanged);
            this.textBoxBox.OnEnterClicked += new System.EventHandler(this.onTextBoxEnterClicked);
            this.textBoxBox.Leave += new System.EventHandler(this.onTextBoxFocusLeave);
            // 
            // textBoxHN
            // 
            this.textBoxHN.BackColor = System.Drawing.Color.White;
            this.textBoxHN.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.textBoxHN.Location = new System.Drawing.Point(405, 121);
            this.textBoxHN.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxHN.Multiline = false;
            this.textBoxHN.Name = "textBoxHN";
            this.textBoxHN.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.textBoxHN.PasswordChar = '\0';
            this.textBoxHN.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.textBoxHN.PlaceholderText = "Number";
            this.textBoxHN.Size = new System.Drawing.Size(106, 24);
            this.textBoxHN.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
            this.textBoxHN.TabIndex = 8;
            this.textBoxHN.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxHN.TooltipText = null;
            this.textBoxHN.OnTextChanged += new System.EventHandler(this.onTextBoxTextChanged);
            this.textBoxHN.OnEnterClicked += new System.EventHandler(this.onTextBoxEnterClicked);
            this.textBoxHN.Leave += new System.EventHandler(this.onTextBoxFocusLeave);
            // 
            // textBoxMunicipality
            // 
            this.textBoxMunicipality.BackColor = System.Drawing.Color.White;
            this.textBoxMunicipality.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.textBoxMunicipality.Location = new System.Drawing.Point(180, 157);
            this.textBoxMunicipality.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxMunicipality.Multiline = false;
            this.textBoxMunicipality.Name = "textBoxMunicipality";
            this.textBoxMunicipality.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.textBoxMunicipality.PasswordChar = '\0';
            this.textBoxMunicipality.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.textBoxMunicipality.PlaceholderText = "Municipality";
            this.textBoxMunicipality.Size = new System.Drawing.Size(450, 24);
            this.textBoxMunicipality.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
            this.textBoxMunicipality.TabIndex = 11;
            this.textBoxMunicipality.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxMunicipality.TooltipText = null;
            this.textBoxMunicipality.OnTextChanged += new System.EventHandler(this.onTextBoxTextChanged);
            this.textBoxMunicipality.OnEnterClicked += new System.EventHandler(this.onTextBoxEnterClicked);
            this.textBoxMunicipality.Leave += new System.EventHandler(this.onTextBoxFocusLeave);
            // 
            // textBoxCompanyName
            // 
            this.textBoxCompanyName.BackColor = System.Drawing.Color.White;
            this.textBoxCompanyName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.textBoxCompanyName.Location = new System.Drawing.Point(30, 55);
            this.textBoxCompanyName.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxCompanyName.Multiline = false;
            this.textBoxCompanyName.Name = "textBoxCompanyName";
            this.textBoxCompanyName.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.textBoxCompanyName.PasswordChar = '\0';
            this.textBoxCompanyName.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.textBoxCompanyName.PlaceholderText = "Company Name";
            this.textBoxCompanyName.Size = new System.Drawing.Size(600, 24);
            this.textBoxCompanyName.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
            this.textBoxCompanyName.TabIndex = 4;
            this.textBoxCompanyName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxCompanyName.TooltipText = null;
            this.textBoxCompanyName.OnTextChanged += new System.EventHandler(this.onTextBoxTextChanged);
            this.textBoxCompanyName.OnEnterClicked += new System.EventHandler(this.onTextBoxEnterClicked);
            this.textBoxCompanyName.Leave += new System.EventHandler(this.onTextBoxFocusLeave);
            // 
            // textBoxLastName
            // 
            this.textBoxLastName.BackColor = System.Drawing.Color.White;
            this.textBoxLastName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.textBoxLastName.Location = new System.Drawing.Point(405, 19);
            this.textBoxLastName.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxLastName.Multiline = false;
            this.textBoxLastName.Name = "textBoxLastName";
            this.textBoxLastName.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.textBoxLastName.PasswordChar = '\0';
            this.textBoxLastName.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.textBoxLastName.PlaceholderText = "Last Name";
            this.textBoxLastName.Size = new System.Drawing.Size(225, 24);
            this.textBoxLastName.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
            this.textBoxLastName.TabIndex = 3;
            this.textBoxLastName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxLastName.TooltipText = null;
            this.textBoxLastName.OnTextChanged += new System.EventHandler(this.onTextBoxTextChanged);
            this.textBoxLastName.OnEnterClicked += new System.EventHandler(this.onTextBoxEnterClicked);
            this.textBoxLastName.Leave += new System.EventHandler(this.onTextBoxFocusLeave);
            // 
            // textBoxStreetName
            // 
            this.textBoxStreetName.BackColor = System.Drawing.Color.White;
            this.textBoxStreetName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.textBoxStreetName.Location = new System.Drawing.Point(30, 121);
            this.textBoxStreetName.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxStreetName.Multiline = false;
            this.textBoxStreetName.Name = "textBoxStreetName";
            this.textBoxStreetName.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.textBoxStreetName.PasswordChar = '\0';
            this.textBoxStreetName.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.textBoxStreetName.PlaceholderText = "Street Name";
            this.textBoxStreetName.Size = new System.Drawing.Size(363, 24);
            this.textBoxStreetName.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
            this.textBoxStreetName.TabIndex = 7;
            this.textBoxStreetName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxStreetName.TooltipText = null;
            this.textBoxStreetName.OnTextChanged += new System.EventHandler(this.onTextBoxTextChanged);
            this.textBoxStreetName.OnEnterClicked += new System.EventHandler(this.onTextBoxEnterClicked);
            this.textBoxStreetName.Leave += new System.EventHandler(this.onTextBoxFocusLeave);
            // 
            // textBoxFirstName
            // 
            this.textBoxFirstName.BackColor = System.Drawing.Color.White;
            this.textBoxFirstName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.textBoxFirstName.Location = new System.Drawing.Point(180, 19);
            this.textBoxFirstName.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxFirstName.Multiline = false;
            this.textBoxFirstName.Name = "textBoxFirstName";
            this.textBoxFirstName.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.textBoxFirstName.PasswordChar = '\0';
            this.textBoxFirstName.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.textBoxFirstName.PlaceholderText = "First Name";
            this.textBoxFirstName.Size = new System.Drawing.Size(213, 24);
            this.textBoxFirstName.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
            this.textBoxFirstName.TabIndex = 2;
            this.textBoxFirstName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxFirstName.TooltipText = null;
            this.textBoxFirstName.OnTextChanged += new System.EventHandler(this.onTextBoxTextChanged);
            this.textBoxFirstName.OnEnterClicked += new System.EventHandler(this.onTextBoxEnterClicked);
            this.textBoxFirstName.Leave += new System.EventHandler(this.onTextBoxFocusLeave);
            // 
            // labelCongrats
            // 
            this.labelCongrats.AutoSize = true;
            this.labelCongrats.BackColor = System.Drawing.Color.Transparent;
            this.labelCongrats.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(147)))), ((int)(((byte)(4)))));
            this.labelCongrats.Location = new System.Drawing.Point(435, 227);
            this.labelCongrats.Name = "labelCongrats";
            this.labelCongrats.Size = new System.Drawing.Size(363, 15);
            this.labelCongrats.TabIndex = 37;
            this.labelCongrats.Text = "Congratulations! There is an exact match for the submitted address.";
            this.labelCongrats.Visible = false;
            // 
            // InputAddressPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.labelCongrats);
            this.Controls.Add(this.textBoxGreeting);
            this.Controls.Add(this.textBoxUnstructuredOrganizationIdentification);
            this.Controls.Add(this.textBoxUnstructuredPostalcodeMunicipality);
            this.Controls.Add(this.textBoxUnstructuredDeliveryPointLocation);
            this.Controls.Add(this.textBoxUnstructuredRecipientName);
            this.Controls.Add(this.linkPOBox);
            this.Controls.Add(this.linkSuggestions);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.pictureErrorIco);
            this.Controls.Add(this.textBoxCountry);
            this.Controls.Add(this.buttonSelectContact);
            this.Controls.Add(this.textBoxUnstructured);
            this.Controls.Add(this.progressIndicator);
            this.Controls.Add(this.textBoxPoBox);
            this.Controls.Add(this.buttonValidate);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.textBoxPostalCode);
            this.Controls.Add(this.textBoxBox);
            this.Controls.Add(this.textBoxHN);
            this.Controls.Add(this.textBoxMunicipality);
            this.Controls.Add(this.textBoxCompanyName);
            this.Controls.Add(this.textBoxLastName);
            this.Controls.Add(this.textBoxStreetName);
            this.Controls.Add(this.textBoxFirstName);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.Name = "InputAddressPanel";
            this.Size = new System.Drawing.Size(660, 254);
            ((System.ComponentModel.ISupportInitialize)(this.progressIndicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureErrorIco)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DalneBex.Dialog.CustomControls.CustomButton buttonClear;
        private DalneBex.Dialog.CustomControls.CustomSplitButton buttonSelectContact;
        private System.Windows.Forms.PictureBox pictureErrorIco;
        private System.Windows.Forms.Label labelError;
        private DalneBex.Dialog.CustomControls.CustomLinkLabel linkSuggestions;
        private DalneBex.Dialog.CustomControls.CustomLinkLabel linkPOBox;
        public DalneBex.Dialog.CustomControls.CustomTextBox textBoxPostalCode;
        public DalneBex.Dialog.CustomControls.CustomTextBox textBoxBox;
        public DalneBex.Dialog.CustomControls.CustomTextBox textBoxHN;
        public DalneBex.Dialog.CustomControls.CustomTextBox textBoxMunicipality;
        public DalneBex.Dialog.CustomControls.CustomTextBox textBoxCompanyName;
        public DalneBex.Dialog.CustomControls.CustomTextBox textBoxLastName;
        public DalneBex.Dialog.CustomControls.CustomTextBox textBoxStreetName;
        public DalneBex.Dialog.CustomControls.CustomTextBox textBoxFirstName;
        public DalneBex.Dialog.CustomControls.CustomTextBox textBoxPoBox;
        public DalneBex.Dialog.CustomControls.CustomTextBox textBoxUnstructured;
        public DalneBex.Dialog.CustomControls.CustomTextBox textBoxCountry;
        public DalneBex.Dialog.CustomControls.CustomTextBox textBoxUnstructuredRecipientName;
        public DalneBex.Dialog.CustomControls.CustomTextBox textBoxUnstructuredDeliveryPointLocation;
        public DalneBex.Dialog.CustomControls.CustomTextBox textBoxUnstructuredPostalcodeMunicipality;
        public DalneBex.Dialog.CustomControls.CustomTextBox textBoxUnstructuredOrganizationIdentification;
        public System.Windows.Forms.PictureBox progressIndicator;
        public DalneBex.Dialog.CustomControls.CustomTextBox textBoxGreeting;
        public DalneBex.Dialog.CustomControls.CustomButton buttonValidate;
        private System.Windows.Forms.Label labelCongrats;
    }
}

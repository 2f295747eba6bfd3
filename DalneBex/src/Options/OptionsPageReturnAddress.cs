/*
 * Shows and edits the return address kept in AddinModel.Instance.Settings, and the handlers read
 * and write that stored address directly. The constructor builds the controls and localizes them.
 * FillControls then loads the skip flag, the case mode and the address fields into those controls.
 * Text edits, the case buttons and the PO-box link each change the stored address, recase it with
 * the current mode and rebuild the read-only preview from it. changeControlsMode keeps the street
 * fields and the PO-box field in opposite visibility, following the address's IsPoBox flag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DalneBex.Dialog.CustomControls;
using DalneBex.Settings;
using System.Drawing;

namespace DalneBex.Options
{
  /// <summary>
  /// Options page where the sender's return address is entered field by field, with a case mode and
  /// a live preview. Every change is written straight into the add-in settings.
  /// </summary>
  public class OptionsPageReturnAddress : OptionsPage
  {
    #region Variables
    private IContainer components;
    private CustomStrokeLine customStrokeLineTop;
    public Label labelTitle;
    private CustomCheckBox chbOptionSkipReturnAddress;
    private CustomGroupBox groupBoxEnteredAddress;
    /// <summary>
    /// Read-only preview; its designer sample text is always replaced, because CurrentLngIdChanged
    /// sets the preview during construction.
    /// </summary>
    private RichTextBox tbReturnAddress;
    /// <summary>
    /// All eleven address boxes share onTextBoxesTextChanged, which matches the sender against
    /// these fields to pick the address property to write.
    /// </summary>
    public CustomTextBox textBoxCountry;
    public CustomTextBox textBoxPostalCode;
    public CustomTextBox textBoxBox;
    public CustomTextBox textBoxHN;
    public CustomTextBox textBoxMunicipality;
    public CustomTextBox textBoxCompanyName;
    public CustomTextBox textBoxLastName;
    public CustomTextBox textBoxStreetName;
    public CustomTextBox textBoxFirstName;
    public CustomTextBox textBoxGreeting;
    private CustomLinkLabel linkPOBox;
    public CustomTextBox textBoxPoBox;
    /// <summary>
    /// The designer marks the uppercase button as selected. FillControls aligns the buttons with
    /// the stored mode.
    /// </summary>
    private ValidatedAddressCaseMode _validatedAddressCaseMode = ValidatedAddressCaseMode.Capitalze;
    /// <summary>
    /// The three case buttons share onChangeCaseButtonClicked, which tells them apart by sender.
    /// </summary>
    private CustomButton buttonTextLowercase;
    private CustomButton buttonTextCapitalize;
    private CustomButton buttonTextUppercase;
    private Label lReturnAddress;
    #endregion

    #region Constructor
    public OptionsPageReturnAddress()
    {
      // InitializeComponent must come first, because CurrentLngIdChanged writes to the controls it
      // creates and would otherwise hit null fields.
      InitializeComponent();
      CurrentLngIdChanged();
    }
    #endregion

    #region Privates
    protected override void Dispose(bool disposing)
    {
      // The components container is released only when disposing is true, but the base class is
      // disposed in both cases.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. The PO-box field starts hidden, and changeControlsMode sets which address
    /// fields are shown.
    /// </summary>
    private void InitializeComponent()
    {
      this.customStrokeLineTop = new DalneBex.Dialog.CustomControls.CustomStrokeLine();
      this.labelTitle = new System.Windows.Forms.Label();
      this.chbOptionSkipReturnAddress = new DalneBex.Dialog.CustomControls.CustomCheckBox();
      this.groupBoxEnteredAddress = new DalneBex.Dialog.CustomControls.CustomGroupBox();
      this.tbReturnAddress = new System.Windows.Forms.RichTextBox();
      this.textBoxCountry = new DalneBex.Dialog.CustomControls.CustomTextBox();
      this.textBoxPostalCode = new DalneBex.Dialog.CustomControls.CustomTextBox();
      this.textBoxBox = new DalneBex.Dialog.CustomControls.CustomTextBox();
      this.textBoxHN = new DalneBex.Dialog.CustomControls.CustomTextBox();
      this.textBoxMunicipality = new DalneBex.Dialog.CustomControls.CustomTextBox();
      this.textBoxCompanyName = new DalneBex.Dialog.CustomControls.CustomTextBox();
      this.textBoxLastName = new DalneBex.Dialog.CustomControls.CustomTextBox();
      this.textBoxStreetName = new DalneBex.Dialog.CustomControls.CustomTextBox();
      this.textBoxFirstName = new DalneBex.Dialog.CustomControls.CustomTextBox();
      this.textBoxGreeting = new DalneBex.Dialog.CustomControls.CustomTextBox();
      this.linkPOBox = new DalneBex.Dialog.CustomControls.CustomLinkLabel();
      this.textBoxPoBox = new DalneBex.Dialog.CustomControls.CustomTextBox();
      this.buttonTextLowercase = new DalneBex.Dialog.CustomControls.CustomButton();
      this.buttonTextCapitalize = new DalneBex.Dialog.CustomControls.CustomButton();
      this.buttonTextUppercase = new DalneBex.Dialog.CustomControls.CustomButton();
      this.lReturnAddress = new System.Windows.Forms.Label();
      this.groupBoxEnteredAddress.SuspendLayout();
      this.SuspendLayout();
      // 
      // customStrokeLineTop
      // 
      this.customStrokeLineTop.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
      this.customStrokeLineTop.Location = new System.Drawing.Point(12, 46);
      this.customStrokeLineTop.Name = "customStrokeLineTop";
      this.customStrokeLineTop.Size = new System.Drawing.Size(476, 1);
      this.customStrokeLineTop.Style = DalneBex.Dialog.CustomControls.CustomStrokeLineStyles.Stroke;
      this.customStrokeLineTop.TabIndex = 1;
      // 
      // labelTitle
      // 
      this.labelTitle.AutoSize = true;
      this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
      this.labelTitle.Location = new System.Drawing.Point(27, 12);
      this.labelTitle.Margin = new System.Windows.Forms.Padding(0);
      this.labelTitle.Name = "labelTitle";
      this.labelTitle.Size = new System.Drawing.Size(117, 21);
      this.labelTitle.TabIndex = 0;
      this.labelTitle.Text = "Return Address";
      // 
      // chbOptionSkipReturnAddress
      // 
      this.chbOptionSkipReturnAddress.AutoSize = true;
      this.chbOptionSkipReturnAddress.Location = new System.Drawing.Point(29, 416);
      this.chbOptionSkipReturnAddress.Name = "chbOptionSkipReturnAddress";
      this.chbOptionSkipReturnAddress.Size = new System.Drawing.Size(131, 19);
      this.chbOptionSkipReturnAddress.TabIndex = 18;
      this.chbOptionSkipReturnAddress.Text = "Skip Return Address";
      this.chbOptionSkipReturnAddress.UseVisualStyleBackColor = true;
      this.chbOptionSkipReturnAddress.CheckedChanged += new System.EventHandler(this.onSkipReturnAddressCheckedChanged);
      // 
      // groupBoxEnteredAddress
      // 
      this.groupBoxEnteredAddress.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(156)))), ((int)(((byte)(161)))));
      this.groupBoxEnteredAddress.Controls.Add(this.tbReturnAddress);
      this.groupBoxEnteredAddress.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.groupBoxEnteredAddress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
      this.groupBoxEnteredAddress.Location = new System.Drawing.Point(29, 292);
      this.groupBoxEnteredAddress.Name = "groupBoxEnteredAddress";
      this.groupBoxEnteredAddress.ReadOnly = false;
      this.groupBoxEnteredAddress.Size = new System.Drawing.Size(412, 111);
      this.groupBoxEnteredAddress.TabIndex = 20;
      this.groupBoxEnteredAddress.TabStop = false;
      // 
      // tbReturnAddress
      // 
      this.tbReturnAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.tbReturnAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.tbReturnAddress.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.tbReturnAddress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
      this.tbReturnAddress.Location = new System.Drawing.Point(14, 15);
      this.tbReturnAddress.Name = "tbReturnAddress";
      this.tbReturnAddress.ReadOnly = true;
      this.tbReturnAddress.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
      this.tbReturnAddress.Size = new System.Drawing.Size(380, 88);
      this.tbReturnAddress.TabIndex = 0;
      this.tbReturnAddress.Text = "John Doe\nExample Company\nSample Street 1\n1000 Sampletown";
      // 
      // textBoxCountry
      // 
      this.textBoxCountry.BackColor = System.Drawing.Color.White;
      this.textBoxCountry.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
      this.textBoxCountry.Location = new System.Drawing.Point(29, 241);
      this.textBoxCountry.Margin = new System.Windows.Forms.Padding(6);
      this.textBoxCountry.Multiline = false;
      this.textBoxCountry.Name = "textBoxCountry";
      this.textBoxCountry.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.textBoxCountry.PasswordChar = '\0';
      this.textBoxCountry.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
      this.textBoxCountry.PlaceholderText = "Country";
      this.textBoxCountry.Size = new System.Drawing.Size(126, 24);
      this.textBoxCountry.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
      this.textBoxCountry.TabIndex = 13;
      this.textBoxCountry.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.textBoxCountry.TooltipText = null;
      this.textBoxCountry.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
      // 
      // textBoxPostalCode
      // 
      this.textBoxPostalCode.BackColor = System.Drawing.Color.White;
      this.textBoxPostalCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
      this.textBoxPostalCode.Location = new System.Drawing.Point(29, 205);
      this.textBoxPostalCode.Margin = new System.Windows.Forms.Padding(6);
      this.textBoxPostalCode.Multiline = false;
      this.textBoxPostalCode.Name = "textBoxPostalCode";
      this.textBoxPostalCode.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.textBoxPostalCode.PasswordChar = '\0';
      this.textBoxPostalCode.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
      this.textBoxPostalCode.PlaceholderText = "Postal Code";
      this.textBoxPostalCode.Size = new System.Drawing.Size(126, 24);
      this.textBoxPostalCode.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
      this.textBoxPostalCode.TabIndex = 11;
      this.textBoxPostalCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.textBoxPostalCode.TooltipText = null;
      this.textBoxPostalCode.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
      // 
      // textBoxBox
      // 
      this.textBoxBox.BackColor = System.Drawing.Color.White;
      this.textBoxBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
      this.textBoxBox.Location = new System.Drawing.Point(362, 169);
      this.textBoxBox.Margin = new System.Windows.Forms.Padding(6);
      this.textBoxBox.Multiline = false;
      this.textBoxBox.Name = "textBoxBox";
      this.textBoxBox.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.textBoxBox.PasswordChar = '\0';
      this.textBoxBox.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
      this.textBoxBox.PlaceholderText = "Box";
      this.textBoxBox.Size = new System.Drawing.Size(107, 24);
      this.textBoxBox.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
      this.textBoxBox.TabIndex = 10;
      this.textBoxBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.textBoxBox.TooltipText = null;
      this.textBoxBox.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
      // 
      // textBoxHN
      // 
      this.textBoxHN.BackColor = System.Drawing.Color.White;
      this.textBoxHN.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
      this.textBoxHN.Location = new System.Drawing.Point(244, 169);
      this.textBoxHN.Margin = new System.Windows.Forms.Padding(6);
      this.textBoxHN.Multiline = false;
      this.textBoxHN.Name = "textBoxHN";
      this.textBoxHN.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.textBoxHN.PasswordChar = '\0';
      this.textBoxHN.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
      this.textBoxHN.PlaceholderText = "Number";
      this.textBoxHN.Size = new System.Drawing.Size(106, 24);
      this.textBoxHN.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
      this.textBoxHN.TabIndex = 9;
      this.textBoxHN.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.textBoxHN.TooltipText = null;
      this.textBoxHN.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
      // 
      // textBoxMunicipality
      // 
      this.textBoxMunicipality.BackColor = System.Drawing.Color.White;
      this.textBoxMunicipality.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
      this.textBoxMunicipality.Location = new System.Drawing.Point(167, 205);
      this.textBoxMunicipality.Margin = new System.Windows.Forms.Padding(6);
      this.textBoxMunicipality.Multiline = false;
      this.textBoxMunicipality.Name = "textBoxMunicipality";
      this.textBoxMunicipality.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.textBoxMunicipality.PasswordChar = '\0';
      this.textBoxMunicipality.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
      this.textBoxMunicipality.PlaceholderText = "Municipality";
      this.textBoxMunicipality.Size = new System.Drawing.Size(302, 24);
      this.textBoxMunicipality.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
      this.textBoxMunicipality.TabIndex = 12;
      this.textBoxMunicipality.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.textBoxMunicipality.TooltipText = null;
      this.textBoxMunicipality.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
      // 
      // textBoxCompanyName
      // 
      this.textBoxCompanyName.BackColor = System.Drawing.Color.White;
      this.textBoxCompanyName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
      this.textBoxCompanyName.Location = new System.Drawing.Point(29, 103);
      this.textBoxCompanyName.Margin = new System.Windows.Forms.Padding(6);
      this.textBoxCompanyName.Multiline = false;
      this.textBoxCompanyName.Name = "textBoxCompanyName";
      this.textBoxCompanyName.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.textBoxCompanyName.PasswordChar = '\0';
      this.textBoxCompanyName.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
      this.textBoxCompanyName.PlaceholderText = "Company Name";
      this.textBoxCompanyName.Size = new System.Drawing.Size(440, 24);
      this.textBoxCompanyName.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
      this.textBoxCompanyName.TabIndex = 5;
      this.textBoxCompanyName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.textBoxCompanyName.TooltipText = null;
      this.textBoxCompanyName.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
      // 
      // textBoxLastName
      // 
      this.textBoxLastName.BackColor = System.Drawing.Color.White;
      this.textBoxLastName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
      this.textBoxLastName.Location = new System.Drawing.Point(303, 67);
      this.textBoxLastName.Margin = new System.Windows.Forms.Padding(6);
      this.textBoxLastName.Multiline = false;
      this.textBoxLastName.Name = "textBoxLastName";
      this.textBoxLastName.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.textBoxLastName.PasswordChar = '\0';
      this.textBoxLastName.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
      this.textBoxLastName.PlaceholderText = "Last Name";
      this.textBoxLastName.Size = new System.Drawing.Size(166, 24);
      this.textBoxLastName.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
      this.textBoxLastName.TabIndex = 4;
      this.textBoxLastName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.textBoxLastName.TooltipText = null;
      this.textBoxLastName.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
      // 
      // textBoxStreetName
      // 
      this.textBoxStreetName.BackColor = System.Drawing.Color.White;
      this.textBoxStreetName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
      this.textBoxStreetName.Location = new System.Drawing.Point(29, 169);
      this.textBoxStreetName.Margin = new System.Windows.Forms.Padding(6);
      this.textBoxStreetName.Multiline = false;
      this.textBoxStreetName.Name = "textBoxStreetName";
      this.textBoxStreetName.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.textBoxStreetName.PasswordChar = '\0';
      this.textBoxStreetName.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
      this.textBoxStreetName.PlaceholderText = "Street Name";
      this.textBoxStreetName.Size = new System.Drawing.Size(203, 24);
      this.textBoxStreetName.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
      this.textBoxStreetName.TabIndex = 8;
      this.textBoxStreetName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.textBoxStreetName.TooltipText = null;
      this.textBoxStreetName.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
      // 
      // textBoxFirstName
      // 
      this.textBoxFirstName.BackColor = System.Drawing.Color.White;
      this.textBoxFirstName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
      this.textBoxFirstName.Location = new System.Drawing.Point(137, 67);
      this.textBoxFirstName.Margin = new System.Windows.Forms.Padding(6);
      this.textBoxFirstName.Multiline = false;
      this.textBoxFirstName.Name = "textBoxFirstName";
      this.textBoxFirstName.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.textBoxFirstName.PasswordChar = '\0';
      this.textBoxFirstName.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
      this.textBoxFirstName.PlaceholderText = "First Name";
      this.textBoxFirstName.Size = new System.Drawing.Size(154, 24);
      this.textBoxFirstName.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
      this.textBoxFirstName.TabIndex = 3;
      this.textBoxFirstName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.textBoxFirstName.TooltipText = null;
      this.textBoxFirstName.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
      // 
      // textBoxGreeting
      // 
      this.textBoxGreeting.BackColor = System.Drawing.Color.White;
      this.textBoxGreeting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
      this.textBoxGreeting.Location = new System.Drawing.Point(29, 67);
      this.textBoxGreeting.Margin = new System.Windows.Forms.Padding(6);
      this.textBoxGreeting.Multiline = false;
      this.textBoxGreeting.Name = "textBoxGreeting";
      this.textBoxGreeting.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.textBoxGreeting.PasswordChar = '\0';
      this.textBoxGreeting.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
      this.textBoxGreeting.PlaceholderText = "Greeting";
      this.textBoxGreeting.Size = new System.Drawing.Size(96, 24);
      this.textBoxGreeting.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
      this.textBoxGreeting.TabIndex = 2;
      this.textBoxGreeting.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.textBoxGreeting.TooltipText = null;
      this.textBoxGreeting.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
      // 
      // linkPOBox
      // 
      this.linkPOBox.AutoSize = true;
      this.linkPOBox.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(115)))), ((int)(((byte)(177)))));
      this.linkPOBox.Location = new System.Drawing.Point(28, 141);
      this.linkPOBox.Name = "linkPOBox";
      this.linkPOBox.Size = new System.Drawing.Size(155, 15);
      this.linkPOBox.TabIndex = 6;
      this.linkPOBox.TabStop = true;
      this.linkPOBox.Text = "Click here to enter a PO-box";
      this.linkPOBox.Click += new System.EventHandler(this.onPOBoxLinkClicked);
      // 
      // textBoxPoBox
      // 
      this.textBoxPoBox.BackColor = System.Drawing.Color.White;
      this.textBoxPoBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
      this.textBoxPoBox.Location = new System.Drawing.Point(343, 136);
      this.textBoxPoBox.Margin = new System.Windows.Forms.Padding(6);
      this.textBoxPoBox.Multiline = false;
      this.textBoxPoBox.Name = "textBoxPoBox";
      this.textBoxPoBox.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.textBoxPoBox.PasswordChar = '\0';
      this.textBoxPoBox.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
      this.textBoxPoBox.PlaceholderText = "PO Box N";
      this.textBoxPoBox.Size = new System.Drawing.Size(126, 24);
      this.textBoxPoBox.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
      this.textBoxPoBox.TabIndex = 7;
      this.textBoxPoBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      this.textBoxPoBox.TooltipText = null;
      this.textBoxPoBox.Visible = false;
      this.textBoxPoBox.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
      // 
      // buttonTextLowercase
      // 
      this.buttonTextLowercase.Bordered = false;
      this.buttonTextLowercase.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.buttonTextLowercase.HighlitedImage = null;
      this.buttonTextLowercase.Image = null;
      this.buttonTextLowercase.Location = new System.Drawing.Point(445, 349);
      this.buttonTextLowercase.Name = "buttonTextLowercase";
      this.buttonTextLowercase.ResizeForDPI = true;
      this.buttonTextLowercase.Selected = false;
      this.buttonTextLowercase.Size = new System.Drawing.Size(24, 24);
      this.buttonTextLowercase.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
      this.buttonTextLowercase.TabIndex = 17;
      this.buttonTextLowercase.Text = "aa";
      this.buttonTextLowercase.UseVisualStyleBackColor = true;
      this.buttonTextLowercase.Click += new System.EventHandler(this.onChangeCaseButtonClicked);
      // 
  // buttonTextCapitalize
  // 
      this.buttonTextCapitalize.Bordered = false;
      this.buttonTextCapitalize.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.buttonTextCapitalize.HighlitedImage = null;
      this.buttonTextCapitalize.Image = null;
      this.buttonTextCapitalize.Location = new System.Drawing.Point(445, 322);
      this.buttonTextCapitalize.Name = "buttonTextCapitalize";
      this.buttonTextCapitalize.ResizeForDPI = true;
      this.buttonTextCapitalize.Selected = false;
      this.buttonTextCapitalize.Size = new System.Drawing.Size(24, 24);
      this.buttonTextCapitalize.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
      this.buttonTextCapitalize.TabIndex = 16;
      this.buttonTextCapitalize.Text = "Aa";
      this.buttonTextCapitalize.UseVisualStyleBackColor = true;
      this.buttonTextCapitalize.Click += new System.EventHandler(this.onChangeCaseButtonClicked);
      // 
      // buttonTextUppercase
      // 
      this.buttonTextUppercase.Bordered = false;
      this.buttonTextUppercase.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.buttonTextUppercase.HighlitedImage = null;
      this.buttonTextUppercase.Image = null;
      this.buttonTextUppercase.Location = new System.Drawing.Point(445, 295);
      this.buttonTextUppercase.Name = "buttonTextUppercase";
      this.buttonTextUppercase.ResizeForDPI = true;
      this.buttonTextUppercase.Selected = true;
      this.buttonTextUppercase.Size = new System.Drawing.Size(24, 24);
      this.buttonTextUppercase.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
      this.buttonTextUppercase.TabIndex = 15;
      this.buttonTextUppercase.Text = "AA";
      this.buttonTextUppercase.UseVisualStyleBackColor = true;
      this.buttonTextUppercase.Click += new System.EventHandler(this.onChangeCaseButtonClicked);
      // 
      // lReturnAddress
      // 
      this.lReturnAddress.AutoSize = true;
      this.lReturnAddress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
      this.lReturnAddress.Location = new System.Drawing.Point(40, 287);
      this.lReturnAddress.Margin = new System.Windows.Forms.Padding(3);
      this.lReturnAddress.Name = "lReturnAddress";
      this.lReturnAddress.Size = new System.Drawing.Size(113, 15);
      this.lReturnAddress.TabIndex = 14;
      this.lReturnAddress.Text = "Your return address:";
      // 
      // OptionsPageReturnAddress
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.Controls.Add(this.lReturnAddress);
      this.Controls.Add(this.buttonTextLowercase);
      this.Controls.Add(this.buttonTextCapitalize);
      this.Controls.Add(this.buttonTextUppercase);
      this.Controls.Add(this.linkPOBox);
      this.Controls.Add(this.textBoxPoBox);
      this.Controls.Add(this.textBoxGreeting);
      this.Controls.Add(this.chbOptionSkipReturnAddress);
      this.Controls.Add(this.groupBoxEnteredAddress);
      this.Controls.Add(this.textBoxCountry);
      this.Controls.Add(this.textBoxPostalCode);
      this.Controls.Add(this.textBoxBox);
      this.Controls.Add(this.textBoxHN);
      this.Controls.Add(this.textBoxMunicipality);
      this.Controls.Add(this.textBoxCompanyName);
      this.Controls.Add(this.textBoxLastName);
      this.Controls.Add(this.textBoxStreetName);
      this.Controls.Add(this.textBoxFirstName);
      this.Controls.Add(this.customStrokeLineTop);
      this.Controls.Add(this.labelTitle);
      this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.Name = "OptionsPageReturnAddress";
      this.Size = new System.Drawing.Size(500, 462);
      this.groupBoxEnteredAddress.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    
    #endregion

    #region Functional
    /// <summary>
    /// Runs from the constructor after InitializeComponent, and again when the language changes.
    /// All labels, placeholders and tooltips are re-read in the current language.
    /// </summary>
    internal override void CurrentLngIdChanged()
    {
      // Title and Description read the same key.
      Title = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.addressPanel.Return");

      Description = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.addressPanel.Return");
      chbOptionSkipReturnAddress.Text = AddinModel.Instance.GetLocalizedText("OptionsPageReturnAddress.chbOptionSkipReturnAddress");

      // Placeholders use the same InputAddressPanel keys that setTooltips formats into tooltips,
      // so a field's hint and its tooltip name it alike.
      textBoxGreeting.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxGreeting");
      textBoxFirstName.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxFirstName");
      textBoxLastName.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxLastName");
      textBoxCompanyName.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxCompanyName");
      textBoxStreetName.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxStreetName");
      textBoxHN.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxHN");
      textBoxBox.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxBox");
      textBoxPostalCode.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxPostalCode");
      textBoxMunicipality.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxMunicipality");
      textBoxCountry.PlaceholderText = AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxCountry");

      // This must run after Description is assigned above.
      labelTitle.Text = Description;
      // The label above the preview has its own key, separate from the title key.
      lReturnAddress.Text = AddinModel.Instance.GetLocalizedText("OptionsPageReturnAddress.ReturnAddressTitle");
      
      // Refreshes the preview from the stored address in case its text depends on the language;
      // with no address it is blank, as in FillControls.
      tbReturnAddress.Text = AddinModel.Instance.Settings.ReturnAddress == null ? string.Empty : AddinModel.Instance.Settings.ReturnAddress.Text();

      // Tooltips are rebuilt here so they also follow the language; this is the only place
      // setTooltips is called.
      setTooltips();
    }

    internal override string GetHelpLink()
    {
      // The help link comes from the localization table, so the returned address depends on the
      // current language.
      return AddinModel.Instance.GetLocalizedText("Links.Help.Options.ReturnAddress");
    }

    /// <summary>
    /// Each field tooltip is the localized field name inserted into the shared
    /// "Tooltips.fieldsFormat" format string.
    /// </summary>
    private void setTooltips()
    {
      // The format string is looked up again for every field. For example, with a format "Enter
      // {0}" and a field name "First Name", the tooltip would read "Enter First Name"; a format
      // without {0} would simply drop the name.
      Utils.SetTooltipForControl(textBoxFirstName, string.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxFirstName")));
      Utils.SetTooltipForControl(textBoxGreeting, string.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxGreeting")));
      Utils.SetTooltipForControl(textBoxLastName, string.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxLastName")));
      Utils.SetTooltipForControl(textBoxCompanyName, string.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxCompanyName")));
      Utils.SetTooltipForControl(textBoxStreetName, string.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxStreetName")));
      Utils.SetTooltipForControl(textBoxHN, string.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxHN")));
      Utils.SetTooltipForControl(textBoxBox, string.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxBox")));
      Utils.SetTooltipForControl(textBoxPostalCode, string.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxPostalCode")));
      Utils.SetTooltipForControl(textBoxMunicipality, string.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxMunicipality")));
      Utils.SetTooltipForControl(textBoxPoBox, string.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxPoBox")));
      Utils.SetTooltipForControl(textBoxCountry, string.Format(AddinModel.Instance.GetLocalizedText("Tooltips.fieldsFormat"), AddinModel.Instance.GetLocalizedText("InputAddressPanel.textBoxCountry")));
      // The case buttons and the checkbox take their localized tooltip text as is, without the
      // field format.
      Utils.SetTooltipForControl(buttonTextCapitalize, AddinModel.Instance.GetLocalizedText("Tooltips.buttonTextCapitalize"));
      Utils.SetTooltipForControl(buttonTextLowercase, AddinModel.Instance.GetLocalizedText("Tooltips.buttonTextLowercase"));
      Utils.SetTooltipForControl(buttonTextUppercase, AddinModel.Instance.GetLocalizedText("Tooltips.buttonTextUppercase"));
      Utils.SetTooltipForControl(chbOptionSkipReturnAddress, AddinModel.Instance.GetLocalizedText("Tooltips.chbOptionSkipReturnAddress"));
    }

    /// <summary>
    /// The preview prefers the stored formatted address when it has at least one line. Otherwise it
    /// uses the text built from the fields. With no address the preview is blank.
    /// </summary>
    public override void FillControls()
    {
      // Assigning Checked raises onSkipReturnAddressCheckedChanged only when the value actually
      // changes, and that handler writes the value back to SkipReturnAddress.
      chbOptionSkipReturnAddress.Checked = AddinModel.Instance.Settings.SkipReturnAddress;
      // The case mode is set before the preview is filled, because the setter also writes the
      // preview and the lines below overwrite it.
      ValidatedAddressCaseMode = AddinModel.Instance.Settings.ReturnAddressCaseMode;
      if (AddinModel.Instance.Settings.ReturnAddress != null)
      {
        // Each box gets the matching stored property, including both the street fields and the
        // PO-box field whichever mode is active; changeControlsMode later decides which of them
        // are visible.
        textBoxGreeting.Text = AddinModel.Instance.Settings.ReturnAddress.Greeting;
        textBoxFirstName.Text = AddinModel.Instance.Settings.ReturnAddress.FirstName;
        textBoxLastName.Text = AddinModel.Instance.Settings.ReturnAddress.LastName;
        textBoxCompanyName.Text = AddinModel.Instance.Settings.ReturnAddress.CompanyName;
        textBoxStreetName.Text = AddinModel.Instance.Settings.ReturnAddress.StreetName;
        textBoxHN.Text = AddinModel.Instance.Settings.ReturnAddress.Hn;
        textBoxBox.Text = AddinModel.Instance.Settings.ReturnAddress.Box;
        textBoxPostalCode.Text = AddinModel.Instance.Settings.ReturnAddress.PostalCode;
        textBoxMunicipality.Text = AddinModel.Instance.Settings.ReturnAddress.Municipality;
        textBoxPoBox.Text = AddinModel.Instance.Settings.ReturnAddress.PoBox;
        textBoxCountry.Text = AddinModel.Instance.Settings.ReturnAddress.CountryName;

        if (AddinModel.Instance.Settings.ReturnAddress.FormattedAddress != null && AddinModel.Instance.Settings.ReturnAddress.FormattedAddress.Lines.Count > 0)
        {
          tbReturnAddress.Text = AddinModel.Instance.Settings.ReturnAddress.FormattedAddress.Text();
        }
        else
        {
          tbReturnAddress.Text = AddinModel.Instance.Settings.ReturnAddress.Text();
        }
        
      }
      else
      {
        tbReturnAddress.Text = string.Empty;
      }
      // Visibility and link text are set last, from the IsPoBox flag of the address just loaded.
      changeControlsMode();
    }
    
    private void onSkipReturnAddressCheckedChanged(object sender, EventArgs e)
    {
      // Unticking is refused while the address is empty. Setting Checked back to true raises this
      // handler again, and that nested call saves true before this one does.
      if (!chbOptionSkipReturnAddress.Checked && AddinModel.Instance.Settings.ReturnAddress.IsEmpty())
      {
        // The message box is modal, so the box is re-ticked only after the user closes it.
        MessageBox.Show(AddinModel.Instance.GetLocalizedText("OptionsPageReturnAddress.notEmpty"));
        chbOptionSkipReturnAddress.Checked = true;
      }

      // Whatever the box holds after the check is saved, so the setting matches the checkbox.
      AddinModel.Instance.Settings.SkipReturnAddress = chbOptionSkipReturnAddress.Checked;
    }

    public ValidatedAddressCaseMode ValidatedAddressCaseMode
    {
      get
      {
        return _validatedAddressCaseMode;
      }

      // The setter saves the mode to the settings at once, so FillControls re-saves the stored
      // mode when it loads it. It then recases the stored address and rebuilds the preview from
      // it.
      set
      {
        _validatedAddressCaseMode = value;
        AddinModel.Instance.Settings.ReturnAddressCaseMode = value;


        // Each button is recomputed from the mode, so at most one is selected. With None, none is.
        buttonTextUppercase.Selected = _validatedAddressCaseMode == ValidatedAddressCaseMode.UpperCase;
        buttonTextLowercase.Selected = _validatedAddressCaseMode == ValidatedAddressCaseMode.LowerCase;
        buttonTextCapitalize.Selected = _validatedAddressCaseMode == ValidatedAddressCaseMode.Capitalze;

        if (AddinModel.Instance.Settings.ReturnAddress != null)
        {
          // ChangeAddressCase is called on the stored address with that same address as its
          // argument, and the preview is then built with Text(), never from FormattedAddress.
          AddinModel.Instance.Settings.ReturnAddress.ChangeAddressCase(
            AddinModel.Instance.Settings.ReturnAddress,
            _validatedAddressCaseMode);
          tbReturnAddress.Text = AddinModel.Instance.Settings.ReturnAddress.Text();
        }
      }
    }

    /// <summary>
    /// Every keystroke writes the one changed field into the stored address. The whole address is
    /// then recased and the preview rebuilt, so settings are saved as the user types.
    /// </summary>
    private void onTextBoxesTextChanged(object sender, EventArgs e)
    {
      // Fields are matched by reference to the sender. A sender that is none of the eleven boxes
      // writes no field, but still recases the address and refreshes the preview below.
      if (sender == textBoxGreeting)
      {
        AddinModel.Instance.Settings.ReturnAddress.Greeting = textBoxGreeting.Text;
      }
      else if (sender == textBoxFirstName)
      {
        AddinModel.Instance.Settings.ReturnAddress.FirstName = textBoxFirstName.Text;
      }
      else if (sender == textBoxLastName)
      {
        AddinModel.Instance.Settings.ReturnAddress.LastName = textBoxLastName.Text;
      }
      else if (sender == textBoxCompanyName)
      {
        AddinModel.Instance.Settings.ReturnAddress.CompanyName = textBoxCompanyName.Text;
      }
      else if (sender == textBoxStreetName)
      {
        AddinModel.Instance.Settings.ReturnAddress.StreetName = textBoxStreetName.Text;
      }
      else if (sender == textBoxHN)
      {
        AddinModel.Instance.Settings.ReturnAddress.Hn = textBoxHN.Text;
      }
      else if (sender == textBoxBox)
      {
        AddinModel.Instance.Settings.ReturnAddress.Box = textBoxBox.Text;
      }
      else if (sender == textBoxPostalCode)
      {
        AddinModel.Instance.Settings.ReturnAddress.PostalCode = textBoxPostalCode.Text;
      }
      else if (sender == textBoxMunicipality)
      {
        AddinModel.Instance.Settings.ReturnAddress.Municipality = textBoxMunicipality.Text;
      }
      else if (sender == textBoxCountry)
      {
        AddinModel.Instance.Settings.ReturnAddress.CountryName = textBoxCountry.Text;
      }
      else if (sender == textBoxPoBox)
      {
        AddinModel.Instance.Settings.ReturnAddress.PoBox = textBoxPoBox.Text;
      }

      // The case mode is applied to the stored address, not only to the preview.
      AddinModel.Instance.Settings.ReturnAddress.ChangeAddressCase(AddinModel.Instance.Settings.ReturnAddress, ValidatedAddressCaseMode);

      // As in the case setter, the preview uses Text(), so after any edit a formatted preview
      // shown by FillControls is replaced.
      tbReturnAddress.Text = AddinModel.Instance.Settings.ReturnAddress.Text();
    }

    /// <summary>
    /// Toggles between street and PO-box entry. The values in the boxes that get hidden are not
    /// cleared and stay in the stored address.
    /// </summary>
    private void onPOBoxLinkClicked(object sender, EventArgs e)
    {
      // With no stored address the click does nothing: the flag, the boxes and the preview stay as
      // they are.
      if (AddinModel.Instance.Settings.ReturnAddress != null)
      {
        // The flag is flipped before changeControlsMode runs so that it reads the new value; the
        // preview is rebuilt only after the controls are updated.
        AddinModel.Instance.Settings.ReturnAddress.IsPoBox = !AddinModel.Instance.Settings.ReturnAddress.IsPoBox;
        changeControlsMode();

        tbReturnAddress.Text = AddinModel.Instance.Settings.ReturnAddress.Text();
      }
    }

    /// <summary>
    /// With no stored address, the link keeps its designer text and the visibility of the boxes is
    /// left unchanged.
    /// </summary>
    private void changeControlsMode()
    {
      if (AddinModel.Instance.Settings.ReturnAddress == null)
      {
        return;
      }

      // The link names the other mode: in street mode it shows the PO-box text, and in PO-box mode
      // the street-name text.
      if (AddinModel.Instance.Settings.ReturnAddress.IsPoBox == false)
      {
        linkPOBox.Text = AddinModel.Instance.GetLocalizedText("InputAddressPanel.linkPOBox.POBox");
      }
      else
      {
        linkPOBox.Text = AddinModel.Instance.GetLocalizedText("InputAddressPanel.linkPOBox.StreetName");
      }

      // Street name, number and box are shown or hidden together, always the opposite of the
      // PO-box field.
      textBoxStreetName.Visible = !AddinModel.Instance.Settings.ReturnAddress.IsPoBox;
      textBoxHN.Visible = !AddinModel.Instance.Settings.ReturnAddress.IsPoBox;
      textBoxBox.Visible = !AddinModel.Instance.Settings.ReturnAddress.IsPoBox;
      textBoxPoBox.Visible = AddinModel.Instance.Settings.ReturnAddress.IsPoBox;
      // The PO-box field takes the street name's position, so it appears in the same spot the
      // street fields used.
      textBoxPoBox.Location = textBoxStreetName.Location;
    }

    /// <summary>
    /// Pressing the button of the mode already in force sets None, which turns case conversion off
    /// and leaves all three buttons unselected. A sender that is none of the three buttons also
    /// gives None.
    /// </summary>
    private void onChangeCaseButtonClicked(object sender, EventArgs e)
    {
      // None is the fallback when the sender is not one of the three buttons.
      var buttonPressed = ValidatedAddressCaseMode.None;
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
      
      // Example: with UpperCase in force, pressing AA gives UpperCase again, which matches and so
      // becomes None. Pressing aa instead gives LowerCase, which differs and is kept.
      if (buttonPressed == ValidatedAddressCaseMode)
      {
        buttonPressed = ValidatedAddressCaseMode.None;
      }

      // The property setter saves the mode, highlights the buttons, recases the stored address and
      // rebuilds the preview.
      ValidatedAddressCaseMode = buttonPressed;

      // The preview is rebuilt again here from Text(), even when the setter has already done so.
      tbReturnAddress.Text = AddinModel.Instance.Settings.ReturnAddress.Text();
    }

    #endregion
  }
}

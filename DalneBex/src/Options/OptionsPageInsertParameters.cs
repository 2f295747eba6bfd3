/*
 * Shows and edits the position, size and font size of the return and destination address blocks,
 * reading from and writing to AddinModel.Instance.Settings. The constructor builds the controls,
 * then fills every caption and tooltip in the current language. FillControls copies the stored
 * values into the text boxes. After that, every text box's OnTextChanged goes through one handler,
 * which parses the text and writes the matching setting back at once. CurrentLngIdChanged
 * reapplies all localized text whenever the language changes.
 */
using DalneBex.Dialog.CustomControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DalneBex.Options
{
    public class OptionsPageInsertParameters : OptionsPage
    {
        private System.ComponentModel.IContainer components;

        public OptionsPageInsertParameters()
        {
            // Must come first: CurrentLngIdChanged writes into labels and text boxes that only
            // exist once InitializeComponent has created them, and would throw on null fields
            // otherwise.
            InitializeComponent();
            CurrentLngIdChanged();
        }
        /// <summary>
        /// Reloads every caption and tooltip for the current language. Both address rows use the
        /// same OptionsPageGeneral keys for Left, Top, Width and Height, so the two rows always
        /// show identical captions.
        /// </summary>
        internal override void CurrentLngIdChanged() 
        {
            this.Title = AddinModel.Instance.GetLocalizedText("OptionsPageInsertParameters.Title");
            // Description uses the same key as Title, so both hold the same text.
            this.Description = AddinModel.Instance.GetLocalizedText("OptionsPageInsertParameters.Title");
            // The localized group caption comes without a colon, so one is appended here.
            lReturnAddress.Text = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.addressPanel.Return") + ":";
            lDestinationAddress.Text = AddinModel.Instance.GetLocalizedText("EnvelopesAddressFormNew.addressPanel.Delivery") + ":";
            lLeft.Text = AddinModel.Instance.GetLocalizedText("OptionsPageGeneral.lLeft");
            lTop.Text = AddinModel.Instance.GetLocalizedText("OptionsPageGeneral.lTop");
            lWidth.Text = AddinModel.Instance.GetLocalizedText("OptionsPageGeneral.lWidth");
            lHeight.Text = AddinModel.Instance.GetLocalizedText("OptionsPageGeneral.lHeight");
            lFontSize.Text = AddinModel.Instance.GetLocalizedText("OptionsPageGeneral.lReturnFont");
            lLeft2.Text = AddinModel.Instance.GetLocalizedText("OptionsPageGeneral.lLeft");
            lTop2.Text = AddinModel.Instance.GetLocalizedText("OptionsPageGeneral.lTop");
            lWidth2.Text = AddinModel.Instance.GetLocalizedText("OptionsPageGeneral.lWidth");
            lHeight2.Text = AddinModel.Instance.GetLocalizedText("OptionsPageGeneral.lHeight");
            lFontSize2.Text = AddinModel.Instance.GetLocalizedText("OptionsPageGeneral.lDestinationFont");
            // Depends on the Description assignment above, since it copies that value.
            this.labelTitle.Text = Description;
            // Tooltips are reapplied here as well, so they follow the language just like the
            // labels.
            this.setTooltips();
        }

        internal override string GetHelpLink() 
        {
            // The help target is itself a localized string, so each language can resolve to its
            // own page.
            return AddinModel.Instance.GetLocalizedText("Links.Help.Options.InsertParameters");
        }

        /// <summary>
        /// Sets the tooltips content based on current culture
        /// </summary>
        private void setTooltips() 
        {
            // Each tooltip key is "Tooltips." followed by the field name of the text box it
            // belongs to.
            Utils.SetTooltipForControl(tbReturnAddressLeft, AddinModel.Instance.GetLocalizedText("Tooltips.tbReturnAddressLeft"));
            Utils.SetTooltipForControl(tbReturnAddressTop, AddinModel.Instance.GetLocalizedText("Tooltips.tbReturnAddressTop"));
            Utils.SetTooltipForControl(tbReturnAddressWidth, AddinModel.Instance.GetLocalizedText("Tooltips.tbReturnAddressWidth"));
            Utils.SetTooltipForControl(tbReturnAddressHeight, AddinModel.Instance.GetLocalizedText("Tooltips.tbReturnAddressHeight"));
            Utils.SetTooltipForControl(tbReturnAddressFontSize, AddinModel.Instance.GetLocalizedText("Tooltips.tbReturnAddressFontSize"));
            Utils.SetTooltipForControl(tbDestinationAddressLeft, AddinModel.Instance.GetLocalizedText("Tooltips.tbDestinationAddressLeft"));
            Utils.SetTooltipForControl(tbDestinationAddressTop, AddinModel.Instance.GetLocalizedText("Tooltips.tbDestinationAddressTop"));
            Utils.SetTooltipForControl(tbDestinationAddressWidth, AddinModel.Instance.GetLocalizedText("Tooltips.tbDestinationAddressWidth"));
            Utils.SetTooltipForControl(tbDestinationAddressHeight, AddinModel.Instance.GetLocalizedText("Tooltips.tbDestinationAddressHeight"));
            Utils.SetTooltipForControl(tbDestinationAddressFontSize, AddinModel.Instance.GetLocalizedText("Tooltips.tbDestinationAddressFontSize"));
        }

        /// <summary>
        /// Populate the controls with data from settings class
        /// </summary>
        public override void FillControls()
        {
            // Invariant culture keeps the shown numbers the same whatever the current culture is.
            tbDestinationAddressLeft.Text = AddinModel.Instance.Settings.DestinationAddressPosition.Left.ToString(CultureInfo.InvariantCulture);
            tbDestinationAddressTop.Text = AddinModel.Instance.Settings.DestinationAddressPosition.Top.ToString(CultureInfo.InvariantCulture);
            tbDestinationAddressWidth.Text = AddinModel.Instance.Settings.DestinationAddressPosition.Width.ToString(CultureInfo.InvariantCulture);
            tbDestinationAddressHeight.Text = AddinModel.Instance.Settings.DestinationAddressPosition.Height.ToString(CultureInfo.InvariantCulture);

            tbReturnAddressLeft.Text = AddinModel.Instance.Settings.ReturnAddressPosition.Left.ToString(CultureInfo.InvariantCulture);
            tbReturnAddressTop.Text = AddinModel.Instance.Settings.ReturnAddressPosition.Top.ToString(CultureInfo.InvariantCulture);
            tbReturnAddressWidth.Text = AddinModel.Instance.Settings.ReturnAddressPosition.Width.ToString(CultureInfo.InvariantCulture);
            tbReturnAddressHeight.Text = AddinModel.Instance.Settings.ReturnAddressPosition.Height.ToString(CultureInfo.InvariantCulture);
            // Font sizes are plain settings values, separate from the two position objects.
            tbReturnAddressFontSize.Text = AddinModel.Instance.Settings.ReturnAddressFontSize.ToString(CultureInfo.InvariantCulture);

            tbDestinationAddressFontSize.Text = AddinModel.Instance.Settings.DestinationAddressFontSize.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Shared by all ten text boxes through the OnTextChanged subscriptions in
        /// InitializeComponent. The sender decides which setting is written, and the value goes
        /// straight into the live settings with no separate apply step on this page. For the eight
        /// position fields the second argument to Utils.TextToInt is 0. For the two font sizes it
        /// is the matching Settings.Defaults value. A sender that matches none of the branches
        /// changes nothing.
        /// </summary>
        private void onTextBoxesTextChanged(object sender, EventArgs e)
        {
            // Compares by reference, so a text box created anywhere other than the fields below
            // would match no branch.
            if (sender == tbDestinationAddressLeft)
                AddinModel.Instance.Settings.DestinationAddressPosition.Left = Utils.TextToInt(tbDestinationAddressLeft.Text, 0);
            else if (sender == tbDestinationAddressTop)
                AddinModel.Instance.Settings.DestinationAddressPosition.Top = Utils.TextToInt(tbDestinationAddressTop.Text, 0);
            else if (sender == tbDestinationAddressWidth)
                AddinModel.Instance.Settings.DestinationAddressPosition.Width = Utils.TextToInt(tbDestinationAddressWidth.Text, 0);
            else if (sender == tbDestinationAddressHeight)
                AddinModel.Instance.Settings.DestinationAddressPosition.Height = Utils.TextToInt(tbDestinationAddressHeight.Text, 0);

            else if (sender == tbReturnAddressLeft)
                AddinModel.Instance.Settings.ReturnAddressPosition.Left = Utils.TextToInt(tbReturnAddressLeft.Text, 0);
            else if (sender == tbReturnAddressTop)
                AddinModel.Instance.Settings.ReturnAddressPosition.Top = Utils.TextToInt(tbReturnAddressTop.Text, 0);
            else if (sender == tbReturnAddressWidth)
                AddinModel.Instance.Settings.ReturnAddressPosition.Width = Utils.TextToInt(tbReturnAddressWidth.Text, 0);
            else if (sender == tbReturnAddressHeight)
                AddinModel.Instance.Settings.ReturnAddressPosition.Height = Utils.TextToInt(tbReturnAddressHeight.Text, 0);
            else if (sender == tbReturnAddressFontSize)
                AddinModel.Instance.Settings.ReturnAddressFontSize = Utils.TextToInt(tbReturnAddressFontSize.Text, DalneBex.Settings.Defaults.ReturnAddressFontSize);

            else if (sender == tbDestinationAddressFontSize)
                AddinModel.Instance.Settings.DestinationAddressFontSize = Utils.TextToInt(tbDestinationAddressFontSize.Text, DalneBex.Settings.Defaults.DestinationAddressFontSize);
        }

        /// <summary>
        /// Releases the designer component container when disposing, then lets the base class
        /// release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, the call comes from finalization and other managed objects
            // must not be touched. The null check covers a container that was never created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.customStrokeLineTop = new CustomStrokeLine();
            this.labelTitle = new System.Windows.Forms.Label();
            this.lFontSize2 = new System.Windows.Forms.Label();
            this.lFontSize = new System.Windows.Forms.Label();
            this.lHeight = new System.Windows.Forms.Label();
            this.lWidth = new System.Windows.Forms.Label();
            this.lTop = new System.Windows.Forms.Label();
            this.lLeft = new System.Windows.Forms.Label();
            this.lReturnAddress = new System.Windows.Forms.Label();
            this.lDestinationAddress = new System.Windows.Forms.Label();
            this.tbReturnAddressLeft = new CustomTextBox();
            this.tbDestinationAddressLeft = new CustomTextBox();
            this.tbDestinationAddressTop = new CustomTextBox();
            this.tbReturnAddressTop = new CustomTextBox();
            this.tbDestinationAddressWidth = new CustomTextBox();
            this.tbReturnAddressWidth = new CustomTextBox();
            this.tbDestinationAddressHeight = new CustomTextBox();
            this.tbReturnAddressHeight = new CustomTextBox();
            this.tbDestinationAddressFontSize = new CustomTextBox();
            this.tbReturnAddressFontSize = new CustomTextBox();
            this.customStrokeLine1 = new CustomStrokeLine();
            this.lHeight2 = new System.Windows.Forms.Label();
            this.lWidth2 = new System.Windows.Forms.Label();
            this.lTop2 = new System.Windows.Forms.Label();
            this.lLeft2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // customStrokeLineTop
            // 
            this.customStrokeLineTop.LineColor = System.Drawing.Color.FromArgb( 212, 212, 212);
            this.customStrokeLineTop.Location = new System.Drawing.Point(12, 46);
            this.customStrokeLineTop.Name = "customStrokeLineTop";
            this.customStrokeLineTop.Size = new System.Drawing.Size(476, 1);
            this.customStrokeLineTop.Style = CustomStrokeLineStyles.Stroke;
            this.customStrokeLineTop.TabIndex = 6;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb( 68, 68, 68);
            this.labelTitle.Location = new System.Drawing.Point(27, 12);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(132, 21);
            this.labelTitle.TabIndex = 5;
            this.labelTitle.Text = "Insert Parameters";
            // 
            // lFontSize2
            // 
            this.lFontSize2.AutoSize = true;
            this.lFontSize2.ForeColor = System.Drawing.Color.FromArgb( 68, 68, 68);
            this.lFontSize2.Location = new System.Drawing.Point(386, 214);
            this.lFontSize2.Name = "lFontSize2";
            this.lFontSize2.Size = new System.Drawing.Size(56, 15);
            this.lFontSize2.TabIndex = 25;
            this.lFontSize2.Text = "Font size:";
            // 
            // lFontSize
            // 
            this.lFontSize.AutoSize = true;
            this.lFontSize.ForeColor = System.Drawing.Color.FromArgb( 68, 68, 68);
            this.lFontSize.Location = new System.Drawing.Point(386, 100);
            this.lFontSize.Name = "lFontSize";
            this.lFontSize.Size = new System.Drawing.Size(56, 15);
            this.lFontSize.TabIndex = 24;
            this.lFontSize.Text = "Font size:";
            // 
            // lHeight
            // 
            this.lHeight.AutoSize = true;
            this.lHeight.ForeColor =System.Drawing.Color.FromArgb( 68, 68, 68);
            this.lHeight.Location = new System.Drawing.Point(296, 100);
            this.lHeight.Name = "lHeight";
            this.lHeight.Size = new System.Drawing.Size(46, 15);
            this.lHeight.TabIndex = 31;
            this.lHeight.Text = "Height:";
            // 
            // lWidth
            // 
            this.lWidth.AutoSize = true;
            this.lWidth.ForeColor =System.Drawing.Color.FromArgb( 68, 68, 68);
            this.lWidth.Location = new System.Drawing.Point(206, 100);
            this.lWidth.Name = "lWidth";
            this.lWidth.Size = new System.Drawing.Size(42, 15);
            this.lWidth.TabIndex = 30;
            this.lWidth.Text = "Width:";
            // 
            // lTop
            // 
            this.lTop.AutoSize = true;
            this.lTop.ForeColor =System.Drawing.Color.FromArgb( 68, 68, 68);
            this.lTop.Location = new System.Drawing.Point(116, 100);
            this.lTop.Name = "lTop";
            this.lTop.Size = new System.Drawing.Size(31, 15);
            this.lTop.TabIndex = 29;
            this.lTop.Text = "Top:";
            // 
            // lLeft
            // 
            this.lLeft.AutoSize = true;
            this.lLeft.ForeColor =System.Drawing.Color.FromArgb( 68, 68, 68);
            this.lLeft.Location = new System.Drawing.Point(27, 100);
            this.lLeft.Name = "lLeft";
            this.lLeft.Size = new System.Drawing.Size(30, 15);
            this.lLeft.TabIndex = 27;
            this.lLeft.Text = "Left:";
            // 
            // lReturnAddress
            // 
            this.lReturnAddress.AutoSize = true;
            this.lReturnAddress.ForeColor = System.Drawing.Color.FromArgb( 68, 68, 68);
            this.lReturnAddress.Location = new System.Drawing.Point(28, 70);
            this.lReturnAddress.Name = "lReturnAddress";
            this.lReturnAddress.Size = new System.Drawing.Size(88, 15);
            this.lReturnAddress.TabIndex = 17;
            this.lReturnAddress.Text = "Return address:";
            // 
            // lDestinationAddress
            // 
            this.lDestinationAddress.AutoSize = true;
            this.lDestinationAddress.ForeColor =System.Drawing.Color.FromArgb( 68, 68, 68);
            this.lDestinationAddress.Location = new System.Drawing.Point(28, 184);
            this.lDestinationAddress.Name = "lDestinationAddress";
            this.lDestinationAddress.Size = new System.Drawing.Size(113, 15);
            this.lDestinationAddress.TabIndex = 16;
            this.lDestinationAddress.Text = "Destination address:";
            // 
            // tbReturnAddressLeft
            // 
            this.tbReturnAddressLeft.BackColor = System.Drawing.Color.White;
            this.tbReturnAddressLeft.ForeColor = System.Drawing.Color.FromArgb( 68, 68, 68);
            this.tbReturnAddressLeft.Location = new System.Drawing.Point(29, 121);
            this.tbReturnAddressLeft.Multiline = false;
            this.tbReturnAddressLeft.Name = "tbReturnAddressLeft";
            this.tbReturnAddressLeft.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tbReturnAddressLeft.PasswordChar = '\0';
            this.tbReturnAddressLeft.PlaceholderColor = System.Drawing.Color.FromArgb( 186, 186, 186);
            this.tbReturnAddressLeft.PlaceholderText = "";
            this.tbReturnAddressLeft.Size = new System.Drawing.Size(78, 24);
            this.tbReturnAddressLeft.Style = CustomTextBoxStyles.None;
            this.tbReturnAddressLeft.TabIndex = 0;
            this.tbReturnAddressLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbReturnAddressLeft.TooltipText = null;
            this.tbReturnAddressLeft.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
            // 
            // tbDestinationAddressLeft
            // 
            this.tbDestinationAddressLeft.BackColor = System.Drawing.Color.White;
            this.tbDestinationAddressLeft.ForeColor =System.Drawing.Color.FromArgb( 68, 68, 68);
            this.tbDestinationAddressLeft.Location = new System.Drawing.Point(30, 235);
            this.tbDestinationAddressLeft.Multiline = false;
            this.tbDestinationAddressLeft.Name = "tbDestinationAddressLeft";
            this.tbDestinationAddressLeft.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tbDestinationAddressLeft.PasswordChar = '\0';
            this.tbDestinationAddressLeft.PlaceholderColor = System.Drawing.Color.FromArgb( 186, 186, 186);
            this.tbDestinationAddressLeft.PlaceholderText = "";
            this.tbDestinationAddressLeft.Size = new System.Drawing.Size(78, 24);
            this.tbDestinationAddressLeft.Style = CustomTextBoxStyles.None;
            this.tbDestinationAddressLeft.TabIndex = 5;
            this.tbDestinationAddressLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbDestinationAddressLeft.TooltipText = null;
            this.tbDestinationAddressLeft.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
            // 
            // tbDestinationAddressTop
            // 
            this.tbDestinationAddressTop.BackColor = System.Drawing.Color.White;
            this.tbDestinationAddressTop.ForeColor =System.Drawing.Color.FromArgb( 68, 68, 68);
            this.tbDestinationAddressTop.Location = new System.Drawing.Point(119, 235);
            this.tbDestinationAddressTop.Multiline = false;
            this.tbDestinationAddressTop.Name = "tbDestinationAddressTop";
            this.tbDestinationAddressTop.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tbDestinationAddressTop.PasswordChar = '\0';
            this.tbDestinationAddressTop.PlaceholderColor = System.Drawing.Color.FromArgb( 186, 186, 186);
            this.tbDestinationAddressTop.PlaceholderText = "";
            this.tbDestinationAddressTop.Size = new System.Drawing.Size(78, 24);
            this.tbDestinationAddressTop.Style = CustomTextBoxStyles.None;
            this.tbDestinationAddressTop.TabIndex = 6;
            this.tbDestinationAddressTop.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbDestinationAddressTop.TooltipText = null;
            this.tbDestinationAddressTop.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
            // 
            // tbReturnAddressTop
            // 
            this.tbReturnAddressTop.BackColor = System.Drawing.Color.White;
            this.tbReturnAddressTop.ForeColor =System.Drawing.Color.FromArgb( 68, 68, 68);
            this.tbReturnAddressTop.Location = new System.Drawing.Point(119, 121);
            this.tbReturnAddressTop.Multiline = false;
            this.tbReturnAddressTop.Name = "tbReturnAddressTop";
            this.tbReturnAddressTop.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tbReturnAddressTop.PasswordChar = '\0';
            this.tbReturnAddressTop.PlaceholderColor = System.Drawing.Color.FromArgb( 186, 186, 186);
            this.tbReturnAddressTop.PlaceholderText = "";
            this.tbReturnAddressTop.Size = new System.Drawing.Size(78, 24);
            this.tbReturnAddressTop.Style = CustomTextBoxStyles.None;
            this.tbReturnAddressTop.TabIndex = 1;
            this.tbReturnAddressTop.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbReturnAddressTop.TooltipText = null;
            this.tbReturnAddressTop.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
            // 
            // tbDestinationAddressWidth
            // 
            this.tbDestinationAddressWidth.BackColor = System.Drawing.Color.White;
            this.tbDestinationAddressWidth.ForeColor =System.Drawing.Color.FromArgb( 68, 68, 68);
            this.tbDestinationAddressWidth.Location = new System.Drawing.Point(209, 235);
            this.tbDestinationAddressWidth.Multiline = false;
            this.tbDestinationAddressWidth.Name = "tbDestinationAddressWidth";
            this.tbDestinationAddressWidth.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tbDestinationAddressWidth.PasswordChar = '\0';
            this.tbDestinationAddressWidth.PlaceholderColor = System.Drawing.Color.FromArgb( 186, 186, 186);
            this.tbDestinationAddressWidth.PlaceholderText = "";
            this.tbDestinationAddressWidth.Size = new System.Drawing.Size(78, 24);
            this.tbDestinationAddressWidth.Style = CustomTextBoxStyles.None;
            this.tbDestinationAddressWidth.TabIndex = 7;
            this.tbDestinationAddressWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbDestinationAddressWidth.TooltipText = null;
            this.tbDestinationAddressWidth.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
            // 
            // tbReturnAddressWidth
            // 
            this.tbReturnAddressWidth.BackColor = System.Drawing.Color.White;
            this.tbReturnAddressWidth.ForeColor =System.Drawing.Color.FromArgb( 68, 68, 68);
            this.tbReturnAddressWidth.Location = new System.Drawing.Point(209, 121);
            this.tbReturnAddressWidth.Multiline = false;
            this.tbReturnAddressWidth.Name = "tbReturnAddressWidth";
            this.tbReturnAddressWidth.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tbReturnAddressWidth.PasswordChar = '\0';
            this.tbReturnAddressWidth.PlaceholderColor = System.Drawing.Color.FromArgb( 186, 186, 186);
            this.tbReturnAddressWidth.PlaceholderText = "";
            this.tbReturnAddressWidth.Size = new System.Drawing.Size(78, 24);
            this.tbReturnAddressWidth.Style = CustomTextBoxStyles.None;
            this.tbReturnAddressWidth.TabIndex = 2;
            this.tbReturnAddressWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbReturnAddressWidth.TooltipText = null;
            this.tbReturnAddressWidth.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
            // 
            // tbDestinationAddressHeight
            // 
            this.tbDestinationAddressHeight.BackColor = System.Drawing.Color.White;
            this.tbDestinationAddressHeight.ForeColor =System.Drawing.Color.FromArgb( 68, 68, 68);
            this.tbDestinationAddressHeight.Location = new System.Drawing.Point(299, 235);
            this.tbDestinationAddressHeight.Multiline = false;
            this.tbDestinationAddressHeight.Name = "tbDestinationAddressHeight";
            this.tbDestinationAddressHeight.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tbDestinationAddressHeight.PasswordChar = '\0';
            this.tbDestinationAddressHeight.PlaceholderColor = System.Drawing.Color.FromArgb( 186, 186, 186);
            this.tbDestinationAddressHeight.PlaceholderText = "";
            this.tbDestinationAddressHeight.Size = new System.Drawing.Size(78, 24);
            this.tbDestinationAddressHeight.Style = CustomTextBoxStyles.None;
            this.tbDestinationAddressHeight.TabIndex = 8;
            this.tbDestinationAddressHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbDestinationAddressHeight.TooltipText = null;
            this.tbDestinationAddressHeight.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
            // 
            // tbReturnAddressHeight
            // 
            this.tbReturnAddressHeight.BackColor = System.Drawing.Color.White;
            this.tbReturnAddressHeight.ForeColor =System.Drawing.Color.FromArgb( 68, 68, 68);
            this.tbReturnAddressHeight.Location = new System.Drawing.Point(299, 121);
            this.tbReturnAddressHeight.Multiline = false;
            this.tbReturnAddressHeight.Name = "tbReturnAddressHeight";
            this.tbReturnAddressHeight.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tbReturnAddressHeight.PasswordChar = '\0';
            this.tbReturnAddressHeight.PlaceholderColor = System.Drawing.Color.FromArgb( 186, 186, 186);
            this.tbReturnAddressHeight.PlaceholderText = "";
            this.tbReturnAddressHeight.Size = new System.Drawing.Size(78, 24);
            this.tbReturnAddressHeight.Style = CustomTextBoxStyles.None;
            this.tbReturnAddressHeight.TabIndex = 3;
            this.tbReturnAddressHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbReturnAddressHeight.TooltipText = null;
            this.tbReturnAddressHeight.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
            // 
            // tbDestinationAddressFontSize
            // 
            this.tbDestinationAddressFontSize.BackColor = System.Drawing.Color.White;
            this.tbDestinationAddressFontSize.ForeColor =System.Drawing.Color.FromArgb( 68, 68, 68);
            this.tbDestinationAddressFontSize.Location = new System.Drawing.Point(389, 235);
            this.tbDestinationAddressFontSize.Multiline = false;
            this.tbDestinationAddressFontSize.Name = "tbDestinationAddressFontSize";
            this.tbDestinationAddressFontSize.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tbDestinationAddressFontSize.PasswordChar = '\0';
            this.tbDestinationAddressFontSize.PlaceholderColor = System.Drawing.Color.FromArgb( 186, 186, 186);
            this.tbDestinationAddressFontSize.PlaceholderText = "";
            this.tbDestinationAddressFontSize.Size = new System.Drawing.Size(80, 24);
            this.tbDestinationAddressFontSize.Style = CustomTextBoxStyles.None;
            this.tbDestinationAddressFontSize.TabIndex = 9;
            this.tbDestinationAddressFontSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbDestinationAddressFontSize.TooltipText = null;
            this.tbDestinationAddressFontSize.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
            // 
            // tbReturnAddressFontSize
            // 
            this.tbReturnAddressFontSize.BackColor = System.Drawing.Color.White;
            this.tbReturnAddressFontSize.ForeColor =System.Drawing.Color.FromArgb( 68, 68, 68);
            this.tbReturnAddressFontSize.Location = new System.Drawing.Point(389, 121);
            this.tbReturnAddressFontSize.Multiline = false;
            this.tbReturnAddressFontSize.Name = "tbReturnAddressFontSize";
            this.tbReturnAddressFontSize.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tbReturnAddressFontSize.PasswordChar = '\0';
            this.tbReturnAddressFontSize.PlaceholderColor = System.Drawing.Color.FromArgb( 186, 186, 186);
            this.tbReturnAddressFontSize.PlaceholderText = "";
            this.tbReturnAddressFontSize.Size = new System.Drawing.Size(80, 24);
            this.tbReturnAddressFontSize.Style = CustomTextBoxStyles.None;
            this.tbReturnAddressFontSize.TabIndex = 4;
            this.tbReturnAddressFontSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbReturnAddressFontSize.TooltipText = null;
            this.tbReturnAddressFontSize.OnTextChanged += new System.EventHandler(this.onTextBoxesTextChanged);
            // 
            // customStrokeLine1
            // 
            this.customStrokeLine1.LineColor = System.Drawing.Color.FromArgb( 212, 212, 212);
            this.customStrokeLine1.Location = new System.Drawing.Point(12, 166);
            this.customStrokeLine1.Name = "customStrokeLine1";
            this.customStrokeLine1.Size = new System.Drawing.Size(476, 1);
            this.customStrokeLine1.Style = CustomStrokeLineStyles.Stroke;
            this.customStrokeLine1.TabIndex = 32;
            // 
            // lHeight2
            // 
            this.lHeight2.AutoSize = true;
            this.lHeight2.ForeColor =System.Drawing.Color.FromArgb( 68, 68, 68);
            this.lHeight2.Location = new System.Drawing.Point(296, 214);
            this.lHeight2.Name = "lHeight2";
            this.lHeight2.Size = new System.Drawing.Size(46, 15);
            this.lHeight2.TabIndex = 36;
            this.lHeight2.Text = "Height:";
            // 
            // lWidth2
            // 
            this.lWidth2.AutoSize = true;
            this.lWidth2.ForeColor =System.Drawing.Color.FromArgb( 68, 68, 68);
            this.lWidth2.Location = new System.Drawing.Point(206, 214);
            this.lWidth2.Name = "lWidth2";
            this.lWidth2.Size = new System.Drawing.Size(42, 15);
            this.lWidth2.TabIndex = 35;
            this.lWidth2.Text = "Width:";
            // 
            // lTop2
            // 
            this.lTop2.AutoSize = true;
            this.lTop2.ForeColor =System.Drawing.Color.FromArgb( 68, 68, 68);
            this.lTop2.Location = new System.Drawing.Point(116, 214);
            this.lTop2.Name = "lTop2";
            this.lTop2.Size = new System.Drawing.Size(31, 15);
            this.lTop2.TabIndex = 34;
            this.lTop2.Text = "Top:";
            // 
            // lLeft2
            // 
            this.lLeft2.AutoSize = true;
            this.lLeft2.ForeColor =System.Drawing.Color.FromArgb( 68, 68, 68);
            this.lLeft2.Location = new System.Drawing.Point(27, 214);
            this.lLeft2.Name = "lLeft2";
            this.lLeft2.Size = new System.Drawing.Size(30, 15);
            this.lLeft2.TabIndex = 33;
            this.lLeft2.Text = "Left:";
            // 
            // OptionsPageInsertParameters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb( 250, 250, 250);
            this.Controls.Add(this.lHeight2);
            this.Controls.Add(this.lWidth2);
            this.Controls.Add(this.lTop2);
            this.Controls.Add(this.lLeft2);
            this.Controls.Add(this.customStrokeLine1);
            this.Controls.Add(this.tbDestinationAddressFontSize);
            this.Controls.Add(this.tbReturnAddressFontSize);
            this.Controls.Add(this.tbDestinationAddressHeight);
            this.Controls.Add(this.tbReturnAddressHeight);
            this.Controls.Add(this.tbDestinationAddressWidth);
            this.Controls.Add(this.tbReturnAddressWidth);
            this.Controls.Add(this.tbDestinationAddressTop);
            this.Controls.Add(this.tbReturnAddressTop);
            this.Controls.Add(this.tbDestinationAddressLeft);
            this.Controls.Add(this.tbReturnAddressLeft);
            this.Controls.Add(this.lFontSize2);
            this.Controls.Add(this.lFontSize);
            this.Controls.Add(this.lHeight);
            this.Controls.Add(this.lWidth);
            this.Controls.Add(this.lTop);
            this.Controls.Add(this.lLeft);
            this.Controls.Add(this.lReturnAddress);
            this.Controls.Add(this.lDestinationAddress);
            this.Controls.Add(this.customStrokeLineTop);
            this.Controls.Add(this.labelTitle);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "OptionsPageInsertParameters";
            this.Size = new System.Drawing.Size(500, 462);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// The two stroke lines divide the page into a title band (line at y 46), the return
        /// address section and the destination section (line at y 166).
        /// </summary>
        private CustomStrokeLine customStrokeLineTop;
        /// <summary>
        /// Public, unlike the other controls, so code outside the page can reach the heading. Its
        /// text always mirrors Description.
        /// </summary>
        public Label labelTitle;
        private Label lFontSize2;
        private Label lFontSize;
        private Label lHeight;
        private Label lWidth;
        private Label lTop;
        private Label lLeft;
        private Label lReturnAddress;
        private Label lDestinationAddress;
        /// <summary>
        /// Tab indices 0 to 4 run across the return address row and 5 to 9 across the destination
        /// row, each in the order Left, Top, Width, Height, Font size.
        /// </summary>
        private CustomTextBox tbReturnAddressLeft;
        private CustomTextBox tbDestinationAddressLeft;
        private CustomTextBox tbDestinationAddressTop;
        private CustomTextBox tbReturnAddressTop;
        private CustomTextBox tbDestinationAddressWidth;
        private CustomTextBox tbReturnAddressWidth;
        private CustomTextBox tbDestinationAddressHeight;
        private CustomTextBox tbReturnAddressHeight;
        private CustomTextBox tbDestinationAddressFontSize;
        private CustomTextBox tbReturnAddressFontSize;
        private CustomStrokeLine customStrokeLine1;
        /// <summary>
        /// Captions for the destination row. They get the same localized text as lLeft, lTop,
        /// lWidth and lHeight in the return row.
        /// </summary>
        private Label lHeight2;
        private Label lWidth2;
        private Label lTop2;
        private Label lLeft2;
    }
}

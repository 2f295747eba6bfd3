namespace DalneBex.Dialog
{
    partial class AddressForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddressForm));
            this.panelContent = new System.Windows.Forms.Panel();
            this.panelNavigation = new System.Windows.Forms.Panel();
            this.customStrokeLineTop = new DalneBex.Dialog.CustomControls.CustomStrokeLine();
            this.progressBar = new DalneBex.Dialog.CustomControls.CustomProgressBar();
            this.richTextCurrentRecord = new System.Windows.Forms.RichTextBox();
            this.chShowOnlyWithErrors = new DalneBex.Dialog.CustomControls.CustomCheckBox();
            this.tbCurrentRecord = new DalneBex.Dialog.CustomControls.CustomTextBox();
            this.labelValidateStatusRight = new System.Windows.Forms.Label();
            this.btnLast = new DalneBex.Dialog.CustomControls.CustomButton();
            this.panelProgress = new System.Windows.Forms.Panel();
            this.btnNext = new DalneBex.Dialog.CustomControls.CustomButton();
            this.btnPrior = new DalneBex.Dialog.CustomControls.CustomButton();
            this.labelValidateStatusLeft = new System.Windows.Forms.Label();
            this.btnFirst = new DalneBex.Dialog.CustomControls.CustomButton();
            this.addressPanel = new DalneBex.Dialog.Panels.FullAddressPanel();
            this.sydatiaFieldRelationsPanel1 = new DalneBex.Dialog.Panels.SydatiaFieldRelationsPanel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.pictureLogo = new System.Windows.Forms.PictureBox();
            this.buttonBack = new DalneBex.Dialog.CustomControls.CustomButton();
            this.buttonNext = new DalneBex.Dialog.CustomControls.CustomButton();
            this.buttonCancel = new DalneBex.Dialog.CustomControls.CustomButton();
            this.panelContent.SuspendLayout();
            this.panelNavigation.SuspendLayout();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.panelContent.Controls.Add(this.panelNavigation);
            this.panelContent.Controls.Add(this.addressPanel);
            this.panelContent.Controls.Add(this.sydatiaFieldRelationsPanel1);
            this.panelContent.Location = new System.Drawing.Point(0, 0);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(660, 486);
            this.panelContent.TabIndex = 0;
            // 
            // panelNavigation
            // 
            this.panelNavigation.Controls.Add(this.customStrokeLineTop);
            this.panelNavigation.Controls.Add(this.progressBar);
            this.panelNavigation.Controls.Add(this.richTextCurrentRecord);
            this.panelNavigation.Controls.Add(this.chShowOnlyWithErrors);
            this.panelNavigation.Controls.Add(this.tbCurrentRecord);
            this.panelNavigation.Controls.Add(this.labelValidateStatusRight);
            this.panelNavigation.Controls.Add(this.btnLast);
            this.panelNavigation.Controls.Add(this.panelProgress);
            this.panelNavigation.Controls.Add(this.btnNext);
            this.panelNavigation.Controls.Add(this.btnPrior);
            this.panelNavigation.Controls.Add(this.labelValidateStatusLeft);
            this.panelNavigation.Controls.Add(this.btnFirst);
            this.panelNavigation.Location = new System.Drawing.Point(0, 406);
            this.panelNavigation.Name = "panelNavigation";
            this.panelNavigation.Size = new System.Drawing.Size(660, 68);
            this.panelNavigation.TabIndex = 29;
            this.panelNavigation.Visible = false;
            // 
            // customStrokeLineTop
            // 
            this.customStrokeLineTop.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.customStrokeLineTop.Location = new System.Drawing.Point(12, 1);
            this.customStrokeLineTop.Name = "customStrokeLineTop";
            this.customStrokeLineTop.Size = new System.Drawing.Size(636, 1);
            this.customStrokeLineTop.Style = DalneBex.Dialog.CustomControls.CustomStrokeLineStyles.Stroke;
            this.customStrokeLineTop.TabIndex = 29;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.BorderStyle = DalneBex.Dialog.CustomControls.ProgressBorderStyle.None;
            this.progressBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.progressBar.Location = new System.Drawing.Point(0, 64);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(660, 3);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 25;
            this.progressBar.Value = 10;
            // 
            // richTextCurrentRecord
            // 
            this.richTextCurrentRecord.BackColor = System.Drawing.Color.White;
            this.richTextCurrentRecord.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextCurrentRecord.Location = new System.Drawing.Point(505, 13);
            this.richTextCurrentRecord.Multiline = false;
            this.richTextCurrentRecord.Name = "richTextCurrentRecord";
            this.richTextCurrentRecord.Size = new System.Drawing.Size(70, 14);
            this.richTextCurrentRecord.TabIndex = 22;
            this.richTextCurrentRecord.Text = "";
            this.richTextCurrentRecord.Enter += new System.EventHandler(this.onTextCurrentRecordFocused);
            this.richTextCurrentRecord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.onTextCurrentRecordKeyDown);
            this.richTextCurrentRecord.Leave += new System.EventHandler(this.onTextCurrentRecordFocusLeave);
            // 
            // chShowOnlyWithErrors
            // 
            this.chShowOnlyWithErrors.AutoSize = true;
            this.chShowOnlyWithErrors.Location = new System.Drawing.Point(30, 12);
            this.chShowOnlyWithErrors.Name = "chShowOnlyWithErrors";
            this.chShowOnlyWithErrors.Size = new System.Drawing.Size(260, 19);
            this.chShowOnlyWithErrors.TabIndex = 20;
            this.chShowOnlyWithErrors.Text = "Navigate between addresses with errors only";
            this.chShowOnlyWithErrors.UseVisualStyleBackColor = true;
            this.chShowOnlyWithErrors.CheckedChanged += new System.EventHandler(this.chShowOnlyWithErrors_CheckedChanged);
            // 
            // tbCurrentRecord
            // 
            this.tbCurrentRecord.BackColor = System.Drawing.Color.White;
            this.tbCurrentRecord.Location = new System.Drawing.Point(504, 10);
            this.tbCurrentRecord.Multiline = false;
            this.tbCurrentRecord.Name = "tbCurrentRecord";
            this.tbCurrentRecord.PasswordChar = '\0';
            this.tbCurrentRecord.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.tbCurrentRecord.PlaceholderText = "";
            this.tbCurrentRecord.Size = new System.Drawing.Size(72, 24);
            this.tbCurrentRecord.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
            this.tbCurrentRecord.TabIndex = 20;
            this.tbCurrentRecord.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbCurrentRecord.TooltipText = null;
            // 
            // labelValidateStatusRight
            // 
            this.labelValidateStatusRight.AutoSize = true;
            this.labelValidateStatusRight.BackColor = System.Drawing.Color.Transparent;
            this.labelValidateStatusRight.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelValidateStatusRight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(76)))), ((int)(((byte)(60)))));
            this.labelValidateStatusRight.Location = new System.Drawing.Point(45, 32);
            this.labelValidateStatusRight.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.labelValidateStatusRight.Name = "labelValidateStatusRight";
            this.labelValidateStatusRight.Size = new System.Drawing.Size(109, 15);
            this.labelValidateStatusRight.TabIndex = 27;
            this.labelValidateStatusRight.Text = "25 errors are found.";
            this.labelValidateStatusRight.Visible = false;
            // 
            // btnLast
            // 
            this.btnLast.Bordered = true;
            this.btnLast.HighlitedImage = global::DalneBex.Properties.Resources.nav_last_24;
            this.btnLast.Image = global::DalneBex.Properties.Resources.nav_last_24;
            this.btnLast.Location = new System.Drawing.Point(606, 10);
            this.btnLast.Name = "btnLast";
            this.btnLast.ResizeForDPI = true;
            this.btnLast.Selected = false;
            this.btnLast.Size = new System.Drawing.Size(24, 24);
            this.btnLast.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.btnLast.TabIndex = 19;
            this.btnLast.UseVisualStyleBackColor = true;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // panelProgress
            // 
            this.panelProgress.BackColor = System.Drawing.Color.White;
            this.panelProgress.Location = new System.Drawing.Point(0, 63);
            this.panelProgress.Name = "panelProgress";
            this.panelProgress.Size = new System.Drawing.Size(660, 5);
            this.panelProgress.TabIndex = 28;
            // 
            // btnNext
            // 
            this.btnNext.Bordered = true;
            this.btnNext.HighlitedImage = global::DalneBex.Properties.Resources.nav_next_24;
            this.btnNext.Image = global::DalneBex.Properties.Resources.nav_next_24;
            this.btnNext.Location = new System.Drawing.Point(579, 10);
            this.btnNext.Name = "btnNext";
            this.btnNext.ResizeForDPI = true;
            this.btnNext.Selected = false;
            this.btnNext.Size = new System.Drawing.Size(24, 24);
            this.btnNext.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.btnNext.TabIndex = 18;
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrior
            // 
            this.btnPrior.Bordered = true;
            this.btnPrior.HighlitedImage = global::DalneBex.Properties.Resources.nav_back_24;
            this.btnPrior.Image = global::DalneBex.Properties.Resources.nav_back_24;
            this.btnPrior.Location = new System.Drawing.Point(477, 10);
            this.btnPrior.Name = "btnPrior";
            this.btnPrior.ResizeForDPI = true;
            this.btnPrior.Selected = false;
            this.btnPrior.Size = new System.Drawing.Size(24, 24);
            this.btnPrior.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.btnPrior.TabIndex = 17;
            this.btnPrior.UseVisualStyleBackColor = true;
            this.btnPrior.Click += new System.EventHandler(this.btnPrior_Click);
            // 
            // labelValidateStatusLeft
            // 
            this.labelValidateStatusLeft.BackColor = System.Drawing.Color.Transparent;
            this.labelValidateStatusLeft.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelValidateStatusLeft.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.labelValidateStatusLeft.Location = new System.Drawing.Point(293, 44);
            this.labelValidateStatusLeft.Margin = new System.Windows.Forms.Padding(0);
            this.labelValidateStatusLeft.Name = "labelValidateStatusLeft";
            this.labelValidateStatusLeft.Size = new System.Drawing.Size(339, 15);
            this.labelValidateStatusLeft.TabIndex = 26;
            this.labelValidateStatusLeft.Text = "255 of 25,000 addresses are validated.";
            this.labelValidateStatusLeft.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelValidateStatusLeft.Visible = false;
            // 
            // btnFirst
            // 
            this.btnFirst.Bordered = true;
            this.btnFirst.HighlitedImage = global::DalneBex.Properties.Resources.nav_first_24;
            this.btnFirst.Image = global::DalneBex.Properties.Resources.nav_first_24;
            this.btnFirst.Location = new System.Drawing.Point(450, 10);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.ResizeForDPI = true;
            this.btnFirst.Selected = false;
            this.btnFirst.Size = new System.Drawing.Size(24, 24);
            this.btnFirst.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.btnFirst.TabIndex = 16;
            this.btnFirst.UseVisualStyleBackColor = true;
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // addressPanel
            // 
            this.addressPanel.Address = null;
            this.addressPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.addressPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.addressPanel.Location = new System.Drawing.Point(0, 0);
            this.addressPanel.Name = "addressPanel";
            this.addressPanel.ShowCaption = false;
            this.addressPanel.Size = new System.Drawing.Size(660, 472);
            this.addressPanel.TabIndex = 0;
            this.addressPanel.Title = "Return address";
            this.addressPanel.OnAddressSelected += new System.EventHandler(this.onAddressSelected);
            // 
            // sydatiaFieldRelationsPanel1
            // 
            this.sydatiaFieldRelationsPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.sydatiaFieldRelationsPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.sydatiaFieldRelationsPanel1.Location = new System.Drawing.Point(0, 0);
            this.sydatiaFieldRelationsPanel1.Name = "sydatiaFieldRelationsPanel1";
            this.sydatiaFieldRelationsPanel1.Size = new System.Drawing.Size(660, 472);
            this.sydatiaFieldRelationsPanel1.TabIndex = 23;
            this.sydatiaFieldRelationsPanel1.Visible = false;
            // 
            // panelButtons
            // 
            this.panelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.panelButtons.Controls.Add(this.pictureLogo);
            this.panelButtons.Controls.Add(this.buttonBack);
            this.panelButtons.Controls.Add(this.buttonNext);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Location = new System.Drawing.Point(0, 474);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(660, 60);
            this.panelButtons.TabIndex = 1;
            this.panelButtons.Paint += new System.Windows.Forms.PaintEventHandler(this.panelButtons_Paint);
            // 
            // pictureLogo
            // 
            this.pictureLogo.BackColor = System.Drawing.Color.Transparent;
            this.pictureLogo.BackgroundImage = global::DalneBex.Properties.Resources.logo_footer;
            this.pictureLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureLogo.Location = new System.Drawing.Point(0, 0);
            this.pictureLogo.Name = "pictureLogo";
            this.pictureLogo.Size = new System.Drawing.Size(250, 60);
            this.pictureLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureLogo.TabIndex = 3;
            this.pictureLogo.TabStop = false;
            // 
            // buttonBack
            // 
            this.buttonBack.Bordered = false;
            this.buttonBack.HighlitedImage = null;
            this.buttonBack.Image = null;
            this.buttonBack.Location = new System.Drawing.Point(384, 20);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.ResizeForDPI = true;
            this.buttonBack.Selected = false;
            this.buttonBack.Size = new System.Drawing.Size(78, 24);
            this.buttonBack.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.buttonBack.TabIndex = 0;
            this.buttonBack.Text = "<Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Visible = false;
            this.buttonBack.Click += new System.EventHandler(this.onReturnButtonClicked);
            // 
            // buttonNext
            // 
            this.buttonNext.Bordered = false;
            this.buttonNext.HighlitedImage = null;
            this.buttonNext.Image = null;
            this.buttonNext.Location = new System.Drawing.Point(468, 20);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.ResizeForDPI = true;
            this.buttonNext.Selected = false;
            this.buttonNext.Size = new System.Drawing.Size(78, 24);
            this.buttonNext.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Red;
            this.buttonNext.TabIndex = 1;
            this.buttonNext.Text = "Next>";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.onButtonNextClicked);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Bordered = false;
            this.buttonCancel.HighlitedImage = null;
            this.buttonCancel.Image = null;
            this.buttonCancel.Location = new System.Drawing.Point(552, 20);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.ResizeForDPI = true;
            this.buttonCancel.Selected = false;
            this.buttonCancel.Size = new System.Drawing.Size(78, 24);
            this.buttonCancel.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.onCancelButtonClicked);
            // 
            // AddressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.ClientSize = new System.Drawing.Size(660, 534);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelContent);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddressForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Envelopes with sydatia";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.AddressForm_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddressForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EnvelopesAddressFormNew_FormClosed);
            this.Shown += new System.EventHandler(this.EnvelopesAddressFormNew_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EnvelopesAddressFormNew_KeyDown);
            this.panelContent.ResumeLayout(false);
            this.panelNavigation.ResumeLayout(false);
            this.panelNavigation.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelContent;
        private System.Windows.Forms.Panel panelButtons;
        private DalneBex.Dialog.CustomControls.CustomButton buttonCancel;
        private DalneBex.Dialog.CustomControls.CustomButton buttonNext;
        private DalneBex.Dialog.CustomControls.CustomButton buttonBack;
        private System.Windows.Forms.PictureBox pictureLogo;
        public DalneBex.Dialog.Panels.FullAddressPanel addressPanel;
        private DalneBex.Dialog.CustomControls.CustomButton btnFirst;
        private DalneBex.Dialog.CustomControls.CustomTextBox tbCurrentRecord;
        private DalneBex.Dialog.CustomControls.CustomButton btnLast;
        private DalneBex.Dialog.CustomControls.CustomButton btnNext;
        private DalneBex.Dialog.CustomControls.CustomButton btnPrior;
        private DalneBex.Dialog.CustomControls.CustomCheckBox chShowOnlyWithErrors;
        private System.Windows.Forms.RichTextBox richTextCurrentRecord;
        private DalneBex.Dialog.Panels.SydatiaFieldRelationsPanel sydatiaFieldRelationsPanel1;
        private DalneBex.Dialog.CustomControls.CustomProgressBar progressBar;
        private System.Windows.Forms.Label labelValidateStatusLeft;
        private System.Windows.Forms.Label labelValidateStatusRight;
        private System.Windows.Forms.Panel panelProgress;
        private System.Windows.Forms.Panel panelNavigation;
        private DalneBex.Dialog.CustomControls.CustomStrokeLine customStrokeLineTop;
    }
}

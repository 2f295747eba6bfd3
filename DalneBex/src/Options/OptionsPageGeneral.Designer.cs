namespace DalneBex.Options
{
    partial class OptionsPageGeneral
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsPageGeneral));
            this.customStrokeLineTop = new DalneBex.Dialog.CustomControls.CustomStrokeLine();
            this.labelTitle = new System.Windows.Forms.Label();
            this.cbIntercept = new DalneBex.Dialog.CustomControls.CustomCheckBox();
            this.buttonUpdate = new DalneBex.Dialog.CustomControls.CustomButton();
            this.cbCheckUpdatesOnStartup = new DalneBex.Dialog.CustomControls.CustomCheckBox();
            this.tbLocalizationFile = new System.Windows.Forms.TextBox();
            this.laLocalizationFile = new System.Windows.Forms.Label();
            this.customStrokeLine1 = new DalneBex.Dialog.CustomControls.CustomStrokeLine();
            this.cbOptionLanguage = new DalneBex.Dialog.CustomControls.CustomDropDown();
            this.lLanguage = new System.Windows.Forms.Label();
            this.pictureBoxUpdate = new System.Windows.Forms.PictureBox();
            this.linkChanges = new System.Windows.Forms.LinkLabel();
            this.labelVersionStatus = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.btnLocalizationFile = new DalneBex.Dialog.CustomControls.CustomButton();
            this.buttonSaveLog = new DalneBex.Dialog.CustomControls.CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpdate)).BeginInit();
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
            this.labelTitle.Size = new System.Drawing.Size(64, 21);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "General";
            // 
            // cbIntercept
            // 
            this.cbIntercept.AutoSize = true;
            this.cbIntercept.Location = new System.Drawing.Point(31, 68);
            this.cbIntercept.Name = "cbIntercept";
            this.cbIntercept.Size = new System.Drawing.Size(166, 19);
            this.cbIntercept.TabIndex = 2;
            this.cbIntercept.Text = "Intercept standard buttons";
            this.cbIntercept.UseVisualStyleBackColor = true;
            this.cbIntercept.CheckedChanged += new System.EventHandler(this.onInterceptChechedChanged);
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Bordered = false;
            this.buttonUpdate.HighlitedImage = null;
            this.buttonUpdate.Image = null;
            this.buttonUpdate.Location = new System.Drawing.Point(31, 253);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.ResizeForDPI = true;
            this.buttonUpdate.Selected = false;
            this.buttonUpdate.Size = new System.Drawing.Size(158, 24);
            this.buttonUpdate.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.buttonUpdate.TabIndex = 8;
            this.buttonUpdate.Text = "Update sydatia add-in";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.onUpdateClicked);
            // 
            // cbCheckUpdatesOnStartup
            // 
            this.cbCheckUpdatesOnStartup.AutoSize = true;
            this.cbCheckUpdatesOnStartup.Location = new System.Drawing.Point(31, 290);
            this.cbCheckUpdatesOnStartup.Name = "cbCheckUpdatesOnStartup";
            this.cbCheckUpdatesOnStartup.Size = new System.Drawing.Size(161, 19);
            this.cbCheckUpdatesOnStartup.TabIndex = 9;
            this.cbCheckUpdatesOnStartup.Text = "Check updates on startup";
            this.cbCheckUpdatesOnStartup.UseVisualStyleBackColor = true;
            this.cbCheckUpdatesOnStartup.CheckedChanged += new System.EventHandler(this.onCheckUpdatesCheckedChanged);
            // 
            // tbLocalizationFile
            // 
            this.tbLocalizationFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.tbLocalizationFile.Location = new System.Drawing.Point(31, 405);
            this.tbLocalizationFile.Name = "tbLocalizationFile";
            this.tbLocalizationFile.Size = new System.Drawing.Size(361, 23);
            this.tbLocalizationFile.TabIndex = 12;
            this.tbLocalizationFile.Visible = false;
            this.tbLocalizationFile.TextChanged += new System.EventHandler(this.onLocalizationFileTextChanged);
            // 
            // laLocalizationFile
            // 
            this.laLocalizationFile.AutoSize = true;
            this.laLocalizationFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.laLocalizationFile.Location = new System.Drawing.Point(28, 383);
            this.laLocalizationFile.Name = "laLocalizationFile";
            this.laLocalizationFile.Size = new System.Drawing.Size(216, 15);
            this.laLocalizationFile.TabIndex = 11;
            this.laLocalizationFile.Text = "Temporary option. Localization xml file:";
            this.laLocalizationFile.Visible = false;
            // 
            // customStrokeLine1
            // 
            this.customStrokeLine1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.customStrokeLine1.Location = new System.Drawing.Point(12, 166);
            this.customStrokeLine1.Name = "customStrokeLine1";
            this.customStrokeLine1.Size = new System.Drawing.Size(476, 1);
            this.customStrokeLine1.Style = DalneBex.Dialog.CustomControls.CustomStrokeLineStyles.Stroke;
            this.customStrokeLine1.TabIndex = 14;
            // 
            // cbOptionLanguage
            // 
            this.cbOptionLanguage.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("cbOptionLanguage.Items")));
            this.cbOptionLanguage.Location = new System.Drawing.Point(31, 121);
            this.cbOptionLanguage.Name = "cbOptionLanguage";
            this.cbOptionLanguage.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.cbOptionLanguage.SelectedIndex = 0;
            this.cbOptionLanguage.Size = new System.Drawing.Size(138, 24);
            this.cbOptionLanguage.TabIndex = 4;
            this.cbOptionLanguage.SelectionChangeCommitted += new System.EventHandler(this.onLanguageSelectedIndexChanged);
            // 
            // lLanguage
            // 
            this.lLanguage.AutoSize = true;
            this.lLanguage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.lLanguage.Location = new System.Drawing.Point(28, 100);
            this.lLanguage.Margin = new System.Windows.Forms.Padding(3);
            this.lLanguage.Name = "lLanguage";
            this.lLanguage.Size = new System.Drawing.Size(62, 15);
            this.lLanguage.TabIndex = 3;
            this.lLanguage.Text = "Language:";
            // 
            // pictureBoxUpdate
            // 
            this.pictureBoxUpdate.Image = global::DalneBex.Properties.Resources.no_update;
            this.pictureBoxUpdate.Location = new System.Drawing.Point(31, 210);
            this.pictureBoxUpdate.Name = "pictureBoxUpdate";
            this.pictureBoxUpdate.Size = new System.Drawing.Size(13, 13);
            this.pictureBoxUpdate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxUpdate.TabIndex = 20;
            this.pictureBoxUpdate.TabStop = false;
            // 
            // linkChanges
            // 
            this.linkChanges.AutoSize = true;
            this.linkChanges.BackColor = System.Drawing.Color.Transparent;
            this.linkChanges.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.linkChanges.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(115)))), ((int)(((byte)(177)))));
            this.linkChanges.Location = new System.Drawing.Point(48, 226);
            this.linkChanges.Margin = new System.Windows.Forms.Padding(0);
            this.linkChanges.Name = "linkChanges";
            this.linkChanges.Size = new System.Drawing.Size(72, 15);
            this.linkChanges.TabIndex = 7;
            this.linkChanges.TabStop = true;
            this.linkChanges.Text = "See changes";
            this.linkChanges.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(115)))), ((int)(((byte)(177)))));
            this.linkChanges.Click += new System.EventHandler(this.onChangesLinkClicked);
            // 
            // labelVersionStatus
            // 
            this.labelVersionStatus.AutoSize = true;
            this.labelVersionStatus.BackColor = System.Drawing.Color.Transparent;
            this.labelVersionStatus.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelVersionStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.labelVersionStatus.Location = new System.Drawing.Point(46, 208);
            this.labelVersionStatus.Margin = new System.Windows.Forms.Padding(0);
            this.labelVersionStatus.Name = "labelVersionStatus";
            this.labelVersionStatus.Size = new System.Drawing.Size(253, 15);
            this.labelVersionStatus.TabIndex = 6;
            this.labelVersionStatus.Text = "The latest version of add-in is already installed.";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.labelVersion.Location = new System.Drawing.Point(28, 184);
            this.labelVersion.Margin = new System.Windows.Forms.Padding(0);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(82, 15);
            this.labelVersion.TabIndex = 5;
            this.labelVersion.Text = "Version 1.0.0.0";
            // 
            // btnLocalizationFile
            // 
            this.btnLocalizationFile.Bordered = false;
            this.btnLocalizationFile.HighlitedImage = null;
            this.btnLocalizationFile.Image = null;
            this.btnLocalizationFile.Location = new System.Drawing.Point(398, 404);
            this.btnLocalizationFile.Name = "btnLocalizationFile";
            this.btnLocalizationFile.ResizeForDPI = true;
            this.btnLocalizationFile.Selected = false;
            this.btnLocalizationFile.Size = new System.Drawing.Size(70, 24);
            this.btnLocalizationFile.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.btnLocalizationFile.TabIndex = 13;
            this.btnLocalizationFile.Text = "Select";
            this.btnLocalizationFile.UseVisualStyleBackColor = true;
            this.btnLocalizationFile.Visible = false;
            this.btnLocalizationFile.Click += new System.EventHandler(this.onSelectFileClick);
            // 
            // buttonSaveLog
            // 
            this.buttonSaveLog.Bordered = false;
            this.buttonSaveLog.HighlitedImage = null;
            this.buttonSaveLog.Image = null;
            this.buttonSaveLog.Location = new System.Drawing.Point(195, 253);
            this.buttonSaveLog.Name = "buttonSaveLog";
            this.buttonSaveLog.ResizeForDPI = true;
            this.buttonSaveLog.Selected = false;
            this.buttonSaveLog.Size = new System.Drawing.Size(158, 24);
            this.buttonSaveLog.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.buttonSaveLog.TabIndex = 21;
            this.buttonSaveLog.Text = "Save Log";
            this.buttonSaveLog.UseVisualStyleBackColor = true;
            this.buttonSaveLog.Visible = false;
            this.buttonSaveLog.Click += new System.EventHandler(this.onSaveLogClicked);
            // 
            // OptionsPageGeneral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.buttonSaveLog);
            this.Controls.Add(this.btnLocalizationFile);
            this.Controls.Add(this.pictureBoxUpdate);
            this.Controls.Add(this.linkChanges);
            this.Controls.Add(this.labelVersionStatus);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.lLanguage);
            this.Controls.Add(this.cbOptionLanguage);
            this.Controls.Add(this.customStrokeLine1);
            this.Controls.Add(this.laLocalizationFile);
            this.Controls.Add(this.tbLocalizationFile);
            this.Controls.Add(this.cbCheckUpdatesOnStartup);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.cbIntercept);
            this.Controls.Add(this.customStrokeLineTop);
            this.Controls.Add(this.labelTitle);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "OptionsPageGeneral";
            this.Size = new System.Drawing.Size(500, 462);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpdate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DalneBex.Dialog.CustomControls.CustomStrokeLine customStrokeLineTop;
        public System.Windows.Forms.Label labelTitle;
        private DalneBex.Dialog.CustomControls.CustomCheckBox cbIntercept;
        public DalneBex.Dialog.CustomControls.CustomButton buttonUpdate;
        private DalneBex.Dialog.CustomControls.CustomCheckBox cbCheckUpdatesOnStartup;
        private System.Windows.Forms.TextBox tbLocalizationFile;
        private System.Windows.Forms.Label laLocalizationFile;
        private DalneBex.Dialog.CustomControls.CustomStrokeLine customStrokeLine1;
        private DalneBex.Dialog.CustomControls.CustomDropDown cbOptionLanguage;
        private System.Windows.Forms.Label lLanguage;
        private System.Windows.Forms.PictureBox pictureBoxUpdate;
        private System.Windows.Forms.LinkLabel linkChanges;
        public System.Windows.Forms.Label labelVersionStatus;
        public System.Windows.Forms.Label labelVersion;
        public DalneBex.Dialog.CustomControls.CustomButton btnLocalizationFile;
        private DalneBex.Dialog.CustomControls.CustomButton buttonSaveLog;
    }
}

namespace DalneBex.Dialog
{
    partial class AboutForm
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
            this.labelVersion = new System.Windows.Forms.Label();
            this.pictureBoxUpdate = new System.Windows.Forms.PictureBox();
            this.labelVersionStatus = new System.Windows.Forms.Label();
            this.linkChanges = new System.Windows.Forms.LinkLabel();
            this.buttonUpdate = new DalneBex.Dialog.CustomControls.CustomButton();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.pictureLogo = new System.Windows.Forms.PictureBox();
            this.buttonOK = new DalneBex.Dialog.CustomControls.CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpdate)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.labelVersion.Location = new System.Drawing.Point(28, 24);
            this.labelVersion.Margin = new System.Windows.Forms.Padding(0);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(82, 15);
            this.labelVersion.TabIndex = 0;
            this.labelVersion.Text = "Version 1.0.0.0";
            // 
            // pictureBoxUpdate
            // 
            this.pictureBoxUpdate.Image = global::DalneBex.Properties.Resources.no_update;
            this.pictureBoxUpdate.Location = new System.Drawing.Point(31, 50);
            this.pictureBoxUpdate.Name = "pictureBoxUpdate";
            this.pictureBoxUpdate.Size = new System.Drawing.Size(13, 13);
            this.pictureBoxUpdate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxUpdate.TabIndex = 1;
            this.pictureBoxUpdate.TabStop = false;
            // 
            // labelVersionStatus
            // 
            this.labelVersionStatus.AutoSize = true;
            this.labelVersionStatus.BackColor = System.Drawing.Color.Transparent;
            this.labelVersionStatus.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelVersionStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.labelVersionStatus.Location = new System.Drawing.Point(46, 48);
            this.labelVersionStatus.Margin = new System.Windows.Forms.Padding(0);
            this.labelVersionStatus.Name = "labelVersionStatus";
            this.labelVersionStatus.Size = new System.Drawing.Size(253, 15);
            this.labelVersionStatus.TabIndex = 2;
            this.labelVersionStatus.Text = "The latest version of add-in is already installed.";
            // 
            // linkChanges
            // 
            this.linkChanges.AutoSize = true;
            this.linkChanges.BackColor = System.Drawing.Color.Transparent;
            this.linkChanges.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.linkChanges.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(115)))), ((int)(((byte)(177)))));
            this.linkChanges.Location = new System.Drawing.Point(48, 66);
            this.linkChanges.Margin = new System.Windows.Forms.Padding(0);
            this.linkChanges.Name = "linkChanges";
            this.linkChanges.Size = new System.Drawing.Size(72, 15);
            this.linkChanges.TabIndex = 3;
            this.linkChanges.TabStop = true;
            this.linkChanges.Text = "See changes";
            this.linkChanges.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(115)))), ((int)(((byte)(177)))));
            this.linkChanges.Click += new System.EventHandler(this.onChangesLinkClicked);
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Bordered = false;
            this.buttonUpdate.HighlitedImage = null;
            this.buttonUpdate.Image = null;
            this.buttonUpdate.Location = new System.Drawing.Point(31, 92);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.ResizeForDPI = true;
            this.buttonUpdate.Selected = false;
            this.buttonUpdate.Size = new System.Drawing.Size(158, 24);
            this.buttonUpdate.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.buttonUpdate.TabIndex = 4;
            this.buttonUpdate.Text = "Update sydatia add-in";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.onUpdateClicked);
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.panelButtons.Controls.Add(this.pictureLogo);
            this.panelButtons.Controls.Add(this.buttonOK);
            this.panelButtons.Location = new System.Drawing.Point(0, 130);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(400, 60);
            this.panelButtons.TabIndex = 5;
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
            this.pictureLogo.TabIndex = 1;
            this.pictureLogo.TabStop = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Bordered = false;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.HighlitedImage = null;
            this.buttonOK.Image = null;
            this.buttonOK.Location = new System.Drawing.Point(292, 20);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.ResizeForDPI = true;
            this.buttonOK.Selected = false;
            this.buttonOK.Size = new System.Drawing.Size(78, 24);
            this.buttonOK.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // AboutForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(400, 190);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.linkChanges);
            this.Controls.Add(this.labelVersionStatus);
            this.Controls.Add(this.pictureBoxUpdate);
            this.Controls.Add(this.labelVersion);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About";
            this.Shown += new System.EventHandler(this.onFormShown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpdate)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.PictureBox pictureBoxUpdate;
        private System.Windows.Forms.Label labelVersionStatus;
        private System.Windows.Forms.LinkLabel linkChanges;
        private DalneBex.Dialog.CustomControls.CustomButton buttonUpdate;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.PictureBox pictureLogo;
        private DalneBex.Dialog.CustomControls.CustomButton buttonOK;
    }
}

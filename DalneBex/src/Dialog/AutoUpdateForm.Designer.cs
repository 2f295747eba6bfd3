namespace DalneBex.Dialog
{
    partial class AutoUpdateForm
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
            this.pictureBoxImage = new System.Windows.Forms.PictureBox();
            this.labelText = new System.Windows.Forms.Label();
            this.checkBoxCheckUpdates = new DalneBex.Dialog.CustomControls.CustomCheckBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonYes = new DalneBex.Dialog.CustomControls.CustomButton();
            this.buttonNo = new DalneBex.Dialog.CustomControls.CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxImage
            // 
            this.pictureBoxImage.Location = new System.Drawing.Point(14, 14);
            this.pictureBoxImage.Name = "pictureBoxImage";
            this.pictureBoxImage.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxImage.TabIndex = 0;
            this.pictureBoxImage.TabStop = false;
            // 
            // labelText
            // 
            this.labelText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.labelText.Location = new System.Drawing.Point(60, 14);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(346, 32);
            this.labelText.TabIndex = 1;
            this.labelText.Text = "A new version of the add-in is available.";
            this.labelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxCheckUpdates
            // 
            this.checkBoxCheckUpdates.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.checkBoxCheckUpdates.Location = new System.Drawing.Point(60, 56);
            this.checkBoxCheckUpdates.Name = "checkBoxCheckUpdates";
            this.checkBoxCheckUpdates.Size = new System.Drawing.Size(346, 24);
            this.checkBoxCheckUpdates.TabIndex = 2;
            this.checkBoxCheckUpdates.Text = "Check updates on startup";
            this.checkBoxCheckUpdates.UseVisualStyleBackColor = true;
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.panelButtons.Controls.Add(this.buttonYes);
            this.panelButtons.Controls.Add(this.buttonNo);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 90);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(420, 60);
            this.panelButtons.TabIndex = 3;
            // 
            // buttonYes
            // 
            this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonYes.HighlitedImage = null;
            this.buttonYes.Image = null;
            this.buttonYes.Location = new System.Drawing.Point(164, 19);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Selected = false;
            this.buttonYes.Size = new System.Drawing.Size(158, 24);
            this.buttonYes.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Red;
            this.buttonYes.TabIndex = 0;
            this.buttonYes.Text = "Update sydatia add-in";
            this.buttonYes.UseVisualStyleBackColor = true;
            // 
            // buttonNo
            // 
            this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonNo.HighlitedImage = null;
            this.buttonNo.Image = null;
            this.buttonNo.Location = new System.Drawing.Point(328, 19);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Selected = false;
            this.buttonNo.Size = new System.Drawing.Size(78, 24);
            this.buttonNo.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.buttonNo.TabIndex = 1;
            this.buttonNo.Text = "Cancel";
            this.buttonNo.UseVisualStyleBackColor = true;
            // 
            // AutoUpdateForm
            // 
            this.AcceptButton = this.buttonYes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.CancelButton = this.buttonNo;
            this.ClientSize = new System.Drawing.Size(420, 150);
            this.Controls.Add(this.checkBoxCheckUpdates);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.pictureBoxImage);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoUpdateForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AutoUpdateForm";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxImage;
        private System.Windows.Forms.Label labelText;
        private DalneBex.Dialog.CustomControls.CustomCheckBox checkBoxCheckUpdates;
        private System.Windows.Forms.Panel panelButtons;
        private DalneBex.Dialog.CustomControls.CustomButton buttonYes;
        private DalneBex.Dialog.CustomControls.CustomButton buttonNo;
    }
}

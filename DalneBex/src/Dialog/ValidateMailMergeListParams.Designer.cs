namespace DalneBex.Dialog
{
    partial class ValidateMailMergeListParams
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
            this.chValidateMailMergeList = new DalneBex.Dialog.CustomControls.CustomCheckBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonOK = new DalneBex.Dialog.CustomControls.CustomButton();
            this.buttonCancel = new DalneBex.Dialog.CustomControls.CustomButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // chValidateMailMergeList
            // 
            this.chValidateMailMergeList.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.chValidateMailMergeList.Location = new System.Drawing.Point(14, 20);
            this.chValidateMailMergeList.Name = "chValidateMailMergeList";
            this.chValidateMailMergeList.Size = new System.Drawing.Size(346, 24);
            this.chValidateMailMergeList.TabIndex = 0;
            this.chValidateMailMergeList.Text = "Validate the mail merge recipient list";
            this.chValidateMailMergeList.UseVisualStyleBackColor = true;
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.panelButtons.Controls.Add(this.buttonOK);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 64);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(374, 60);
            this.panelButtons.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.HighlitedImage = null;
            this.buttonOK.Image = null;
            this.buttonOK.Location = new System.Drawing.Point(197, 19);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Selected = false;
            this.buttonOK.Size = new System.Drawing.Size(78, 24);
            this.buttonOK.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Red;
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.onOKClicked);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.HighlitedImage = null;
            this.buttonCancel.Image = null;
            this.buttonCancel.Location = new System.Drawing.Point(281, 19);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Selected = false;
            this.buttonCancel.Size = new System.Drawing.Size(78, 24);
            this.buttonCancel.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ValidateMailMergeListParams
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(374, 124);
            this.Controls.Add(this.chValidateMailMergeList);
            this.Controls.Add(this.panelButtons);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ValidateMailMergeListParams";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Validate Recipient List";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DalneBex.Dialog.CustomControls.CustomCheckBox chValidateMailMergeList;
        private System.Windows.Forms.Panel panelButtons;
        private DalneBex.Dialog.CustomControls.CustomButton buttonOK;
        private DalneBex.Dialog.CustomControls.CustomButton buttonCancel;
    }
}

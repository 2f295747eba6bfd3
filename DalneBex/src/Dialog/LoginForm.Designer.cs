namespace DalneBex.Dialog
{
    partial class LoginForm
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
            this.labelProxyName = new System.Windows.Forms.Label();
            this.textBoxUserName = new DalneBex.Dialog.CustomControls.CustomTextBox();
            this.textBoxPassword = new DalneBex.Dialog.CustomControls.CustomTextBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonOK = new DalneBex.Dialog.CustomControls.CustomButton();
            this.buttonCancel = new DalneBex.Dialog.CustomControls.CustomButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelProxyName
            // 
            this.labelProxyName.AutoEllipsis = true;
            this.labelProxyName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelProxyName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.labelProxyName.Location = new System.Drawing.Point(14, 14);
            this.labelProxyName.Name = "labelProxyName";
            this.labelProxyName.Size = new System.Drawing.Size(346, 20);
            this.labelProxyName.TabIndex = 0;
            this.labelProxyName.Text = "Proxy";
            this.labelProxyName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.BackColor = System.Drawing.Color.White;
            this.textBoxUserName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.textBoxUserName.Location = new System.Drawing.Point(14, 44);
            this.textBoxUserName.Multiline = false;
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.textBoxUserName.PasswordChar = '\0';
            this.textBoxUserName.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.textBoxUserName.PlaceholderText = "User name";
            this.textBoxUserName.Size = new System.Drawing.Size(346, 24);
            this.textBoxUserName.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
            this.textBoxUserName.TabIndex = 1;
            this.textBoxUserName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxUserName.TooltipText = null;
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.BackColor = System.Drawing.Color.White;
            this.textBoxPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.textBoxPassword.Location = new System.Drawing.Point(14, 78);
            this.textBoxPassword.Multiline = false;
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.textBoxPassword.PlaceholderText = "Password";
            this.textBoxPassword.Size = new System.Drawing.Size(346, 24);
            this.textBoxPassword.Style = DalneBex.Dialog.CustomControls.CustomTextBoxStyles.None;
            this.textBoxPassword.TabIndex = 2;
            this.textBoxPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxPassword.TooltipText = null;
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.panelButtons.Controls.Add(this.buttonOK);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 116);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(374, 60);
            this.panelButtons.TabIndex = 3;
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
            // LoginForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(374, 176);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.textBoxUserName);
            this.Controls.Add(this.labelProxyName);
            this.Controls.Add(this.panelButtons);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LoginForm";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelProxyName;
        private DalneBex.Dialog.CustomControls.CustomTextBox textBoxUserName;
        private DalneBex.Dialog.CustomControls.CustomTextBox textBoxPassword;
        private System.Windows.Forms.Panel panelButtons;
        private DalneBex.Dialog.CustomControls.CustomButton buttonOK;
        private DalneBex.Dialog.CustomControls.CustomButton buttonCancel;
    }
}

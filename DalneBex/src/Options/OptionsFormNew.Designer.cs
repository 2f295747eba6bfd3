namespace DalneBex.Options
{
    partial class OptionsFormNew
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
            this.panelMenu = new System.Windows.Forms.Panel();
            this.buttonPageGeneral = new DalneBex.Dialog.CustomControls.CustomButton();
            this.buttonPageInsertParameters = new DalneBex.Dialog.CustomControls.CustomButton();
            this.buttonPageReturnAddress = new DalneBex.Dialog.CustomControls.CustomButton();
            this.buttonPageDeveloper = new DalneBex.Dialog.CustomControls.CustomButton();
            this.optionsPageGeneral = new DalneBex.Options.OptionsPageGeneral();
            this.optionsPageInsertParameters = new DalneBex.Options.OptionsPageInsertParameters();
            this.optionsPageReturnAddress = new DalneBex.Options.OptionsPageReturnAddress();
            this.optionsPageDeveloper = new DalneBex.Options.OptionsPageDeveloper();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.pictureLogo = new System.Windows.Forms.PictureBox();
            this.buttonOK = new DalneBex.Dialog.CustomControls.CustomButton();
            this.buttonCancel = new DalneBex.Dialog.CustomControls.CustomButton();
            this.panelMenu.SuspendLayout();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMenu
            // 
            this.panelMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.panelMenu.Controls.Add(this.buttonPageGeneral);
            this.panelMenu.Controls.Add(this.buttonPageInsertParameters);
            this.panelMenu.Controls.Add(this.buttonPageReturnAddress);
            this.panelMenu.Controls.Add(this.buttonPageDeveloper);
            this.panelMenu.Location = new System.Drawing.Point(0, 0);
            this.panelMenu.Name = "panelMenu";
            this.panelMenu.Size = new System.Drawing.Size(170, 462);
            this.panelMenu.TabIndex = 0;
            // 
            // buttonPageGeneral
            // 
            this.buttonPageGeneral.Bordered = false;
            this.buttonPageGeneral.HighlitedImage = null;
            this.buttonPageGeneral.Image = null;
            this.buttonPageGeneral.Location = new System.Drawing.Point(12, 14);
            this.buttonPageGeneral.Name = "buttonPageGeneral";
            this.buttonPageGeneral.ResizeForDPI = true;
            this.buttonPageGeneral.Selected = false;
            this.buttonPageGeneral.Size = new System.Drawing.Size(146, 24);
            this.buttonPageGeneral.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.buttonPageGeneral.TabIndex = 0;
            this.buttonPageGeneral.Text = "General";
            this.buttonPageGeneral.UseVisualStyleBackColor = true;
            this.buttonPageGeneral.Click += new System.EventHandler(this.onPageButtonClicked);
            // 
            // buttonPageInsertParameters
            // 
            this.buttonPageInsertParameters.Bordered = false;
            this.buttonPageInsertParameters.HighlitedImage = null;
            this.buttonPageInsertParameters.Image = null;
            this.buttonPageInsertParameters.Location = new System.Drawing.Point(12, 44);
            this.buttonPageInsertParameters.Name = "buttonPageInsertParameters";
            this.buttonPageInsertParameters.ResizeForDPI = true;
            this.buttonPageInsertParameters.Selected = false;
            this.buttonPageInsertParameters.Size = new System.Drawing.Size(146, 24);
            this.buttonPageInsertParameters.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.buttonPageInsertParameters.TabIndex = 1;
            this.buttonPageInsertParameters.Text = "Insert parameters";
            this.buttonPageInsertParameters.UseVisualStyleBackColor = true;
            this.buttonPageInsertParameters.Click += new System.EventHandler(this.onPageButtonClicked);
            // 
            // buttonPageReturnAddress
            // 
            this.buttonPageReturnAddress.Bordered = false;
            this.buttonPageReturnAddress.HighlitedImage = null;
            this.buttonPageReturnAddress.Image = null;
            this.buttonPageReturnAddress.Location = new System.Drawing.Point(12, 74);
            this.buttonPageReturnAddress.Name = "buttonPageReturnAddress";
            this.buttonPageReturnAddress.ResizeForDPI = true;
            this.buttonPageReturnAddress.Selected = false;
            this.buttonPageReturnAddress.Size = new System.Drawing.Size(146, 24);
            this.buttonPageReturnAddress.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.buttonPageReturnAddress.TabIndex = 2;
            this.buttonPageReturnAddress.Text = "Return address";
            this.buttonPageReturnAddress.UseVisualStyleBackColor = true;
            this.buttonPageReturnAddress.Click += new System.EventHandler(this.onPageButtonClicked);
            // 
            // buttonPageDeveloper
            // 
            this.buttonPageDeveloper.Bordered = false;
            this.buttonPageDeveloper.HighlitedImage = null;
            this.buttonPageDeveloper.Image = null;
            this.buttonPageDeveloper.Location = new System.Drawing.Point(12, 104);
            this.buttonPageDeveloper.Name = "buttonPageDeveloper";
            this.buttonPageDeveloper.ResizeForDPI = true;
            this.buttonPageDeveloper.Selected = false;
            this.buttonPageDeveloper.Size = new System.Drawing.Size(146, 24);
            this.buttonPageDeveloper.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.buttonPageDeveloper.TabIndex = 3;
            this.buttonPageDeveloper.Text = "Developer";
            this.buttonPageDeveloper.UseVisualStyleBackColor = true;
            this.buttonPageDeveloper.Visible = false;
            this.buttonPageDeveloper.Click += new System.EventHandler(this.onPageButtonClicked);
            // 
            // optionsPageGeneral
            // 
            this.optionsPageGeneral.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.optionsPageGeneral.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.optionsPageGeneral.Location = new System.Drawing.Point(170, 0);
            this.optionsPageGeneral.Name = "optionsPageGeneral";
            this.optionsPageGeneral.Size = new System.Drawing.Size(500, 462);
            this.optionsPageGeneral.TabIndex = 1;
            this.optionsPageGeneral.Visible = false;
            // 
            // optionsPageInsertParameters
            // 
            this.optionsPageInsertParameters.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.optionsPageInsertParameters.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.optionsPageInsertParameters.Location = new System.Drawing.Point(170, 0);
            this.optionsPageInsertParameters.Name = "optionsPageInsertParameters";
            this.optionsPageInsertParameters.Size = new System.Drawing.Size(500, 462);
            this.optionsPageInsertParameters.TabIndex = 2;
            this.optionsPageInsertParameters.Visible = false;
            // 
            // optionsPageReturnAddress
            // 
            this.optionsPageReturnAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.optionsPageReturnAddress.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.optionsPageReturnAddress.Location = new System.Drawing.Point(170, 0);
            this.optionsPageReturnAddress.Name = "optionsPageReturnAddress";
            this.optionsPageReturnAddress.Size = new System.Drawing.Size(500, 462);
            this.optionsPageReturnAddress.TabIndex = 3;
            this.optionsPageReturnAddress.Visible = false;
            // 
            // optionsPageDeveloper
            // 
            this.optionsPageDeveloper.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.optionsPageDeveloper.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.optionsPageDeveloper.Location = new System.Drawing.Point(170, 0);
            this.optionsPageDeveloper.Name = "optionsPageDeveloper";
            this.optionsPageDeveloper.Size = new System.Drawing.Size(500, 462);
            this.optionsPageDeveloper.TabIndex = 4;
            this.optionsPageDeveloper.Visible = false;
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(237)))));
            this.panelButtons.Controls.Add(this.pictureLogo);
            this.panelButtons.Controls.Add(this.buttonOK);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Location = new System.Drawing.Point(0, 462);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(670, 60);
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
            this.pictureLogo.TabIndex = 2;
            this.pictureLogo.TabStop = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Bordered = false;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.HighlitedImage = null;
            this.buttonOK.Image = null;
            this.buttonOK.Location = new System.Drawing.Point(476, 20);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.ResizeForDPI = true;
            this.buttonOK.Selected = false;
            this.buttonOK.Size = new System.Drawing.Size(78, 24);
            this.buttonOK.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Red;
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Bordered = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.HighlitedImage = null;
            this.buttonCancel.Image = null;
            this.buttonCancel.Location = new System.Drawing.Point(560, 20);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.ResizeForDPI = true;
            this.buttonCancel.Selected = false;
            this.buttonCancel.Size = new System.Drawing.Size(78, 24);
            this.buttonCancel.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // OptionsFormNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(670, 522);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.optionsPageGeneral);
            this.Controls.Add(this.optionsPageInsertParameters);
            this.Controls.Add(this.optionsPageReturnAddress);
            this.Controls.Add(this.optionsPageDeveloper);
            this.Controls.Add(this.panelMenu);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsFormNew";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.onHelpButtonClicked);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.onFormClosed);
            this.Shown += new System.EventHandler(this.onFormShown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.onFormKeyDown);
            this.panelMenu.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelMenu;
        private DalneBex.Dialog.CustomControls.CustomButton buttonPageGeneral;
        private DalneBex.Dialog.CustomControls.CustomButton buttonPageInsertParameters;
        private DalneBex.Dialog.CustomControls.CustomButton buttonPageReturnAddress;
        private DalneBex.Dialog.CustomControls.CustomButton buttonPageDeveloper;
        private DalneBex.Options.OptionsPageGeneral optionsPageGeneral;
        private DalneBex.Options.OptionsPageInsertParameters optionsPageInsertParameters;
        private DalneBex.Options.OptionsPageReturnAddress optionsPageReturnAddress;
        private DalneBex.Options.OptionsPageDeveloper optionsPageDeveloper;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.PictureBox pictureLogo;
        private DalneBex.Dialog.CustomControls.CustomButton buttonOK;
        private DalneBex.Dialog.CustomControls.CustomButton buttonCancel;
    }
}

namespace DalneBex.Dialog.Panels
{
    partial class SelectAddressPanel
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
            this.labelEnteredAddress = new System.Windows.Forms.Label();
            this.groupBoxEnteredAddress = new DalneBex.Dialog.CustomControls.CustomGroupBox();
            this.richTextEnteredAddress = new System.Windows.Forms.RichTextBox();
            this.labelValidatedAddress = new System.Windows.Forms.Label();
            this.groupBoxValidatedAddress = new DalneBex.Dialog.CustomControls.CustomGroupBox();
            this.richTextValidatedAddress = new System.Windows.Forms.RichTextBox();
            this.buttonTextUppercase = new DalneBex.Dialog.CustomControls.CustomButton();
            this.buttonTextCapitalize = new DalneBex.Dialog.CustomControls.CustomButton();
            this.buttonTextLowercase = new DalneBex.Dialog.CustomControls.CustomButton();
            this.panelSuggestions = new System.Windows.Forms.Panel();
            this.labelSuggestionsTitle = new System.Windows.Forms.Label();
            this.buttonCloseSuggestions = new DalneBex.Dialog.CustomControls.CustomButton();
            this.listBoxSuggestions = new System.Windows.Forms.ListBox();
            this.groupBoxEnteredAddress.SuspendLayout();
            this.groupBoxValidatedAddress.SuspendLayout();
            this.panelSuggestions.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelEnteredAddress
            // 
            this.labelEnteredAddress.AutoSize = true;
            this.labelEnteredAddress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.labelEnteredAddress.Location = new System.Drawing.Point(40, 2);
            this.labelEnteredAddress.Margin = new System.Windows.Forms.Padding(3);
            this.labelEnteredAddress.Name = "labelEnteredAddress";
            this.labelEnteredAddress.Size = new System.Drawing.Size(95, 15);
            this.labelEnteredAddress.TabIndex = 0;
            this.labelEnteredAddress.Text = "Entered address:";
            // 
            // groupBoxEnteredAddress
            // 
            this.groupBoxEnteredAddress.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(156)))), ((int)(((byte)(161)))));
            this.groupBoxEnteredAddress.Controls.Add(this.richTextEnteredAddress);
            this.groupBoxEnteredAddress.Cursor = System.Windows.Forms.Cursors.Hand;
            this.groupBoxEnteredAddress.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxEnteredAddress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.groupBoxEnteredAddress.Location = new System.Drawing.Point(30, 20);
            this.groupBoxEnteredAddress.Name = "groupBoxEnteredAddress";
            this.groupBoxEnteredAddress.ReadOnly = false;
            this.groupBoxEnteredAddress.Size = new System.Drawing.Size(275, 104);
            this.groupBoxEnteredAddress.TabIndex = 1;
            this.groupBoxEnteredAddress.TabStop = false;
            this.groupBoxEnteredAddress.Click += new System.EventHandler(this.onEnteredAddressClicked);
            // 
            // richTextEnteredAddress
            // 
            this.richTextEnteredAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.richTextEnteredAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextEnteredAddress.Cursor = System.Windows.Forms.Cursors.Hand;
            this.richTextEnteredAddress.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.richTextEnteredAddress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.richTextEnteredAddress.Location = new System.Drawing.Point(10, 10);
            this.richTextEnteredAddress.Name = "richTextEnteredAddress";
            this.richTextEnteredAddress.ReadOnly = true;
            this.richTextEnteredAddress.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextEnteredAddress.Size = new System.Drawing.Size(255, 88);
            this.richTextEnteredAddress.TabIndex = 0;
            this.richTextEnteredAddress.TabStop = false;
            this.richTextEnteredAddress.Text = "";
            this.richTextEnteredAddress.Click += new System.EventHandler(this.onEnteredAddressClicked);
            // 
            // labelValidatedAddress
            // 
            this.labelValidatedAddress.AutoSize = true;
            this.labelValidatedAddress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.labelValidatedAddress.Location = new System.Drawing.Point(330, 2);
            this.labelValidatedAddress.Margin = new System.Windows.Forms.Padding(3);
            this.labelValidatedAddress.Name = "labelValidatedAddress";
            this.labelValidatedAddress.Size = new System.Drawing.Size(104, 15);
            this.labelValidatedAddress.TabIndex = 2;
            this.labelValidatedAddress.Text = "Validated address:";
            // 
            // groupBoxValidatedAddress
            // 
            this.groupBoxValidatedAddress.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(156)))), ((int)(((byte)(161)))));
            this.groupBoxValidatedAddress.Controls.Add(this.richTextValidatedAddress);
            this.groupBoxValidatedAddress.Cursor = System.Windows.Forms.Cursors.Hand;
            this.groupBoxValidatedAddress.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxValidatedAddress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.groupBoxValidatedAddress.Location = new System.Drawing.Point(320, 20);
            this.groupBoxValidatedAddress.Name = "groupBoxValidatedAddress";
            this.groupBoxValidatedAddress.ReadOnly = true;
            this.groupBoxValidatedAddress.Size = new System.Drawing.Size(275, 104);
            this.groupBoxValidatedAddress.TabIndex = 3;
            this.groupBoxValidatedAddress.TabStop = false;
            this.groupBoxValidatedAddress.Click += new System.EventHandler(this.onValidatedAddressClicked);
            // 
            // richTextValidatedAddress
            // 
            this.richTextValidatedAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.richTextValidatedAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextValidatedAddress.Cursor = System.Windows.Forms.Cursors.Hand;
            this.richTextValidatedAddress.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.richTextValidatedAddress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.richTextValidatedAddress.Location = new System.Drawing.Point(10, 10);
            this.richTextValidatedAddress.Name = "richTextValidatedAddress";
            this.richTextValidatedAddress.ReadOnly = true;
            this.richTextValidatedAddress.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextValidatedAddress.Size = new System.Drawing.Size(255, 88);
            this.richTextValidatedAddress.TabIndex = 0;
            this.richTextValidatedAddress.TabStop = false;
            this.richTextValidatedAddress.Text = "";
            this.richTextValidatedAddress.Click += new System.EventHandler(this.onValidatedAddressClicked);
            // 
            // buttonTextUppercase
            // 
            this.buttonTextUppercase.Bordered = false;
            this.buttonTextUppercase.Enabled = false;
            this.buttonTextUppercase.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonTextUppercase.HighlitedImage = null;
            this.buttonTextUppercase.Image = null;
            this.buttonTextUppercase.Location = new System.Drawing.Point(606, 26);
            this.buttonTextUppercase.Name = "buttonTextUppercase";
            this.buttonTextUppercase.ResizeForDPI = true;
            this.buttonTextUppercase.Selected = false;
            this.buttonTextUppercase.Size = new System.Drawing.Size(24, 24);
            this.buttonTextUppercase.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.buttonTextUppercase.TabIndex = 4;
            this.buttonTextUppercase.Text = "AA";
            this.buttonTextUppercase.UseVisualStyleBackColor = true;
            this.buttonTextUppercase.Click += new System.EventHandler(this.onChangeCaseButtonClicked);
            // 
            // buttonTextCapitalize
            // 
            this.buttonTextCapitalize.Bordered = false;
            this.buttonTextCapitalize.Enabled = false;
            this.buttonTextCapitalize.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonTextCapitalize.HighlitedImage = null;
            this.buttonTextCapitalize.Image = null;
            this.buttonTextCapitalize.Location = new System.Drawing.Point(606, 53);
            this.buttonTextCapitalize.Name = "buttonTextCapitalize";
            this.buttonTextCapitalize.ResizeForDPI = true;
            this.buttonTextCapitalize.Selected = true;
            this.buttonTextCapitalize.Size = new System.Drawing.Size(24, 24);
            this.buttonTextCapitalize.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.buttonTextCapitalize.TabIndex = 5;
            this.buttonTextCapitalize.Text = "Aa";
            this.buttonTextCapitalize.UseVisualStyleBackColor = true;
            this.buttonTextCapitalize.Click += new System.EventHandler(this.onChangeCaseButtonClicked);
            // 
            // buttonTextLowercase
            // 
            this.buttonTextLowercase.Bordered = false;
            this.buttonTextLowercase.Enabled = false;
            this.buttonTextLowercase.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonTextLowercase.HighlitedImage = null;
            this.buttonTextLowercase.Image = null;
            this.buttonTextLowercase.Location = new System.Drawing.Point(606, 80);
            this.buttonTextLowercase.Name = "buttonTextLowercase";
            this.buttonTextLowercase.ResizeForDPI = true;
            this.buttonTextLowercase.Selected = false;
            this.buttonTextLowercase.Size = new System.Drawing.Size(24, 24);
            this.buttonTextLowercase.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.buttonTextLowercase.TabIndex = 6;
            this.buttonTextLowercase.Text = "aa";
            this.buttonTextLowercase.UseVisualStyleBackColor = true;
            this.buttonTextLowercase.Click += new System.EventHandler(this.onChangeCaseButtonClicked);
            // 
            // panelSuggestions
            // 
            this.panelSuggestions.Controls.Add(this.labelSuggestionsTitle);
            this.panelSuggestions.Controls.Add(this.buttonCloseSuggestions);
            this.panelSuggestions.Controls.Add(this.listBoxSuggestions);
            this.panelSuggestions.Location = new System.Drawing.Point(0, 0);
            this.panelSuggestions.Name = "panelSuggestions";
            this.panelSuggestions.Size = new System.Drawing.Size(660, 130);
            this.panelSuggestions.TabIndex = 7;
            this.panelSuggestions.Visible = false;
            // 
            // labelSuggestionsTitle
            // 
            this.labelSuggestionsTitle.AutoSize = true;
            this.labelSuggestionsTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(76)))), ((int)(((byte)(60)))));
            this.labelSuggestionsTitle.Location = new System.Drawing.Point(27, 2);
            this.labelSuggestionsTitle.Margin = new System.Windows.Forms.Padding(3);
            this.labelSuggestionsTitle.Name = "labelSuggestionsTitle";
            this.labelSuggestionsTitle.Size = new System.Drawing.Size(250, 15);
            this.labelSuggestionsTitle.TabIndex = 0;
            this.labelSuggestionsTitle.Text = "Address not found, but there are alternatives...";
            // 
            // buttonCloseSuggestions
            // 
            this.buttonCloseSuggestions.Bordered = false;
            this.buttonCloseSuggestions.HighlitedImage = null;
            this.buttonCloseSuggestions.Image = null;
            this.buttonCloseSuggestions.Location = new System.Drawing.Point(606, 0);
            this.buttonCloseSuggestions.Name = "buttonCloseSuggestions";
            this.buttonCloseSuggestions.ResizeForDPI = true;
            this.buttonCloseSuggestions.Selected = false;
            this.buttonCloseSuggestions.Size = new System.Drawing.Size(24, 24);
            this.buttonCloseSuggestions.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.buttonCloseSuggestions.TabIndex = 2;
            this.buttonCloseSuggestions.UseVisualStyleBackColor = true;
            this.buttonCloseSuggestions.Click += new System.EventHandler(this.onCloseSuggestionsClicked);
            // 
            // listBoxSuggestions
            // 
            this.listBoxSuggestions.BackColor = System.Drawing.Color.White;
            this.listBoxSuggestions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.listBoxSuggestions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.listBoxSuggestions.IntegralHeight = false;
            this.listBoxSuggestions.ItemHeight = 15;
            this.listBoxSuggestions.Location = new System.Drawing.Point(30, 26);
            this.listBoxSuggestions.Name = "listBoxSuggestions";
            this.listBoxSuggestions.Size = new System.Drawing.Size(600, 98);
            this.listBoxSuggestions.TabIndex = 1;
            this.listBoxSuggestions.Click += new System.EventHandler(this.onSuggestionClicked);
            this.listBoxSuggestions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.onSuggestionsKeyDown);
            // 
            // SelectAddressPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.panelSuggestions);
            this.Controls.Add(this.labelEnteredAddress);
            this.Controls.Add(this.groupBoxEnteredAddress);
            this.Controls.Add(this.labelValidatedAddress);
            this.Controls.Add(this.groupBoxValidatedAddress);
            this.Controls.Add(this.buttonTextUppercase);
            this.Controls.Add(this.buttonTextCapitalize);
            this.Controls.Add(this.buttonTextLowercase);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.Name = "SelectAddressPanel";
            this.Size = new System.Drawing.Size(660, 130);
            this.groupBoxEnteredAddress.ResumeLayout(false);
            this.groupBoxValidatedAddress.ResumeLayout(false);
            this.panelSuggestions.ResumeLayout(false);
            this.panelSuggestions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelEnteredAddress;
        private DalneBex.Dialog.CustomControls.CustomGroupBox groupBoxEnteredAddress;
        private System.Windows.Forms.RichTextBox richTextEnteredAddress;
        private System.Windows.Forms.Label labelValidatedAddress;
        private DalneBex.Dialog.CustomControls.CustomGroupBox groupBoxValidatedAddress;
        private System.Windows.Forms.RichTextBox richTextValidatedAddress;
        private DalneBex.Dialog.CustomControls.CustomButton buttonTextUppercase;
        private DalneBex.Dialog.CustomControls.CustomButton buttonTextCapitalize;
        private DalneBex.Dialog.CustomControls.CustomButton buttonTextLowercase;
        private System.Windows.Forms.Panel panelSuggestions;
        private System.Windows.Forms.Label labelSuggestionsTitle;
        private DalneBex.Dialog.CustomControls.CustomButton buttonCloseSuggestions;
        private System.Windows.Forms.ListBox listBoxSuggestions;
    }
}

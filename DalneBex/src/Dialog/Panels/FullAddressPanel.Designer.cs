namespace DalneBex.Dialog.Panels
{
    partial class FullAddressPanel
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
            this.labelTitle = new System.Windows.Forms.Label();
            this.customStrokeLineTop = new DalneBex.Dialog.CustomControls.CustomStrokeLine();
            this.inputAddressPanel = new DalneBex.Dialog.Panels.InputAddressPanel();
            this.selectAddressPanel = new DalneBex.Dialog.Panels.SelectAddressPanel();
            this.checkBoxSave = new DalneBex.Dialog.CustomControls.CustomCheckBox();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.labelTitle.Location = new System.Drawing.Point(27, 15);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(570, 21);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Return address";
            // 
            // customStrokeLineTop
            // 
            this.customStrokeLineTop.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.customStrokeLineTop.Location = new System.Drawing.Point(12, 47);
            this.customStrokeLineTop.Name = "customStrokeLineTop";
            this.customStrokeLineTop.Size = new System.Drawing.Size(636, 1);
            this.customStrokeLineTop.Style = DalneBex.Dialog.CustomControls.CustomStrokeLineStyles.Stroke;
            this.customStrokeLineTop.TabIndex = 1;
            // 
            // inputAddressPanel
            // 
            this.inputAddressPanel.Address = null;
            this.inputAddressPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.inputAddressPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.inputAddressPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.inputAddressPanel.Location = new System.Drawing.Point(0, 51);
            this.inputAddressPanel.Name = "inputAddressPanel";
            this.inputAddressPanel.Size = new System.Drawing.Size(660, 254);
            this.inputAddressPanel.TabIndex = 2;
            this.inputAddressPanel.OnOutlookContactSelected += new System.EventHandler(this.onInputOutlookContactSelected);
            this.inputAddressPanel.OnAddressChanging += new System.EventHandler(this.onInputAddressChanging);
            this.inputAddressPanel.OnChangeInputPanelButtonStates += new System.EventHandler(this.onInputChangeButtonStates);
            this.inputAddressPanel.OnSuggestionsLinkClicked += new System.EventHandler(this.onInputSuggestionsLinkClicked);
            // 
            // selectAddressPanel
            // 
            this.selectAddressPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.selectAddressPanel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.selectAddressPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.selectAddressPanel.Location = new System.Drawing.Point(0, 305);
            this.selectAddressPanel.Name = "selectAddressPanel";
            this.selectAddressPanel.Size = new System.Drawing.Size(660, 130);
            this.selectAddressPanel.TabIndex = 3;
            this.selectAddressPanel.OnValidatedAddressCaseModeChanged += new DalneBex.Dialog.Panels.ValidatedAddressCaseModeChangedHandler(this.onValidatedAddressCaseModeChanged);
            this.selectAddressPanel.OnSuggestionSelected += new DalneBex.Model.AddressChangedEventHandler(this.onSuggestionSelected);
            this.selectAddressPanel.OnSuggestionsClosed += new System.EventHandler(this.onSuggestionsClosed);
            // 
            // checkBoxSave
            // 
            this.checkBoxSave.AutoSize = true;
            this.checkBoxSave.Location = new System.Drawing.Point(30, 441);
            this.checkBoxSave.Name = "checkBoxSave";
            this.checkBoxSave.Size = new System.Drawing.Size(227, 19);
            this.checkBoxSave.TabIndex = 4;
            this.checkBoxSave.Text = "Add the address to Outlook contacts";
            this.checkBoxSave.UseVisualStyleBackColor = true;
            this.checkBoxSave.Visible = false;
            this.checkBoxSave.CheckedChanged += new System.EventHandler(this.onCheckBoxSaveCheckedChanged);
            // 
            // FullAddressPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.customStrokeLineTop);
            this.Controls.Add(this.inputAddressPanel);
            this.Controls.Add(this.selectAddressPanel);
            this.Controls.Add(this.checkBoxSave);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "FullAddressPanel";
            this.Size = new System.Drawing.Size(660, 472);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelTitle;
        private DalneBex.Dialog.CustomControls.CustomStrokeLine customStrokeLineTop;
        public DalneBex.Dialog.Panels.InputAddressPanel inputAddressPanel;
        private DalneBex.Dialog.Panels.SelectAddressPanel selectAddressPanel;
        public DalneBex.Dialog.CustomControls.CustomCheckBox checkBoxSave;
    }
}

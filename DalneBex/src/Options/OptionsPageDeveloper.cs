/*
 * Options page whose two check boxes are loaded from the shared AddinModel settings in
 * FillControls and write each change back at once through their CheckedChanged handlers. Localized
 * texts are set in the constructor and again by CurrentLngIdChanged, replacing the designer texts.
 * The button only shows the MatchFields setting in a message box.
 */
using System;
using DalneBex.Dialog.CustomControls;
using System.Windows.Forms;

namespace DalneBex.Options
{
	public class OptionsPageDeveloper : OptionsPage
	{
        private System.ComponentModel.IContainer components;
        private CustomStrokeLine customStrokeLineTop;
		public System.Windows.Forms.Label labelTitle;
        private CustomCheckBox chbAddFormattedWebService;
        private CustomCheckBox chbUseMappedFields;
        private CustomButton buttonUpdateAddin;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.customStrokeLineTop = new DalneBex.Dialog.CustomControls.CustomStrokeLine();
            this.labelTitle = new System.Windows.Forms.Label();
            this.chbAddFormattedWebService = new DalneBex.Dialog.CustomControls.CustomCheckBox();
            this.chbUseMappedFields = new DalneBex.Dialog.CustomControls.CustomCheckBox();
            this.buttonUpdateAddin = new DalneBex.Dialog.CustomControls.CustomButton();
            this.SuspendLayout();
            // 
            // customStrokeLineTop
            // 
            this.customStrokeLineTop.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.customStrokeLineTop.Location = new System.Drawing.Point(12, 34);
            this.customStrokeLineTop.Name = "customStrokeLineTop";
            this.customStrokeLineTop.Size = new System.Drawing.Size(602, 1);
            this.customStrokeLineTop.Style = DalneBex.Dialog.CustomControls.CustomStrokeLineStyles.Stroke;
            this.customStrokeLineTop.TabIndex = 6;
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.labelTitle.Location = new System.Drawing.Point(10, 2);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(441, 21);
            this.labelTitle.TabIndex = 5;
            this.labelTitle.Text = "Developer";
            // 
            // chbAddFormattedWebService
            // 
            this.chbAddFormattedWebService.AutoSize = true;
            this.chbAddFormattedWebService.Location = new System.Drawing.Point(14, 55);
            this.chbAddFormattedWebService.Name = "chbAddFormattedWebService";
            this.chbAddFormattedWebService.Size = new System.Drawing.Size(216, 19);
            this.chbAddFormattedWebService.TabIndex = 8;
            this.chbAddFormattedWebService.Text = "Add \"Formatted Web Service\" string";
            this.chbAddFormattedWebService.UseVisualStyleBackColor = true;
            this.chbAddFormattedWebService.CheckedChanged += new System.EventHandler(this.onAddCheckedChanged);
            // 
            // chbUseMappedFields
            // 
            this.chbUseMappedFields.AutoSize = true;
            this.chbUseMappedFields.Location = new System.Drawing.Point(14, 81);
            this.chbUseMappedFields.Name = "chbUseMappedFields";
            this.chbUseMappedFields.Size = new System.Drawing.Size(325, 19);
            this.chbUseMappedFields.TabIndex = 9;
            this.chbUseMappedFields.Text = "Use Mapped (checked) Fields or Data (unckecked) Fields ";
            this.chbUseMappedFields.UseVisualStyleBackColor = true;
            this.chbUseMappedFields.CheckedChanged += new System.EventHandler(this.onUseMappedCheckedChanged);
            // 
            // buttonUpdateAddin
            // 
            this.buttonUpdateAddin.HighlitedImage = null;
            this.buttonUpdateAddin.Image = null;
            this.buttonUpdateAddin.Location = new System.Drawing.Point(14, 118);
            this.buttonUpdateAddin.Name = "buttonUpdateAddin";
            this.buttonUpdateAddin.Selected = false;
            this.buttonUpdateAddin.Size = new System.Drawing.Size(132, 24);
            this.buttonUpdateAddin.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
            this.buttonUpdateAddin.TabIndex = 10;
            this.buttonUpdateAddin.Text = "No name button";
            this.buttonUpdateAddin.UseVisualStyleBackColor = true;
            this.buttonUpdateAddin.Click += new System.EventHandler(this.onNoNameButtonClicked);
            // 
            // OptionsPageDeveloper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.buttonUpdateAddin);
            this.Controls.Add(this.chbUseMappedFields);
            this.Controls.Add(this.chbAddFormattedWebService);
            this.Controls.Add(this.customStrokeLineTop);
            this.Controls.Add(this.labelTitle);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "OptionsPageDeveloper";
            this.Size = new System.Drawing.Size(500, 462);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public OptionsPageDeveloper()
		{
            this.InitializeComponent();
            // Must run after InitializeComponent, because it writes to controls that method
            // creates.
            this.CurrentLngIdChanged();
        }

        internal override void CurrentLngIdChanged()
        {
            this.Title = AddinModel.Instance.GetLocalizedText("OptionsPageDeveloper.Title");
            // Description is read with the Title key, so labelTitle at the end shows the localized
            // title.
            this.Description = AddinModel.Instance.GetLocalizedText("OptionsPageDeveloper.Title");

            this.chbAddFormattedWebService.Text = AddinModel.Instance.GetLocalizedText("OptionsPageDeveloper.chbAddFormattedWebService");
            this.chbUseMappedFields.Text = AddinModel.Instance.GetLocalizedText("OptionsPageDeveloper.chbUseMappedFields");

            this.labelTitle.Text = this.Description;
        }

        public override void FillControls()
        {
            // Setting Checked raises CheckedChanged when the value differs, so the handlers write
            // the same value back into Settings.
            this.chbAddFormattedWebService.Checked = AddinModel.Instance.Settings.DeveloperSettingAddFormattedWebService;
            this.chbUseMappedFields.Checked = AddinModel.Instance.Settings.DeveloperSettingUseMappedFields;
        }

        private void onAddCheckedChanged(object sender, EventArgs e)
        {
            AddinModel.Instance.Settings.DeveloperSettingAddFormattedWebService = this.chbAddFormattedWebService.Checked;
        }

        private void onUseMappedCheckedChanged(object sender, EventArgs e)
        {
            AddinModel.Instance.Settings.DeveloperSettingUseMappedFields = this.chbUseMappedFields.Checked;
        }


        private void onNoNameButtonClicked(object sender, EventArgs e)
        {
            // The text shown is whatever MatchFields' ToString returns.
            MessageBox.Show(AddinModel.Instance.Settings.MatchFields.ToString());
        }
    }
}

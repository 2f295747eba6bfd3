namespace DalneBex.Dialog
{
	partial class ProgressForm
	{
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.Label lblHint;
		protected DalneBex.Dialog.CustomControls.CustomButton buttonCancel;
		private DalneBex.Dialog.CustomControls.CustomProgressBar progressBar;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
			this.lblHint = new System.Windows.Forms.Label();
			this.buttonCancel = new DalneBex.Dialog.CustomControls.CustomButton();
			this.progressBar = new DalneBex.Dialog.CustomControls.CustomProgressBar();
			this.SuspendLayout();
			// 
			// lblHint
			// 
			this.lblHint.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblHint.Location = new System.Drawing.Point(28, 17);
			this.lblHint.Name = "lblHint";
			this.lblHint.Size = new System.Drawing.Size(327, 23);
			this.lblHint.TabIndex = 0;
			this.lblHint.Text = "Processing...";
			this.lblHint.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// buttonCancel
			// 
			this.buttonCancel.HighlitedImage = null;
			this.buttonCancel.Image = null;
			this.buttonCancel.Location = new System.Drawing.Point(268, 45);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Selected = false;
			this.buttonCancel.Size = new System.Drawing.Size(78, 24);
			this.buttonCancel.Style = DalneBex.Dialog.CustomControls.ButtonStyles.Default;
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.OnCancelButtonClick);
			// 
			// progressBar
			// 
			this.progressBar.BorderStyle = DalneBex.Dialog.CustomControls.ProgressBorderStyle.Default;
			this.progressBar.ForeColor = System.Drawing.Color.FromArgb(226, 24, 54);
			this.progressBar.Location = new System.Drawing.Point(30, 45);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(230, 24);
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.progressBar.TabIndex = 6;
			// 
			// ProgressForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.ClientSize = new System.Drawing.Size(374, 106);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.lblHint);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Processing...";
			this.TopMost = true;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ProgressForm_FormClosed);
			this.ResumeLayout(false);
		}
	}
}

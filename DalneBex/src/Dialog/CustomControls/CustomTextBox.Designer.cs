namespace DalneBex.Dialog.CustomControls
{
    partial class CustomTextBox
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
            this.textBox = new DalneBex.Dialog.CustomControls.CustomTextBoxWithPlaceholder();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.BackColor = System.Drawing.Color.White;
            this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox.Location = new System.Drawing.Point(5, 4);
            this.textBox.Margin = new System.Windows.Forms.Padding(0);
            this.textBox.Name = "textBox";
            this.textBox.PlaceholderColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(186)))), ((int)(((byte)(186)))));
            this.textBox.PlaceholderText = "";
            this.textBox.Size = new System.Drawing.Size(140, 16);
            this.textBox.TabIndex = 0;
            this.textBox.TooltipText = "";
            this.textBox.TextChanged += new System.EventHandler(this.onInnerTextChanged);
            this.textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.onInnerKeyDown);
            // 
            // CustomTextBox
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.textBox);
            this.Name = "CustomTextBox";
            this.Size = new System.Drawing.Size(150, 24);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DalneBex.Dialog.CustomControls.CustomTextBoxWithPlaceholder textBox;
    }
}

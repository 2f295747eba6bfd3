namespace DalneBex.Dialog.CustomControls
{
    partial class CustomDropDown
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
            this.SuspendLayout();
            // 
            // CustomDropDown
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Name = "CustomDropDown";
            this.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.Size = new System.Drawing.Size(138, 24);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

namespace DalneBex.Dialog
{
    partial class ProgressFormUpdate
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Click += new System.EventHandler(this.onCancelClicked);
            // 
            // ProgressFormUpdate
            // 
            this.Name = "ProgressFormUpdate";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.onFormClosing);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

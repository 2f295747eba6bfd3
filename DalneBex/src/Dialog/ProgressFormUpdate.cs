using System;
using System.Net;
using System.Windows.Forms;

namespace DalneBex.Dialog
{
    /// <summary>
    /// The progress window of the add-in's own updater: a ProgressForm shown modeless while the new
    /// installer downloads. Cancel or the close box stop the download; the updater closes the
    /// window when the download ends.
    /// </summary>
    public partial class ProgressFormUpdate : ProgressForm
    {
        public ProgressFormUpdate(string title)
            : base(null, null, title)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The client that downloads the installer.
        /// </summary>
        public WebClient Client { get; set; }

        private void cancelDownload()
        {
            if (this.Client != null && this.Client.IsBusy)
            {
                this.Client.CancelAsync();
            }
        }

        private void onCancelClicked(object sender, EventArgs e)
        {
            this.cancelDownload();
        }

        private void onFormClosing(object sender, FormClosingEventArgs e)
        {
            this.cancelDownload();
        }
    }
}

using System.Windows.Forms;

namespace DalneBex.Dialog
{
    /// <summary>
    /// Asked at start-up when a newer version of the add-in is available: install it now or not,
    /// and whether to keep looking for updates when Word starts.
    /// </summary>
    public partial class AutoUpdateForm : Form
    {
        public AutoUpdateForm()
        {
            InitializeComponent();

            this.Text = AddinModel.Instance.GetLocalizedText("MessageBoxForm.Caption");
            this.pictureBoxImage.Image = DPIImages.DownloadMessage;
            this.labelText.Text = AddinModel.Instance.GetLocalizedText("AboutForm.VersionStatusAvailable");
            this.checkBoxCheckUpdates.Text = AddinModel.Instance.GetLocalizedText("AutoUpdateForm.CheckBox");
            this.buttonYes.Text = AddinModel.Instance.GetLocalizedText("OptionsForm.buttonUpdateAddin");
            this.buttonNo.Text = AddinModel.Instance.GetLocalizedText("OptionsForm.Cancel");
            Utils.SetTooltipForControl(this.checkBoxCheckUpdates, AddinModel.Instance.GetLocalizedText("Tooltips.cbCheckUpdatesOnStartup"));
            Utils.SetTooltipForControl(this.buttonYes, AddinModel.Instance.GetLocalizedText("Tooltips.buttonUpdate"));

            this.checkBoxCheckUpdates.Checked = AddinModel.Instance.Settings.CheckUpdatesOnStartup;
        }

        /// <summary>
        /// Shows the question modal. Yes means "install the update now"; checkUpdatesOnStartup
        /// hands back the state of the "check updates on startup" box, however the dialog closed.
        /// </summary>
        public static DialogResult Show(out bool checkUpdatesOnStartup)
        {
            using (AutoUpdateForm form = new AutoUpdateForm())
            {
                DialogResult result = form.ShowDialog();
                checkUpdatesOnStartup = form.checkBoxCheckUpdates.Checked;
                return result;
            }
        }
    }
}

/*
 * Runs the about dialog's update check. Once the form is shown, it either reports an update that
 * is already running or staged, or starts a background worker that asks the native MSI updater or
 * the add-in's own updater for an update. On completion, the worker's result (an installer address
 * string or an UpdateInfo) goes into two fields, and the UpdateStatus setter turns each state into
 * an icon, a message and a button state. Clicking update either hands the UpdateInfo to the caller
 * through UpdateOnClose or launches the MSI update on another worker, then closes the dialog with
 * OK.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using DalneBex.AutoUpdate;
using DalneBex.Dialog.CustomControls;
using DalneBex.WebService;

namespace DalneBex.Dialog
{
    /// <summary>
    /// Shows the add-in's version and, once it has looked for one, whether a newer version is
    /// available; the update button starts that update.
    /// </summary>
    public partial class AboutForm : Form
    {
        /// <summary>
        /// Exists only while a check runs; the completion handler disposes it and sets it back to
        /// null.
        /// </summary>
        private BackgroundWorker backgroundWorker;
        /// <summary>
        /// What the check found: the installer address (native updater) or the version
        /// information (own updater). Both stay null while no update is known.
        /// </summary>
        private string updateUrl;
        private UpdateInfo updateInfo;

        public AboutForm()
        {
            InitializeComponent();

            this.Text = AddinModel.Instance.GetLocalizedText("Ribbon.rbAbout");
            this.labelVersion.Text = String.Format(AddinModel.Instance.GetLocalizedText("AboutForm.Version"), Utils.AssemblyVersion());
            this.linkChanges.Text = AddinModel.Instance.GetLocalizedText("AboutForm.VersionStatusAvailableLink");
            this.buttonUpdate.Text = AddinModel.Instance.GetLocalizedText("OptionsForm.buttonUpdateAddin");
            this.buttonOK.Text = AddinModel.Instance.GetLocalizedText("MessageBoxForm.Buttton.OK");
            Utils.SetTooltipForControl(this.buttonUpdate, AddinModel.Instance.GetLocalizedText("Tooltips.buttonUpdate"));
            Utils.SetTooltipForControl(this.linkChanges, AddinModel.Instance.GetLocalizedText("Tooltips.linkChanges"));

            // Starts in the Installed state, so the update button stays disabled until onFormShown
            // picks another state.
            this.UpdateStatus = AboutUpdateStatuses.Installed;
        }

        /// <summary>
        /// The update of the add-in's own updater that the user chose; the caller downloads it once
        /// the dialog is closed.
        /// </summary>
        public UpdateInfo UpdateOnClose { get; set; }

        /// <summary>
        /// Write-only; every assignment reapplies link visibility, button state and style, icon and
        /// message from scratch, so no leftovers from an earlier state remain.
        /// </summary>
        private AboutUpdateStatuses UpdateStatus
        {
            set
            {
                // Only Available shows the link and enables the red update button, so
                // onUpdateClicked can run only after a check has stored a result.
                this.linkChanges.Visible = value == AboutUpdateStatuses.Available;
                this.buttonUpdate.Enabled = value == AboutUpdateStatuses.Available;
                this.buttonUpdate.Style = value == AboutUpdateStatuses.Available ? ButtonStyles.Red : ButtonStyles.Default;

                switch (value)
                {
                    case AboutUpdateStatuses.Checking:
                        this.pictureBoxUpdate.Image = Properties.Resources.progress;
                        this.labelVersionStatus.Text = AddinModel.Instance.GetLocalizedText("AboutForm.VersionStatusChecking");
                        break;
                    case AboutUpdateStatuses.Available:
                        this.pictureBoxUpdate.Image = DPIImages.UpdateAvailable;
                        this.labelVersionStatus.Text = AddinModel.Instance.GetLocalizedText("AboutForm.VersionStatusAvailable");
                        break;
                    case AboutUpdateStatuses.Installed:
                        this.pictureBoxUpdate.Image = DPIImages.NoUpdate;
                        this.labelVersionStatus.Text = AddinModel.Instance.GetLocalizedText("AboutForm.VersionStatusInstalled");
                        break;
                    case AboutUpdateStatuses.ReadyOrInProgress:
                        this.pictureBoxUpdate.Image = DPIImages.UpdateAvailable;
                        this.labelVersionStatus.Text = AddinModel.Instance.GetLocalizedText("AboutForm.VersionStatusInProgress");
                        break;
                }
                // The icon changes with each state, so the message is placed again after it, a gap
                // of DPIUtils.GetSizeFromDpiInt(4) to the right of the icon's edge.
                this.labelVersionStatus.Location = new System.Drawing.Point(this.pictureBoxUpdate.Right + DPIUtils.GetSizeFromDpiInt(4), this.labelVersionStatus.Top);
            }
        }

        #region Check updates

        private void onFormShown(object sender, EventArgs e)
        {
            // An update that is running, or that the own updater has staged for Word's exit, is not
            // looked for again.
            if (Updater.UpdateInProgress || (!AddinModel.Instance.Settings.UseNativeAutoUpdate && Updater.ReadyToUpdate))
            {
                this.UpdateStatus = AboutUpdateStatuses.ReadyOrInProgress;
                return;
            }

            // A new worker is made for each check; DoWork runs off the UI thread, and
            // RunWorkerCompleted is raised back on it.
            this.UpdateStatus = AboutUpdateStatuses.Checking;
            this.backgroundWorker = new BackgroundWorker();
            this.backgroundWorker.DoWork += this.checkUpdatesAsync;
            this.backgroundWorker.RunWorkerCompleted += this.checkUpdatesComplete;
            this.backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Touches no controls. If e.Result is left unset (native mode with an MSI that is not
        /// network-deployed or not updatable), the result is null, which the completion handler
        /// reads as no update.
        /// </summary>
        private void checkUpdatesAsync(object sender, DoWorkEventArgs e)
        {
            if (AddinModel.Instance.Settings.UseNativeAutoUpdate)
            {
                if (AddinModule.CurrentInstance.IsMSINetworkDeployed() && AddinModule.CurrentInstance.IsMSIUpdatable())
                {
                    e.Result = AddinModule.CurrentInstance.CheckForMSIUpdates(
                        WSGateway11.GetProxy(AddinModel.Instance.Settings.ProxySettings.Type, "http://www.post-service.example/"));
                }
            }
            else
            {
                // Whatever this returns is sorted by type in checkUpdatesComplete.
                e.Result = Updater.CheckForUpdates();
            }
        }

        private void checkUpdatesComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            // The worker is disposed even if the form was closed meanwhile; after that, a disposed
            // form gets no more control updates.
            this.backgroundWorker.Dispose();
            this.backgroundWorker = null;
            if (this.IsDisposed)
                return;

            // A check that failed counts as "no update".
            object result = e.Error == null ? e.Result : null;
            // At most one of these casts succeeds. An empty string also counts as no update; for
            // example, a returned installer address sets updateUrl, leaves updateInfo null, and
            // gives Available.
            this.updateUrl = result as string;
            this.updateInfo = result as UpdateInfo;
            this.UpdateStatus = (String.IsNullOrEmpty(this.updateUrl) && this.updateInfo == null) ? AboutUpdateStatuses.Installed : AboutUpdateStatuses.Available;
        }

        #endregion //Check updates

        private void onUpdateClicked(object sender, EventArgs e)
        {
            // A result from the own updater is not installed here; it is only handed to the
            // caller.
            if (this.updateInfo != null)
            {
                this.UpdateOnClose = this.updateInfo;
            }
            else
            {
                // The download of the native updater is named after the add-in, not setup.exe.
                string url = this.updateUrl.ToLower().Replace(Consts.setupexe, Consts.dalnebexexe);
                // The MSI update runs on its own worker so that the dialog can close at once.
                // UpdateInProgress stays raised meanwhile, so a reopened about dialog shows
                // ReadyOrInProgress instead of checking again; the finally clears the flag even
                // when the launch throws.
                AbortableBackgroundWorker worker = new AbortableBackgroundWorker();
                worker.DoWork += (object s, DoWorkEventArgs workerE) =>
                {
                    try
                    {
                        Updater.UpdateInProgress = true;
                        AddinModule.CurrentInstance.LaunchMSIUpdates(url,
                            WSGateway11.GetProxy(AddinModel.Instance.Settings.ProxySettings.Type, "http://www.post-service.example/"));
                    }
                    catch (Exception ex)
                    {
                        ExceptionForm.ShowExceptionError(ex);
                    }
                    finally
                    {
                        Updater.UpdateInProgress = false;
                    }
                };
                worker.RunWorkerAsync();
            }
            // Both branches close with OK, which the caller can read together with UpdateOnClose.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void onChangesLinkClicked(object sender, EventArgs e)
        {
            // Process.Start opens the localized link text with the shell's default handler for it.
            Process.Start(AddinModel.Instance.GetLocalizedText("AboutForm.TermsLink"));
        }
    }
}

/*
 * Shows the general settings (standard-button interception, update check on startup, language,
 * localization file path) and the add-in's version and update state. FillControls copies the
 * settings into the controls, and each change handler writes straight back to
 * AddinModel.Instance.Settings. The UpdateStatus setter is the single place that redraws the
 * update icon, status text, changes link and update button. On its first call, OnShown sets the
 * status to Checking and then either reports ReadyOrInProgress from the Updater flags or starts a
 * BackgroundWorker. That worker's DoWork and completion handlers turn the check result into
 * Available or Installed. onUpdateClicked starts the update and closes the hosting dialog.
 */
using DalneBex.Dialog;
using DalneBex.Dialog.CustomControls;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using DalneBex.AutoUpdate;
using DalneBex.Localization;
using DalneBex.WebService;

namespace DalneBex.Options
{
    public partial class OptionsPageGeneral : OptionsPage
    {
        /// <summary>
        /// Holds the update-check worker only while a check is running; checkUpdatesComplete
        /// disposes it and sets it back to null.
        /// </summary>
        private BackgroundWorker backgroundWorker;
        /// <summary>
        /// Hides Control.ParentForm and must be assigned by the code that hosts the page. The
        /// language handler and the update paths use it to reach and close the hosting dialog, and
        /// they check it for null before closing.
        /// </summary>
        public new Form ParentForm;

        public OptionsPageGeneral()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it writes to the designer-created controls,
            // which are null before that call.
            CurrentLngIdChanged();
        }

        internal override void CurrentLngIdChanged()
        {
            // Re-applies all localized captions; the language handler reaches this through the
            // parent form after the current language changes.
            this.Title = AddinModel.Instance.GetLocalizedText("OptionsPageGeneral.Title");
            this.Description = AddinModel.Instance.GetLocalizedText("OptionsPageGeneral.Title");
            this.cbCheckUpdatesOnStartup.Text = AddinModel.Instance.GetLocalizedText("AutoUpdateForm.CheckBox");
            this.cbIntercept.Text = AddinModel.Instance.GetLocalizedText("OptionsPageGeneral.cbIntercept");
            this.buttonUpdate.Text = AddinModel.Instance.GetLocalizedText("OptionsForm.buttonUpdateAddin");
            this.lLanguage.Text = AddinModel.Instance.GetLocalizedText("OptionsPageLanguage.Title") + ":";
            // The heading label shows the same localized text as Description.
            this.labelTitle.Text = this.Description;
            this.linkChanges.Text = AddinModel.Instance.GetLocalizedText("AboutForm.VersionStatusAvailableLink");


            // Assigning the current status to itself re-runs the setter, so the status text is
            // re-read in the newly selected language without changing the state.
            this.UpdateStatus = this.updateStatus;

            this.setTooltips();

            _ = AddinModule.CurrentInstance.WordVersion;
        }

        internal override string GetHelpLink()
        {
            // The help link is itself a localized string, so each language can point to its own
            // page.
            return AddinModel.Instance.GetLocalizedText("Links.Help.Options.General");
        }

        private void setTooltips()
        {
            Utils.SetTooltipForControl(this.cbIntercept, AddinModel.Instance.GetLocalizedText("Tooltips.Options.cbIntercept"));
            Utils.SetTooltipForControl(cbOptionLanguage, AddinModel.Instance.GetLocalizedText("Tooltips.Options.cbOptionLanguage"));
            Utils.SetTooltipForControl(buttonUpdate, AddinModel.Instance.GetLocalizedText("Tooltips.buttonUpdate"));
            Utils.SetTooltipForControl(linkChanges, AddinModel.Instance.GetLocalizedText("Tooltips.linkChanges"));
            Utils.SetTooltipForControl(cbCheckUpdatesOnStartup, AddinModel.Instance.GetLocalizedText("Tooltips.cbCheckUpdatesOnStartup"));
        }

        public override void FillControls()
        {
            // Setting Checked here raises the CheckedChanged handlers, which write the same value
            // back to Settings.
            this.cbIntercept.Checked = AddinModel.Instance.Settings.InterceptStandardButtons;
            this.cbCheckUpdatesOnStartup.Checked = AddinModel.Instance.Settings.CheckUpdatesOnStartup;

            tbLocalizationFile.Text = AddinModel.Instance.Settings.LocalizationFilePath;

            // Clearing first keeps repeated FillControls calls from adding every language twice.
            cbOptionLanguage.Items.Clear();
            for (int i = 0; i < AddinModel.Instance.Locale.Languages.Count; i++)
            {
                Language l = AddinModel.Instance.Locale.Languages[i];
                cbOptionLanguage.Items.Add(l);
                // Only the language whose LngId matches CurrentLngId sets the shown text; if none
                // matches, the drop-down keeps its previous text.
                if (AddinModel.Instance.CurrentLngId == l.LngId)
                {
                    cbOptionLanguage.Text = l.Name;
                }
            }

            this.fillVersionFields();
            // Resets the display to Installed; a real check only starts later, from OnShown.
            this.UpdateStatus = AboutUpdateStatuses.Installed;
        }

        private void fillVersionFields()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // Reads the file version of the assembly file on disk, not the assembly version.
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(assembly.Location);
            
            // The version string is inserted into a localized format string, so the wording and
            // its position come from the localization data.
            this.labelVersion.Text = String.Format(AddinModel.Instance.GetLocalizedText("AboutForm.Version"), info.FileVersion);
        }

        #region Handlers


        void onLanguageSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected item is cast to Language, and the hosting OptionsFormNew is then
                // told to re-localize every page. Any exception is swallowed, including one from a
                // ParentForm that is null or is not an OptionsFormNew, so the language id may
                // change without the captions refreshing.
                AddinModel.Instance.CurrentLngId = ((Language)this.cbOptionLanguage.SelectedItem).LngId;
                (this.ParentForm as OptionsFormNew).CurrentLngIdChanged();
            
            }
            catch (Exception) { }
        }

        void onInterceptChechedChanged(object sender, EventArgs e)
        {
            // Saved as soon as the box changes, with no separate apply step on this page.
            AddinModel.Instance.Settings.InterceptStandardButtons = this.cbIntercept.Checked;
        }

        void onValidateCheckedChanged(object sender, EventArgs e)
        {
        }

        private void onCheckUpdatesCheckedChanged(object sender, EventArgs e)
        {
            AddinModel.Instance.Settings.CheckUpdatesOnStartup = this.cbCheckUpdatesOnStartup.Checked;
        }

        private void onSelectFileClick(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            // The filter only lists files named exactly Localization.xml.
            openFileDialog1.InitialDirectory = "c:\\";
            openFileDialog1.Filter = "Localization.xml|Localization.xml";
            openFileDialog1.FilterIndex = 0;
            openFileDialog1.RestoreDirectory = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if (openFileDialog1.FileName.Length > 0)
                    {
                        // Setting the text raises onLocalizationFileTextChanged, which stores the
                        // path in Settings.
                        tbLocalizationFile.Text = openFileDialog1.FileName;
                    }
                }
                catch
                {

                }
            }
        }

        private void onLocalizationFileTextChanged(object sender, EventArgs e)
        {
            // Stored trimmed, so surrounding whitespace in the box is never saved.
            AddinModel.Instance.Settings.LocalizationFilePath = this.tbLocalizationFile.Text.Trim();

        }

        #endregion //Handlers

        #region Updates
        private AboutUpdateStatuses updateStatus;
        private AboutUpdateStatuses UpdateStatus
        {
            get
            {
                return this.updateStatus;
            }

            set
            {
                // The link and update button are first reset to hidden, disabled and Default, so
                // only the Available case turns them back on. A value not named in the switch
                // keeps the old icon and text.
                this.linkChanges.Visible = false;
                this.updateStatus = value;

                this.buttonUpdate.Enabled = false;
                this.buttonUpdate.Style = ButtonStyles.Default;

                switch (this.updateStatus)
                {
                    case AboutUpdateStatuses.Checking:
                        this.pictureBoxUpdate.Image = Properties.Resources.progress;
                        this.labelVersionStatus.Text = AddinModel.Instance.GetLocalizedText("AboutForm.VersionStatusChecking");
                        break;
                    case AboutUpdateStatuses.Available:
                        this.pictureBoxUpdate.Image = DPIImages.UpdateAvailable;
                        this.labelVersionStatus.Text = AddinModel.Instance.GetLocalizedText("AboutForm.VersionStatusAvailable");
                        this.linkChanges.Visible = true;
                        this.buttonUpdate.Enabled = true;
                        this.buttonUpdate.Style = ButtonStyles.Red;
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

                // Moves the status label so it starts 4 DPI-scaled pixels right of the icon, since
                // the icons set above may differ in size.
                this.labelVersionStatus.Location = new System.Drawing.Point(this.pictureBoxUpdate.Right + DPIUtils.GetSizeFromDpiInt(4), this.labelVersionStatus.Top);
            }
        }
        #endregion //Updates

        #region Control Events

        /// <summary>
        /// Makes OnShown start at most one update check per page instance.
        /// </summary>
        private bool firstShown = true;

        public void OnShown()
        {
            if (!this.firstShown)
                return;

            this.firstShown = false;

            this.UpdateStatus = AboutUpdateStatuses.Checking;

            // With the built-in updater, being ready to update also counts as busy; with native
            // auto-update, only an update in progress does. In both cases no new check is started.
            if (!AddinModel.Instance.Settings.UseNativeAutoUpdate)
            {
                if (Updater.UpdateInProgress || Updater.ReadyToUpdate)
                {
                    this.UpdateStatus = AboutUpdateStatuses.ReadyOrInProgress;
                    return;
                }
            }
            else
            {
                if (Updater.UpdateInProgress)
                {
                    this.UpdateStatus = AboutUpdateStatuses.ReadyOrInProgress;
                    return;
                }
            }

            // Runs the check off the UI thread; the completion handler is raised back on the
            // thread that called RunWorkerAsync.
            this.backgroundWorker = new BackgroundWorker();
            this.backgroundWorker.DoWork += this.checkUpdatesAsync;
            this.backgroundWorker.RunWorkerCompleted += this.checkUpdatesComplete;
            this.backgroundWorker.RunWorkerAsync();
        }

        #endregion //Control Events

        #region Check updates

        private void checkUpdatesComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            // An empty or null result means "no update". That also covers a native check that
            // threw, or an installation that is not network-deployed or updatable, because Result
            // then stays unset.
            // A page whose dialog was closed, and so disposed, before the check came back shows
            // nothing.
            if (!this.IsDisposed)
            {
                // Any non-empty result counts as Available, for example an MSI URL returned by
                // either update path.
                if (e.Result == null || String.IsNullOrEmpty(e.Result.ToString()))
                {
                    this.UpdateStatus = AboutUpdateStatuses.Installed;
                }
                else
                {
                    this.UpdateStatus = AboutUpdateStatuses.Available;
                }
            }
            
            // Runs even when the page was disposed, so the worker is always released.
            this.backgroundWorker.Dispose();
            this.backgroundWorker = null;
        }

        private void checkUpdatesAsync(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and communicates only through e.Result. In the native
            // path, an exception or an installation that fails either check leaves Result null.
            if (AddinModel.Instance.Settings.UseNativeAutoUpdate)
            {
                try
                {
                    if (AddinModule.CurrentInstance.IsMSINetworkDeployed() && AddinModule.CurrentInstance.IsMSIUpdatable())
                    {
                        string updateUrl = AddinModule.CurrentInstance.CheckForMSIUpdates(
                            WSGateway11.GetProxy(AddinModel.Instance.Settings.ProxySettings.Type, "http://www.sydatia.be/"));

                        e.Result = updateUrl;

                    }
                }
                catch (Exception)
                {   
                }
            }
            else
            {
                UpdateInfo info = Updater.CheckForUpdates();
                if (info != null)
                {
                    // A found update is reported as its MSI URL.
                    e.Result = info.MsiUrl;
                }
                else
                {
                    e.Result = null;
                    return;
                }
            }
            
        }
        #endregion //Check updates

        private void onChangesLinkClicked(object sender, EventArgs e)
        {
            // Opens the localized link target through the shell.
            System.Diagnostics.Process.Start(AddinModel.Instance.GetLocalizedText("AboutForm.TermsLink"));
        }

        private void onUpdateClicked(object sender, EventArgs e)
        {
            // The update is checked again here, synchronously on the UI thread, rather than
            // reusing the result found by OnShown.
            if (AddinModel.Instance.Settings.UseNativeAutoUpdate)
            {
                if (AddinModule.CurrentInstance.IsMSINetworkDeployed() && AddinModule.CurrentInstance.IsMSIUpdatable())
                {
                    string updateUrl = AddinModule.CurrentInstance.CheckForMSIUpdates(WSGateway11.GetProxy(AddinModel.Instance.Settings.ProxySettings.Type,
                        "http://www.sydatia.be/"));
                    if (!String.IsNullOrEmpty(updateUrl))
                    {
                        // The whole URL is lowercased before the file name from Consts.setupexe is
                        // replaced with Consts.dalnebexexe, so the launched URL is lowercase
                        // throughout.
                        updateUrl = updateUrl.ToLower().Replace(Consts.setupexe, Consts.dalnebexexe);
                        AbortableBackgroundWorker worker = new AbortableBackgroundWorker();
                        worker.DoWork += (object s, DoWorkEventArgs workerE) =>
                        {
                            try
                            {
                                try
                                {
                                    // UpdateInProgress stays true for the whole launch and is
                                    // cleared in finally, even on failure. OnShown reads this
                                    // flag, so an options page opened during the launch shows
                                    // ReadyOrInProgress.
                                    Updater.UpdateInProgress = true;
                                    AddinModule.CurrentInstance.LaunchMSIUpdates(updateUrl,
                                        WSGateway11.GetProxy(AddinModel.Instance.Settings.ProxySettings.Type, "http://www.sydatia.be/"));
                                }
                                catch (Exception ex)
                                {
                                    ExceptionForm.ShowExceptionError(ex);
                                }
                            }
                            finally
                            {
                                Updater.UpdateInProgress = false;
                            }
                        };
                        // The dialog closes with OK right after the worker starts, without waiting
                        // for the launch to finish.
                        worker.RunWorkerAsync();
                        try
                        {
                            if (this.ParentForm != null)
                            {
                                this.ParentForm.DialogResult = DialogResult.OK;
                                this.ParentForm.Close();
                            }
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                    else
                    {
                        MessageBox.Show(AddinModel.Instance.GetLocalizedText("OptionsForm.NoUpdatesAvailable"));
                    }
                }
            }
            else
            {
                UpdateInfo info = Updater.CheckForUpdates();
                if (info != null)
                {
                    // The update itself is left to the dialog through UpdateOnClose. If the host
                    // is not an OptionsFormNew, nothing happens after a successful check.
                    if (this.ParentForm is OptionsFormNew)
                    {
                        (this.ParentForm as OptionsFormNew).UpdateOnClose = info;
                        this.ParentForm.DialogResult = DialogResult.OK;
                        this.ParentForm.Close();
                    }
                }
                else
                {
                    MessageBox.Show(AddinModel.Instance.GetLocalizedText("OptionsForm.NoUpdatesAvailable"));
                }
            }
        }

        /// <summary>
        /// A synchronous native update that logs each step. It launches the MSI update on the
        /// calling thread and closes ParentForm without setting a DialogResult. If the installation
        /// is not network-deployed and updatable, it does nothing.
        /// </summary>
        private void DoNativeAdxUpdate()
        {
            Log.Add("DoNativeAdxUpdate.");
            if (AddinModule.CurrentInstance.IsMSINetworkDeployed() && AddinModule.CurrentInstance.IsMSIUpdatable())
            {
                string updateUrl = AddinModule.CurrentInstance.CheckForMSIUpdates(WSGateway11.GetProxy(AddinModel.Instance.Settings.ProxySettings.Type, "http://www.sydatia.be/"));
                Log.Add("DoNativeAdxUpdate.updateUrl: " + updateUrl);
                if (!String.IsNullOrEmpty(updateUrl))
                {
                    updateUrl = updateUrl.ToLower().Replace(Consts.setupexe, Consts.dalnebexexe);
                    AddinModule.CurrentInstance.LaunchMSIUpdates(updateUrl, WSGateway11.GetProxy(AddinModel.Instance.Settings.ProxySettings.Type, "http://www.sydatia.be/"));
                    try
                    {
                        if (this.ParentForm != null)
                        {
                            this.ParentForm.Close();
                        }
                    }
                    catch (Exception ee)
                    {
                        Log.Add("DoNativeAdxUpdate.Error: " + ee.Message);
                        throw;
                    }
                }
                else
                {
                    Log.Add("DoNativeAdxUpdate" + AddinModel.Instance.GetLocalizedText("OptionsForm.NoUpdatesAvailable"));
                    MessageBox.Show(AddinModel.Instance.GetLocalizedText("OptionsForm.NoUpdatesAvailable"));
                }
            }
        }
        
        private void onSaveLogClicked(object sender, EventArgs e)
        {
            // The Save Log button is created hidden, so this handler runs only if the button is
            // made visible elsewhere.
            Log.Save();
        }

        private void btnNativeAdxUpdate_Click(object sender, EventArgs e)
        {
            // Runs the logged, synchronous native update path.
            this.DoNativeAdxUpdate();
        }
    }

    
}

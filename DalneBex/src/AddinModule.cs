/*
 * Connects the Word add-in's ribbon buttons, legacy command bar buttons, intercepted built-in Word
 * commands and Word application events to a small set of Do* actions. Those actions run the
 * ReturnDeliveryController wizards, the recipient list validation, the options and about dialogs,
 * and the update checks. Most click handlers only wrap a Do* call in a try/catch that shows
 * ExceptionForm, and each Mailings-tab button shares its handler with its twin on the custom tab.
 * Startup runs AddinInitialize first (DPI images, model registration, language code) and then
 * AddinStartupComplete, which can defer its work to the first WindowActivate. Enabled states and
 * images are refreshed through PropertyChanging and selection callbacks, captions follow language
 * changes through IAddinModelObserver, and a named system mutex coordinates update checks between
 * Word processes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AddinExpress.MSO;
using DalneBex.AutoUpdate;
using DalneBex.Dialog;
using Word = Microsoft.Office.Interop.Word;

namespace DalneBex
{
    [ProgId("dalneBex.AddinModule")]
    [Guid("DCB7E8C2-F852-42BE-8364-B6ECA51DC91B")]
    public partial class AddinModule : ADXAddinModule, IAddinModelObserver
    {
        /// <summary>
        /// Runs once for each add-in instance that the COM loader creates.
        /// </summary>
        public AddinModule()
            : base()
        {
            // Visual styles are enabled before any control or form is built, so the dialogs opened
            // later by this module get themed rendering.
            Application.EnableVisualStyles();
            InitializeComponent();
            // A single ExceptionForm is created here and kept in the exceptionForm field; the
            // error handlers below call the static ExceptionForm.ShowExceptionError instead.
            exceptionForm = new DalneBex.Dialog.ExceptionForm();
        }

        /// <summary>
        /// Lazily creates one OutlookSingleton per module on first read and returns the same object
        /// afterwards.
        /// </summary>
        internal OutlookSingleton OutlookInstance
        {
            get
            {
                if (outlookInstance == null)
                {
                    // Any read of this property, including the one in AddinBeginShutdown, creates
                    // the instance if no other code created it first.
                    this.outlookInstance = new OutlookSingleton();
                }
                return this.outlookInstance;
            }
        }

        /// <summary>
        /// Returns the container that the designer-created components are registered in, and
        /// creates an empty one when the host asks before InitializeComponent has filled it.
        /// </summary>
        public override IContainer GetContainer()
        {
            if (components == null)
                components = new Container();
            return components;
        }

        /// <summary>
        /// Invoked during COM registration of the assembly; all registry work is passed on to the
        /// ADXAddinModule base.
        /// </summary>
        [ComRegisterFunction()]
        public static void AddinRegister(Type t)
        {
            ADXAddinModule.ADXRegister(t);
        }

        /// <summary>
        /// Mirror of AddinRegister, invoked when the assembly is unregistered from COM.
        /// </summary>
        [ComUnregisterFunction()]
        public static void AddinUnregister(Type t)
        {
            ADXAddinModule.ADXUnregister(t);
        }

        public override void UninstallControls()
        {
            base.UninstallControls();
        }

        /// <summary>
        /// Casts the base class's current instance to this type, so the result is null when the
        /// running module is of another type.
        /// </summary>
        public static AddinModule CurrentInstance
        {
            get { return ADXAddinModule.CurrentInstance as AddinModule; }
        }

        /// <summary>
        /// Null when the host application is not a Word _Application; AddinInitialize returns early
        /// in that case, and the handlers that use it assume it is set.
        /// </summary>
        public Word._Application WordApp
        {
            get { return this.HostApplication as Word._Application; }
        }

        /// <summary>
        /// Edits the loader manifest in the installation folder when it contains more than one line
        /// with an msi opening tag, and leaves the file untouched otherwise.
        /// </summary>
        private void removeDoubleMSI(string installationPath)
        {
            try
            {
                string manifesto_path = System.IO.Path.Combine(installationPath, "adxloader.dll.manifest");
                if (!System.IO.File.Exists(manifesto_path))
                    return;

                // ReadAllLines keeps line order, so the indexes found below match positions in the
                // file that is written back.
                string[] lines = System.IO.File.ReadAllLines(manifesto_path);
                if (lines.Count() == 0)
                    return;

                bool msiDouble = false;
                
                List<string> lstLines = new List<string>(lines);
                // A single msi block is treated as normal; the rewrite only happens when two or
                // more lines contain the opening tag.
                msiDouble = lstLines.Count(str => str.Contains("<msi>")) > 1;
                if (msiDouble)
                {
                    int index_op = -1;
                    int index_cl = -1;
                    index_op = lstLines.FindIndex(str => str.Contains("<msi>"));
                    index_cl = lstLines.FindIndex(str => str.Contains("</msi>"));
                    if (index_op != -1 && index_cl != -1)
                        lstLines.RemoveRange(index_op, (index_cl - index_op) + 1);

                    lines = lstLines.ToArray();
                    // The whole file is rewritten from the trimmed list; any I/O or access error
                    // lands in the empty catch below and leaves startup running.
                    System.IO.File.WriteAllLines(manifesto_path, lines);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Runs the envelopes wizard on the current Word application. It has no catch of its own,
        /// so its callers must handle exceptions, and unlike the labels, insert and validate
        /// actions it does not go through TryDoOptions first.
        /// </summary>
        private void DoEnvelopes()
        {
            Log.Add("DoEnvelopes begin");
            DalneBex.Model.ReturnDeliveryController.Execute(this.WordApp, WizardType.Envelopes);
            Log.Add("DoEnvelopes end");
        }
        /// <summary>
        /// Shared by rbEnvelopes and rbEnvelopesMailings; the catch is what shows errors from
        /// DoEnvelopes.
        /// </summary>
        private void rbEnvelopes_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                DoEnvelopes();
            }
            catch (Exception ex)
            {
                ExceptionForm.ShowExceptionError(ex);
            }
        }

        /// <summary>
        /// Gives a first-time user the options dialog, then runs the labels wizard; errors are
        /// shown here, so the outer catch in rbLabels_OnClick only sees failures of the logging.
        /// </summary>
        private void DoLabels()
        {
            Log.Add("DoLabels begin");
            try
            {
                // Does nothing once the options dialog has been shown; otherwise it blocks on the
                // first-run message and the options form before the wizard starts.
                this.TryDoOptions();
                DalneBex.Model.ReturnDeliveryController.Execute(this.WordApp, WizardType.Labels);
            }
            catch (Exception ex)
            {
                Dialog.ExceptionForm.ShowExceptionError(ex);
            }
            Log.Add("DoLabels end");
        }
        private void rbLabels_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                DoLabels();
            }
            catch (Exception ex)
            {
                ExceptionForm.ShowExceptionError(ex);
            }
        }
        /// <summary>
        /// Shared by rbInsert and rbInsertMailings; DoInsert handles its own errors, so no
        /// try/catch is needed here.
        /// </summary>
        private void rbInsert_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            this.DoInsert();
        }
        /// <summary>
        /// Same order as DoLabels: a first-run options check, then the ReturnDeliveryController
        /// wizard chosen by WizardType.Insert.
        /// </summary>
        private void DoInsert()
        {
            Log.Add("DoInsert begin");
            try
            {
                this.TryDoOptions();
                DalneBex.Model.ReturnDeliveryController.Execute(this.WordApp, WizardType.Insert);
            }
            catch (Exception ex)
            {
                Dialog.ExceptionForm.ShowExceptionError(ex);
            }
            Log.Add("DoInsert end");
        }

        /// <summary>
        /// Shared by rbValidate and rbValidateMailings.
        /// </summary>
        private void rbValidate_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            this.DoValidate();
        }
        private void DoValidate()
        {
            Log.Add("DoValidate begin");
            try
            {
                this.TryDoOptions();
                DalneBex.Model.ReturnDeliveryController.Execute(this.WordApp, WizardType.Validate);
            }
            catch (Exception ex)
            {
                Dialog.ExceptionForm.ShowExceptionError(ex);
            }
            Log.Add("DoValidate end");
        }

        /// <summary>
        /// Opens the options dialog on its default page; returnAddressPage is true only on the
        /// TryDoOptions path.
        /// </summary>
        public void DoOptions()
        {
            this.DoOptions(false);
        }
        public void DoOptions(bool returnAddressPage)
        {
            Log.Add("DoOptions begin");
            try
            {
                // The flag is set and saved before the form opens, so closing or cancelling the
                // form still stops the first-run prompt from appearing again.
                if (!AddinModel.Instance.Settings.OptionsAlreadyShown)
                {
                    AddinModel.Instance.Settings.OptionsAlreadyShown = true;
                    AddinModel.Instance.SettingsSave();
                }
                DalneBex.Options.OptionsFormNew f = new DalneBex.Options.OptionsFormNew();
                f.StartReturnAddressPage = returnAddressPage;
                f.ShowDialog();
                // The form can ask for an update when it closes; Updater.Update runs after
                // ShowDialog returns, while the form has not yet been disposed.
                if (f.UpdateOnClose != null)
                    Updater.Update(f.UpdateOnClose);
                f.Dispose();
            }
            catch (Exception ex)
            {
                Dialog.ExceptionForm.ShowExceptionError(ex);
            }
            Log.Add("DoOptions end");
        }

        /// <summary>
        /// First-run gate shared by the labels, insert and validate actions. When
        /// OptionsAlreadyShown is false it shows a localized notice and then the options dialog
        /// opened on its return address page.
        /// </summary>
        public void TryDoOptions()
        {
            if (AddinModel.Instance.Settings.OptionsAlreadyShown)
                return;

            Dialog.MessageBoxForm.Show(AddinModel.Instance.GetLocalizedText("OptionsForm.FirstMessage"), AddinModel.Instance.GetLocalizedText("MessageBoxForm.Caption"), MessageBoxButtons.OK, true);
            DoOptions(true);
        }
        /// <summary>
        /// Handler for rbOptions on the custom tab; DoOptions catches its own errors as well.
        /// </summary>
        private void rbOprions_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                DoOptions();
            }
            catch (Exception ex)
            {
                ExceptionForm.ShowExceptionError(ex);
            }
        }

        private void rbAbout_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                DoAbout();
            }
            catch (Exception ex)
            {
                ExceptionForm.ShowExceptionError(ex);
            }
        }
        /// <summary>
        /// Shows the About dialog modally and, like DoOptions, starts an update if the dialog
        /// returned UpdateInfo through UpdateOnClose.
        /// </summary>
        private void DoAbout()
        {
            try
            {
                DalneBex.Dialog.AboutForm f = new Dialog.AboutForm();
                f.ShowDialog();
                if (f.UpdateOnClose != null)
                    Updater.Update(f.UpdateOnClose);
                f.Dispose();
            }
            catch (Exception ex)
            {
                Dialog.ExceptionForm.ShowExceptionError(ex);
            }
        }

        /// <summary>
        /// Manual update check run from the hidden test group's Update button; it uses the same two
        /// update paths as CheckUpdate but without the startup setting, the mutex or the prompt.
        /// </summary>
        private void DoUpdate()
        {
            if (AddinModel.Instance.Settings.UseNativeAutoUpdate)
            {
                // In native mode nothing at all is shown when the installation is not network
                // deployed or not updatable; the no-updates message appears only after a check
                // that found nothing.
                if (IsMSINetworkDeployed() && IsMSIUpdatable())
                {
                    string updateUrl = CheckForMSIUpdates(DalneBex.WebService.WSGateway11.GetProxy(AddinModel.Instance.Settings.ProxySettings.Type, "http://www.post-service.example/"));
                    if (!string.IsNullOrEmpty(updateUrl))
                    {
                        // The URL is lowercased before the Consts.setupexe text is replaced with
                        // Consts.dalnebexexe, so the match does not depend on how the server cased
                        // the file name, as long as Consts.setupexe is itself lowercase.
                        updateUrl = updateUrl.ToLower().Replace(Consts.setupexe, Consts.dalnebexexe);
                        LaunchMSIUpdates(updateUrl, DalneBex.WebService.WSGateway11.GetProxy(AddinModel.Instance.Settings.ProxySettings.Type, "http://www.post-service.example/"));
                    }
                    else
                        System.Windows.Forms.MessageBox.Show(AddinModel.Instance.GetLocalizedText("OptionsForm.NoUpdatesAvailable"));
                }
            }
            else
            {
                // In the non-native path a null UpdateInfo means no update was found.
                UpdateInfo info = Updater.CheckForUpdates();
                if (info != null)
                    Updater.Update(info);
                else
                    System.Windows.Forms.MessageBox.Show(AddinModel.Instance.GetLocalizedText("OptionsForm.NoUpdatesAvailable"));
            }
        }

        /// <summary>
        /// True only for the process whose call created the named mutex. Evaluating
        /// SydatiaNativeAutoUpdateMutex first runs the lazy getter, which sets the flag before the
        /// &amp;&amp; reads it.
        /// </summary>
        public static Boolean IsOwnerSydatiaNativeAutoUpdateMutex
        {
            get
            {
                return (AddinModule.SydatiaNativeAutoUpdateMutex != null && _isOwnerSydatiaNativeAutoUpdateMutex);
            }
        }
        /// <summary>
        /// Creates, on first access, a system-wide named mutex that is not initially owned; the out
        /// argument records whether this call created it or opened one that another Word process
        /// already holds open.
        /// </summary>
        public static System.Threading.Mutex SydatiaNativeAutoUpdateMutex
        {
            get
            {
                if (_sydatiaNativeAutoUpdateMutex == null)
                {
                    _sydatiaNativeAutoUpdateMutex = new System.Threading.Mutex(false, "sydatiaNativeAutoUpdate", out _isOwnerSydatiaNativeAutoUpdateMutex);
                }
                return _sydatiaNativeAutoUpdateMutex;
            }
        }
        /// <summary>
        /// Startup-time update check, run only in the process that created the update mutex. It
        /// checks only when CheckUpdatesOnStartup is set, and any failure turns that setting off
        /// and saves it, so one error stops later startup checks until the setting is switched back
        /// on.
        /// </summary>
        private void CheckUpdate()
        {
            Trace.WriteLine("sydatia CheckUpdate");

            if (AddinModel.Instance.Settings.UseNativeAutoUpdate)
            {
                 Trace.WriteLine("sydatia UseNativeAutoUpdate");
                if (AddinModel.Instance.Settings.CheckUpdatesOnStartup)
                {
                    try
                    {
                        if (IsMSINetworkDeployed() && IsMSIUpdatable())
                        {
                            string updateUrl = String.Empty;
                            try
                            {
                                // Holding the mutex around CheckForMSIUpdates means that at most
                                // one process talks to the update service at a time; the finally
                                // releases it even when the check throws.
                                SydatiaNativeAutoUpdateMutex.WaitOne();
                                updateUrl = CheckForMSIUpdates(DalneBex.WebService.WSGateway11.GetProxy(AddinModel.Instance.Settings.ProxySettings.Type, "http://www.post-service.example/"));
                            }
                            finally
                            {
                                SydatiaNativeAutoUpdateMutex.ReleaseMutex();
                            }
                            if (!string.IsNullOrEmpty(updateUrl))
                            {
                                Trace.WriteLine("sydatia updateUrl " + updateUrl);
                                bool check = true;
                                Trace.WriteLine("sydatia try Show Update Form ");
                                // The prompt returns the user's choice and reports through check
                                // whether startup checks should continue; check is handled below
                                // whatever the user answered.
                                if (AutoUpdateForm.Show(out check) == DialogResult.Yes)
                                {
                                    updateUrl = updateUrl.ToLower().Replace(Consts.setupexe, Consts.dalnebexexe);
                                    // The MSI launch runs on a background worker so Word's UI
                                    // thread is not blocked; UpdateInProgress is true only while
                                    // LaunchMSIUpdates runs and is reset in finally.
                                    var wk = new AbortableBackgroundWorker();
                                    wk.DoWork += (s, e) =>
                                    {
                                        try
                                        {
                                            Updater.UpdateInProgress = true;
                                            LaunchMSIUpdates(updateUrl, DalneBex.WebService.WSGateway11.GetProxy(AddinModel.Instance.Settings.ProxySettings.Type, "http://www.post-service.example/"));
                                        }
                                        catch (Exception ex)
                                        {
                                            Dialog.ExceptionForm.ShowExceptionError(ex);
                                        }
                                        finally
                                        {
                                            Updater.UpdateInProgress = false;
                                        }
                                    };
                                    wk.RunWorkerAsync();
                                }
                                // An unticked check in the prompt turns off startup checks
                                // permanently and saves the setting, whether or not the update was
                                // accepted.
                                if (!check)
                                {
                                    AddinModel.Instance.Settings.CheckUpdatesOnStartup = false;
                                    AddinModel.Instance.SettingsSave();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("sydatia CheckUpdate error:  " + ex.Message);
                        AddinModel.Instance.Settings.CheckUpdatesOnStartup = false;
                        AddinModel.Instance.SettingsSave();
                    }
                }
            }
            else
            {
                if (AddinModel.Instance.Settings.CheckUpdatesOnStartup)
                {
                    try
                    {
                        // Non-native path: a found update is offered through the same prompt; the
                        // return skips nothing else, since the method ends here in any case.
                        UpdateInfo info = Updater.CheckForUpdates();
                        if (info != null)
                        {
                            bool check = true;
                            if (AutoUpdateForm.Show(out check) == DialogResult.Yes)
                                Updater.Update(info);
                            if (!check)
                            {
                                AddinModel.Instance.Settings.CheckUpdatesOnStartup = false;
                                AddinModel.Instance.SettingsSave();
                            }
                            return;
                        }
                    }
                    catch
                    {
                        AddinModel.Instance.Settings.CheckUpdatesOnStartup = false;
                        AddinModel.Instance.SettingsSave();
                    }
                }
            }
        }

        /// <summary>
        /// Word 2003 started without user control (for example, by automation) skips startup work
        /// and sets skipStartupComplete, so adxWordEvents_WindowActivate runs DoStartupComplete
        /// later, when a window is first activated. Other versions run it now.
        /// </summary>
        private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
        {
            Log.Add("AddinModule_AddinStartupComplete begin");
            try
            {
                Trace.WriteLine("@@@ AddinModule_AddinStartupComplete begin");

                if (CurrentInstance.HostMajorVersion == 11)
                { // Word 2003
                    if (!WordApp.UserControl)
                    {
                        Trace.WriteLine("@@@ AddinModule_AddinStartupComplete return");
                        skipStartupComplete = true;
                        return;
                    }
                }

                DoStartupComplete();
                Trace.WriteLine("@@@ AddinModule_AddinStartupComplete end");
            }
            catch (Exception ex)
            {
                Dialog.ExceptionForm.ShowExceptionError(ex);
            }
            Log.Add("AddinModule_AddinStartupComplete end");
        }
        /// <summary>
        /// Shared startup work: trims a duplicated msi block from the manifest, unpacks the sample
        /// database resources, then runs the update check only in the process that created the
        /// update mutex.
        /// </summary>
        private void DoStartupComplete()
        {
            Log.Add("DoStartupComplete begin");
            Trace.WriteLine("@@@ DoStartupComplete begin");

            removeDoubleMSI(DalneBex.Utils.AssemblyDirectory);

            SampleMDB.UnpackResources();
            // Reading this property also creates the mutex, so the first process to reach this
            // line becomes the only one in which CheckUpdate runs.
            if (IsOwnerSydatiaNativeAutoUpdateMutex)
                CheckUpdate();

            Trace.WriteLine("@@@ DoStartupComplete end");
            Log.Add("DoStartupComplete end");
        }
        /// <summary>
        /// Logs the public IP reported by WSGateway11 to the trace output.
        /// </summary>
        private void GetPublicIP()
        {
            string publicIP = DalneBex.WebService.WSGateway11.GetPublicIP();
            Trace.WriteLine("@@@ publicIP - " + publicIP);
        }
        /// <summary>
        /// Repurposes Word's built-in Labels command: when InterceptStandardButtons is on, the
        /// add-in's labels wizard runs and Cancel stops Word's own dialog; when it is off, Word
        /// handles the command normally.
        /// </summary>
        private void rcLabelsDialog_OnAction(object sender, IRibbonControl control, bool pressed, ADXCancelEventArgs e)
        {
            if (AddinModel.Instance.Settings.InterceptStandardButtons)
            {
                this.DoLabels();
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Same interception for Word's Envelopes and Labels dialog, which is replaced by the
        /// envelopes wizard.
        /// </summary>
        private void rcEnvelopesAndLabelsDialog_OnAction(object sender, IRibbonControl control, bool pressed, ADXCancelEventArgs e)
        {
            if (AddinModel.Instance.Settings.InterceptStandardButtons)
            {
                this.DoEnvelopes();
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Shared by both Validate Recipient List ribbon buttons. One AddressForm is passed for
        /// both of the controller's form parameters.
        /// </summary>
        private void rbValidateRecipientList_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                Log.Add("rbValidateRecipientList_OnClick begin");
                DalneBex.Dialog.AddressForm fAddresses = new DalneBex.Dialog.AddressForm();
                DalneBex.Model.RecipientListValidateController.Execute(this.WordApp, fAddresses, fAddresses);
                Log.Add("rbValidateRecipientList_OnClick end");
            }
            catch (Exception ex)
            {
                ExceptionForm.ShowExceptionError(ex);
            }
        }

        /// <summary>
        /// Handles the first data source validation event only for Word versions before 2007;
        /// MailMergeDataSourceValidate2 handles it in all versions, so on old Word both handlers
        /// can show the notice.
        /// </summary>
        private void adxWordEvents_MailMergeDataSourceValidate(object sender, ADXHostAfterActionEventArgs e)
        {
            if (this.WordVersion < DalneBex.OfficeUtils.ADXWordVersion.v2007)
            {
                this.DoMailMergeDataSourceValidate();
                // Setting Success reports the validation as handled, after the notice has pointed
                // the user at the add-in's own button.
                e.Success = true;
            }
        }
        private void adxWordEvents_MailMergeDataSourceValidate2(object sender, ADXHostAfterActionEventArgs e)
        {
            this.DoMailMergeDataSourceValidate();
            e.Success = true;
        }

        /// <summary>
        /// Shows an information box whose localized text has the localized caption of the Validate
        /// Recipient List button inserted at its {0} placeholder.
        /// </summary>
        private void DoMailMergeDataSourceValidate()
        {
            DalneBex.Dialog.MessageBoxForm.Show(null,
                string.Format(
                        AddinModel.Instance.GetLocalizedText("RecipientListValidateController.UseValidateRecipientListButton")
                          , AddinModel.Instance.GetLocalizedText("Ribbon.rbValidateRecipientList")
                )
                , AddinModel.Instance.GetLocalizedText("MessageBoxForm.Caption"), MessageBoxButtons.OK, MessageBoxIcon.Information, true);
        }
        private void adxRibbonButton1_OnClick_1(object sender, IRibbonControl control, bool pressed)
        {
            DoValidateRecipientList();
        }

        private void DoValidateRecipientList()
        {
        }

        /// <summary>
        /// Shows the ValidateMailMergeListParams dialog only when the registry setting
        /// chValidateMailMergeList is set; otherwise it does nothing.
        /// </summary>
        private void DoCheckMailMerge()
        {
            if (DalneBex.Settings.RegistrySettings.Instance.chValidateMailMergeList)
            {
                DalneBex.Dialog.ValidateMailMergeListParams f = new Dialog.ValidateMailMergeListParams();
                f.ShowDialog();
            }
        }
        private void rbValidateMailMerge_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            DoCheckMailMerge();
        }
        /// <summary>
        /// The mail merge event handlers from here to DataSourceLoad are subscribed in the designer
        /// and have empty bodies, so those events reach the add-in without any effect.
        /// </summary>
        private void adxWordEvents_MailMergeBeforeRecordMerge(object sender, ADXHostBeforeActionEventArgs e)
        {
        }

        private void adxWordEvents_MailMergeBeforeMerge(object sender, ADXWordMailBeforeMergeEventArgs e)
        {
        }

        private void adxWordEvents_MailMergeAfterRecordMerge(object sender, object document)
        {
        }

        private void adxWordEvents_MailMergeAfterMerge(object sender, object document, object documentResult)
        {
        }

        private void adxWordEvents_MailMergeDataSourceLoad(object sender, object document)
        {
        }
        /// <summary>
        /// If an update was put aside for exit, its MSI is started when Word quits; a null
        /// UpdateWhenQuit does nothing.
        /// </summary>
        private void adxWordEvents_Quit(object sender, EventArgs e)
        {
            if (this.UpdateWhenQuit != null)
                Updater.RunMSI(this.UpdateWhenQuit);
        }
        /// <summary>
        /// Sets the enabled state of both Validate Recipient List buttons. The rule leans towards
        /// enabling: a data source with a non-empty name, an unreadable name, a stored validation
        /// file path in a document variable, or any failure all turn the buttons on.
        /// </summary>
        private void SetValidateRecipientListEnable()
        {
            bool bEnable = false;
            Word.Document doc = null;
            try
            {
                // Reading ActiveDocument fails when no document is open; doc then stays null and
                // only the document variable check below can enable the buttons.
                doc = this.WordApp.ActiveDocument;
            }
            catch (Exception)
            {
            	
            }

            try
            {
                if (doc != null)
                {
                    Word.MailMerge mm = doc.MailMerge;
                    if (mm != null)
                    {
                        Word.MailMergeDataSource ds = mm.DataSource;
                        // The Name property can throw for a data source that is not attached; that
                        // case enables the buttons rather than disabling them.
                        try
                        {
                            if (ds != null && ds.Name.Length > 0)
                            {
                                bEnable = true;
                            }
                        }
                        catch (Exception)
                        {
                            bEnable = true;
                        }
                        // COM references are released from the innermost outward: data source,
                        // then MailMerge, then document.
                        if (ds != null)
                        {
                            Utils.ReleaseComObject(ds);
                            ds = null;
                        }
                        Utils.ReleaseComObject(mm);
                        mm = null;
                    }
                    Utils.ReleaseComObject(doc);
                    doc = null;
                }
                if (!bEnable)
                {
                    // Used when the document has no attached data source but a validation file
                    // path was stored earlier, so validation can still start.
                    if (DalneBex.Model.RecipientListValidateController.ValidationFilePathInDocumentVariable.Length > 0)
                    {
                        bEnable = true;
                    }
                }
            }
            catch (Exception ex)
            {
                bEnable = true;
                Trace.WriteLine("SetValidateRecipientListEnable.Exeption: " + ex.Message);
            }
            // Both buttons always share one state, and only this method changes it at run time;
            // the designer starts them disabled.
            this.rbValidateRecipientList.Enabled = bEnable;
            this.rbValidateRecipientListMailings.Enabled = bEnable;
        }

        private void cbbAbout_Click(object sender)
        {
            DoAbout();
        }

        private void cbbLabels_Click(object sender)
        {
            DoLabels();
        }

        private void cbbValidate_Click(object sender)
        {
            DoValidate();
        }

        /// <summary>
        /// Legacy command bar version of Validate Recipient List; unlike the ribbon handler it has
        /// no try/catch or logging.
        /// </summary>
        private void cbbValidateMailMerge_Click(object sender)
        {
            DalneBex.Dialog.AddressForm fAddresses = new DalneBex.Dialog.AddressForm();
            DalneBex.Model.RecipientListValidateController.Execute(this.WordApp, fAddresses, fAddresses);
        }

        private void cbbOptions_Click(object sender)
        {
            DoOptions();
        }

        private void cbbEnvelopers_Click(object sender)
        {
            DoEnvelopes();
        }

        private void cbbInsert_Click(object sender)
        {
            DoInsert();
        }

        /// <summary>
        /// Case-insensitive substring search under the invariant culture; it returns the index of
        /// the first match, or -1 when there is none.
        /// </summary>
        public static int IndexOfADXString(string source, string str)
        {
            return AddinModule.ADXCultureInfo.CompareInfo.IndexOf(source, str, System.Globalization.CompareOptions.IgnoreCase);
        }

        /// <summary>
        /// Detects the Word version once and caches it in wordVersion; later reads return the
        /// cached value without going to COM.
        /// </summary>
        internal DalneBex.OfficeUtils.ADXWordVersion WordVersion
        {
            get
            {
                if (wordVersion != DalneBex.OfficeUtils.ADXWordVersion.vUnknown)
                {
                    return wordVersion;
                }
                // The checks below are separate ifs, so a later match overrides an earlier one.
                // Example: "16.0" matches only the last test and gives v2016; "13.0" matches none
                // and throws.
                string appVersion = WordApp.Version; // Version always available !
                if (appVersion.Length > 0)
                {
                    if (AddinModule.IndexOfADXString(appVersion, "9.0") >= 0) // Word 2000
                        wordVersion = DalneBex.OfficeUtils.ADXWordVersion.v2000;
                    if (AddinModule.IndexOfADXString(appVersion, "10.0") >= 0) // Word 2002
                        wordVersion = DalneBex.OfficeUtils.ADXWordVersion.v2002;
                    if (AddinModule.IndexOfADXString(appVersion, "11.0") >= 0) // Word 2003
                        wordVersion = DalneBex.OfficeUtils.ADXWordVersion.v2003;
                    if (AddinModule.IndexOfADXString(appVersion, "12.0") >= 0) // Word 2007
                        wordVersion = DalneBex.OfficeUtils.ADXWordVersion.v2007;
                    if (AddinModule.IndexOfADXString(appVersion, "14.0") >= 0) // Word 2010
                        wordVersion = DalneBex.OfficeUtils.ADXWordVersion.v2010;
                    if (AddinModule.IndexOfADXString(appVersion, "15.0") >= 0) // Word 2013
                        wordVersion = DalneBex.OfficeUtils.ADXWordVersion.v2013;
                    if (AddinModule.IndexOfADXString(appVersion, "16.0") >= 0) // Word 2016
                        wordVersion = DalneBex.OfficeUtils.ADXWordVersion.v2016;
                    // Only a non-empty version string can reach this throw; an empty one leaves
                    // the value unset and returns it without an error.
                    if (wordVersion == DalneBex.OfficeUtils.ADXWordVersion.vUnknown)
                        throw new Exception("WordVersion version is not defined. SetWordVersion.");
                }
                return wordVersion;            
            }
        }
        /// <summary>
        /// Intercepts the built-in command bar control that the designer attaches to the Menu Bar
        /// and, when InterceptStandardButtons is on, replaces it with the envelopes wizard.
        /// </summary>
        private void adxBuiltInControl1_ActionEx(object sender, ADXCancelEventArgs e)
        {
            if (AddinModel.Instance.Settings.InterceptStandardButtons)
            {
                DoEnvelopes();
                e.Cancel = true;
            }
        }
        private void adxRibbonButton2_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            DoChangeFieldList();
        }
        /// <summary>
        /// Opens Word's create-data-source dialog, releases the Dialogs collection in finally
        /// whatever the lookup did, and shows any error in a message box. If WordUtils then reports
        /// a change to the data source field list, Word's mail merge recipients dialog is shown.
        /// </summary>
        private void DoChangeFieldList()
        {
            try
            {
                Word.Dialog dialog = null;
                Word.Dialogs dialogs = AddinModule.CurrentInstance.WordApp.Dialogs;
                try
                {
                    dialog = dialogs.Item(Word.WdWordDialog.wdDialogMailMergeCreateDataSource);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                    dialog = null;
                }
                finally
                {
                    Utils.ReleaseComObject(dialogs);
                }

                object timeOut = System.Reflection.Missing.Value;
                dialog.Show(ref timeOut);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Sorry, an error occurred.\n Please make sure the Recipient list loaded." + System.Environment.NewLine +
                    ex.Message);
            }
            if (DalneBex.OfficeUtils.WordUtils.MailMergeDataSourceChangeFieldsList(WordApp) == true)
            {
                DalneBex.OfficeUtils.WordUtils.ShowWdDialogMailMergeRecipients(WordApp);
            }
        }

        private void rbTestWebService_OnClick(object sender, IRibbonControl control, bool pressed)
        {
        }

        /// <summary>
        /// First add-in event with the host loaded: it resets the log, sets the DPI-dependent
        /// images, registers this module with AddinModel, picks a language code and fills the
        /// default field matches. It returns early when the host is not Word.
        /// </summary>
        private void AddinModule_AddinInitialize(object sender, EventArgs e)
        {
            Log.Clear();
            // Writes the numbers 0 to 119 as the first log entries after the clear.
            for (int i = 0; i < 120; i++)
                Log.Add(i.ToString());

            Log.Add("AddinModule_AddinInitialize begin");
            try
            {
                if (WordApp == null)
                    return;

                // The DPI is stored in Utils.Dpi before the ribbon images are chosen, because
                // UpdateImagesDependingDpi reads the value passed to it here.
                Utils.Dpi = WinAPI.GetSystemDpi;
                UpdateImagesDependingDpi(Utils.Dpi);
 
                // Attaching registers this module as an IAddinModelObserver, so it receives
                // CurrentLngIdChanged calls from the model.
                AddinModel.Instance.Attach(this); //REGISTER

                // The product language ID is mapped to a two-letter code stored in the local
                // field; Greek and any ID not listed fall back to "EN".
                int lngID = Convert.ToInt32(WordApp.get_International(Word.WdInternationalIndex.wdProductLanguageID));
                switch (lngID)
                {
                    case 1031: //Deutch
                        local = "DE";
                        break;
                    case 1032: //Greek
                        local = "EN";
                        break;
                    case 1033: //English
                        local = "EN";
                        break;
                    case 1036: //France
                        local = "FR";
                        break;
                    case 1043: //Dutch
                        local = "NL";
                        break;
                    case 1049: //Russian
                        local = "RU";
                        break;
                    default:
                        local = "EN";
                        break;
                }

                AddinModel.Instance.Settings.MatchFields.FillDefaultsSydatiaFields();
            }
            catch (Exception ex)
            {
                ExceptionForm.ShowExceptionError(ex);
            }
            Log.Add("AddinModule_AddinInitialize end");
        }

        /// <summary>
        /// At 144 dpi or above, the designer's images32 list is swapped for images48 on every large
        /// ribbon button and on the imaged groups. Both lists hold the same images at the same
        /// indexes (validate at 0 to about at 7), so the Image numbers set in the designer stay
        /// valid.
        /// </summary>
        private void UpdateImagesDependingDpi(int dpi)
        {
            System.Diagnostics.Trace.WriteLine("UpdateImagesDependingDpi " + Convert.ToString(dpi));
            if (dpi >= 144)
            {
                System.Diagnostics.Trace.WriteLine("dpi");
                this.rbValidate.ImageList = this.images48;
                this.rbInsert.ImageList = this.images48;
                this.rbEnvelopes.ImageList = this.images48;
                this.rbLabels.ImageList = this.images48;
                this.rbValidateRecipientList.ImageList = this.images48;
                this.rbOptions.ImageList = this.images48;
                this.rbHelp.ImageList = this.images48;
                this.rbAbout.ImageList = this.images48;

                rbValidateMailings.ImageList = this.images48;
                rbInsertMailings.ImageList = this.images48;
                rbEnvelopesMailings.ImageList = this.images48;
                rbLabelsMailings.ImageList = this.images48;
                rbValidateRecipientListMailings.ImageList = this.images48;

                this.rgAddresses.ImageList = this.images48;
                this.rgHelp.ImageList = this.images48;
                this.rgSydatiaMailing.ImageList = this.images48;
            }
        }

        /// <summary>
        /// Called by the model when the UI language changes. It recaptions every custom ribbon
        /// group, ribbon button and command bar button from localized keys, then refreshes the
        /// screen tips. Each Mailings-tab twin reads the same key as its custom-tab button, so the
        /// two always show the same text.
        /// </summary>
        void IAddinModelObserver.CurrentLngIdChanged(IAddinModel model, AddinModelEventArgs e)
        {
            rgAddresses.Caption = model.GetLocalizedText("Ribbon.Group.rgAddresses");
            rgSydatiaMailMerge.Caption = model.GetLocalizedText("Ribbon.Group.rgSydatiaMailMerge");
            rgHelp.Caption = model.GetLocalizedText("Ribbon.Group.rgHelp");

            rgSydatiaMailing.Caption = model.GetLocalizedText("Ribbon.Group.Mailings.rgSydatiaMailing");
            rgSydatiaMailMergeMailing.Caption = model.GetLocalizedText("Ribbon.Group.Mailings.rgSydatiaMailMergeMailing");

            this.rbEnvelopes.Caption = model.GetLocalizedText("Ribbon.rbEnvelopes");
            this.rbLabels.Caption = model.GetLocalizedText("Ribbon.rbLabels");
            this.rbInsert.Caption = model.GetLocalizedText("Ribbon.rbInsert");
            this.rbValidate.Caption = model.GetLocalizedText("Ribbon.rbValidate");
            this.rbOptions.Caption = model.GetLocalizedText("Ribbon.rbOptions");
            this.rbAbout.Caption = model.GetLocalizedText("Ribbon.rbAbout");

            this.rbValidateRecipientList.Caption = model.GetLocalizedText("Ribbon.rbValidateRecipientList");
            this.rbHelp.Caption = model.GetLocalizedText("Ribbon.rbHelp");

            rbEnvelopesMailings.Caption = model.GetLocalizedText("Ribbon.rbEnvelopes");
            rbLabelsMailings.Caption = model.GetLocalizedText("Ribbon.rbLabels");
            rbInsertMailings.Caption = model.GetLocalizedText("Ribbon.rbInsert");
            rbValidateMailings.Caption = model.GetLocalizedText("Ribbon.rbValidate");
            rbValidateRecipientListMailings.Caption = model.GetLocalizedText("Ribbon.rbValidateRecipientList");
            rbOptions.Caption = model.GetLocalizedText("Ribbon.rbOptions");
            rbAbout.Caption = model.GetLocalizedText("Ribbon.rbAbout");

            this.cbbEnvelopes.Caption = model.GetLocalizedText("Ribbon.rbEnvelopes");
            this.cbbLabels.Caption = model.GetLocalizedText("Ribbon.rbLabels");
            this.cbbInsert.Caption = model.GetLocalizedText("Ribbon.rbInsert");
            this.cbbValidate.Caption = model.GetLocalizedText("Ribbon.rbValidate");
            this.cbbOptions.Caption = model.GetLocalizedText("Ribbon.rbOptions");
            this.cbbAbout.Caption = model.GetLocalizedText("Ribbon.rbAbout");
            this.cbbValidateRecipientList.Caption = model.GetLocalizedText("Ribbon.rbValidateRecipientList");
            this.cbbHelp.Caption = model.GetLocalizedText("Ribbon.rbHelp");
            setTooltips();
        }

        /// <summary>
        /// Sets the ScreenTip and SuperTip of each ribbon button from "&lt;key&gt;.ScreenTip" and
        /// "&lt;key&gt;.SuperTip", where the key is the one used for its caption; the legacy
        /// command bar buttons get no tips.
        /// </summary>
        private void setTooltips()
        {
            this.rbEnvelopes.ScreenTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbEnvelopes.ScreenTip");
            this.rbEnvelopes.SuperTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbEnvelopes.SuperTip");
            this.rbEnvelopesMailings.ScreenTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbEnvelopes.ScreenTip");
            this.rbEnvelopesMailings.SuperTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbEnvelopes.SuperTip");

            this.rbLabels.ScreenTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbLabels.ScreenTip");
            this.rbLabels.SuperTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbLabels.SuperTip");
            this.rbLabelsMailings.ScreenTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbLabels.ScreenTip");
            this.rbLabelsMailings.SuperTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbLabels.SuperTip");

            this.rbInsert.ScreenTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbInsert.ScreenTip");
            this.rbInsert.SuperTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbInsert.SuperTip");
            this.rbInsertMailings.ScreenTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbInsert.ScreenTip");
            this.rbInsertMailings.SuperTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbInsert.SuperTip");

            this.rbValidate.ScreenTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbValidate.ScreenTip");
            this.rbValidate.SuperTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbValidate.SuperTip");
            this.rbValidateMailings.ScreenTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbValidate.ScreenTip");
            this.rbValidateMailings.SuperTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbValidate.SuperTip");

            this.rbOptions.ScreenTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbOptions.ScreenTip");
            this.rbOptions.SuperTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbOptions.SuperTip");

            this.rbAbout.ScreenTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbAbout.ScreenTip");
            this.rbAbout.SuperTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbAbout.SuperTip");

            this.rbValidateRecipientList.ScreenTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbValidateRecipientList.ScreenTip");
            this.rbValidateRecipientList.SuperTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbValidateRecipientList.SuperTip");
            rbValidateRecipientListMailings.ScreenTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbValidateRecipientList.ScreenTip");
            rbValidateRecipientListMailings.SuperTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbValidateRecipientList.SuperTip");

            this.rbHelp.ScreenTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbHelp.ScreenTip");
            this.rbHelp.SuperTip = AddinModel.Instance.GetLocalizedText("Ribbon.rbHelp.SuperTip");
        }

        /// <summary>
        /// Runs whenever the ribbon asks a wired control for a property value. For image queries it
        /// replaces the image-list image with a resource bitmap chosen by Utils.Dpi144; for
        /// visibility and image queries on the recipient list buttons it also recomputes their
        /// enabled state.
        /// </summary>
        private void Ribbon_PropertyChanging(object sender, ADXRibbonPropertyChangingEventArgs e)
        {
            if (e.PropertyType == ADXRibbonControlPropertyType.Image)
            {
                if (sender is ADXRibbonButton)
                {
                    ImagedRibbonControls enumControlTag = ImagedRibbonControls.Unknown;
                    try
                    {
                        // The control's integer Tag is read as an ImagedRibbonControls value; a
                        // missing or non-numeric Tag leaves Unknown, which matches no case and
                        // keeps the value the ribbon supplied.
                        enumControlTag = (ImagedRibbonControls)(Convert.ToInt32(((sender as ADXRibbonButton).Tag)));
                    }
                    catch
                    {

                    }
                    switch (enumControlTag)
                    {
                        case ImagedRibbonControls.rbValidate:
                        case ImagedRibbonControls.rbValidateMailing:
                            // Each button and its Mailings-tab twin get the same picture; Dpi144
                            // picks the 48-pixel resource, otherwise the 32-pixel one.
                            e.Value = (Utils.Dpi144 == true) ? DalneBex.Properties.Resources.sydatia_ribbon_validate_48 : DalneBex.Properties.Resources.sydatia_ribbon_validate_32;
                            break;
                        case ImagedRibbonControls.rbInsert:
                        case ImagedRibbonControls.rbInsertMailing:
                            e.Value = (Utils.Dpi144 == true) ? DalneBex.Properties.Resources.sydatia_ribbon_insert_48 : DalneBex.Properties.Resources.sydatia_ribbon_insert_32;
                            break;
                        case ImagedRibbonControls.rbEnvelopes:
                        case ImagedRibbonControls.rbEnvelopesMailing:
                            e.Value = (Utils.Dpi144 == true) ? DalneBex.Properties.Resources.sydatia_ribbon_envelopes_48 : DalneBex.Properties.Resources.sydatia_ribbon_envelopes_32;
                            break;
                        case ImagedRibbonControls.rbLabels:
                        case ImagedRibbonControls.rbLabelsMailing:
                            e.Value = (Utils.Dpi144 == true) ? DalneBex.Properties.Resources.sydatia_ribbon_labels_48 : DalneBex.Properties.Resources.sydatia_ribbon_labels_32;
                            break;
                        case ImagedRibbonControls.rbValidateRecipientList:
                        case ImagedRibbonControls.rbValidateRecipientListMailings:
                            e.Value = (Utils.Dpi144 == true) ? DalneBex.Properties.Resources.sydatia_ribbon_validaterl_48 : DalneBex.Properties.Resources.sydatia_ribbon_validaterl_32;
                            break;
                        case ImagedRibbonControls.rbOptions:
                            e.Value = (Utils.Dpi144 == true) ? DalneBex.Properties.Resources.sydatia_ribbon_options_48 : DalneBex.Properties.Resources.sydatia_ribbon_options_32;
                            break;
                        case ImagedRibbonControls.rbHelp:
                            e.Value = (Utils.Dpi144 == true) ? DalneBex.Properties.Resources.sydatia_ribbon_help_48 : DalneBex.Properties.Resources.sydatia_ribbon_help_32;
                            break;
                        case ImagedRibbonControls.rbAbout:
                            e.Value = (Utils.Dpi144 == true) ? DalneBex.Properties.Resources.sydatia_ribbon_about_48 : DalneBex.Properties.Resources.sydatia_ribbon_about_32;
                            break;
                    }
                }
                if (sender is ADXRibbonGroup)
                {
                    ImagedRibbonControls enumControlTag = ImagedRibbonControls.Unknown;
                    try
                    {
                        enumControlTag = (ImagedRibbonControls)(Convert.ToInt32(((sender as ADXRibbonGroup).Tag)));
                    }
                    catch
                    {

                    }
                    switch (enumControlTag)
                    {
                        case ImagedRibbonControls.rgAddresses:
                        // Both address groups use the validate image as their group icon, and the
                        // help group uses the help image.
                        case ImagedRibbonControls.rgSydatiaMailing:
                            e.Value = (Utils.Dpi144 == true) ? DalneBex.Properties.Resources.sydatia_ribbon_validate_48 : DalneBex.Properties.Resources.sydatia_ribbon_validate_32;
                            break;
                        case ImagedRibbonControls.rgHelp:
                            e.Value = (Utils.Dpi144 == true) ? DalneBex.Properties.Resources.sydatia_ribbon_help_48 : DalneBex.Properties.Resources.sydatia_ribbon_help_32;
                            break;
                    }
                }
            }
            if (e.PropertyType == ADXRibbonControlPropertyType.Visible || e.PropertyType == ADXRibbonControlPropertyType.Image)
            {
                if (sender is ADXRibbonButton)
                {
                    var enumControlTag = ImagedRibbonControls.Unknown;
                    try
                    {
                        enumControlTag = (ImagedRibbonControls)(Convert.ToInt32(((sender as ADXRibbonButton).Tag)));
                    }
                    catch
                    {

                    }
                    // Recomputing the enabled state while the ribbon asks for these buttons'
                    // properties keeps it current when a document or its data source changes,
                    // without a dedicated event.
                    if (enumControlTag == ImagedRibbonControls.rbValidateRecipientList || enumControlTag == ImagedRibbonControls.rbValidateRecipientListMailings)
                        SetValidateRecipientListEnable();
                }
            }
        }
        #region GetOutlookContact
        /// <summary>
        /// Shows the Outlook contact picker and, on OK, a message box with the chosen contact's
        /// full name; the dialog is disposed after it closes.
        /// </summary>
        private void GetOutlookContact()
        {
            OutlookContactsDialog dialog = new OutlookContactsDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                System.Windows.Forms.MessageBox.Show(dialog.OutlookContactWrapper.FullName);
            }
            dialog.Dispose();
        }

        private void cbTestOutlookDialog_Click(object sender)
        {
            GetOutlookContact();
        }

        private void rbGetOutlookContact_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            GetOutlookContact();
        }
        #endregion

        /// <summary>
        /// Handles messages the add-in sends to itself. Message 1025 runs recipient list validation
        /// and 1026 opens Word's mail merge recipients dialog; both checks run, so one message
        /// never triggers both actions.
        /// </summary>
        private void AddinModule_OnSendMessage(object sender, ADXSendMessageEventArgs e)
        {
            if (e.Message == 1025)
            {
                DalneBex.Dialog.AddressForm fAddresses = new DalneBex.Dialog.AddressForm();
                DalneBex.Model.RecipientListValidateController.Execute(this.WordApp, fAddresses, fAddresses);
            }
            if (e.Message == 1026)
                DalneBex.OfficeUtils.WordUtils.ShowWdDialogMailMergeRecipients(this.WordApp);
        }

        /// <summary>
        /// Handler of the Update button in the test group, which the designer hides; it starts the
        /// manual update check.
        /// </summary>
        private void adxRibbonButton1_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            DoUpdate();
        }

        /// <summary>
        /// Disposes the Outlook helper when the add-in begins shutting down; errors are shown
        /// rather than thrown back to Word.
        /// </summary>
        private void AddinModule_AddinBeginShutdown(object sender, EventArgs e)
        {
            try
            {
                AddinModule.CurrentInstance.OutlookInstance.Dispose();
            }
            catch (Exception ex)
            {
                DalneBex.Dialog.ExceptionForm.ShowExceptionError(ex);
            }
        }

        /// <summary>
        /// Enables the envelopes, insert and labels buttons only when the selection is in the main
        /// text story and is not a shape. A COM failure while reading the selection leaves them
        /// enabled.
        /// </summary>
        private void adxWordEvents_WindowSelectionChange(object sender, object hostObj)
        {
            try
            {
                bool wdRangeStateEnable = true;
                Word.Selection selection = null;
                try
                {
                    selection = WordApp.Selection;
                    // The early return still runs the finally block, whose null check makes the
                    // release safe to skip.
                    if (selection == null)
                        return;
                    if (selection.Type == Word.WdSelectionType.wdSelectionShape)
                        wdRangeStateEnable = false;
                    else
                        if (selection.StoryType != Word.WdStoryType.wdMainTextStory)
                            wdRangeStateEnable = false;
                }
                catch (Exception)
                {

                }
                finally
                {
                    if (selection != null)
                    {
                        System.Diagnostics.Trace.WriteLine("adxWordEvents_WindowSelectionChange: selection != null");
                        Utils.ReleaseComObject(selection);
                        selection = null;
                    }
                       
                }

                // rbEnvelopes stands in for all six buttons: they are only written when its state
                // differs, which avoids ribbon updates on every selection change as long as the
                // six are changed together only here.
                if (this.rbEnvelopes.Enabled != wdRangeStateEnable)
                {
                    this.rbEnvelopes.Enabled = wdRangeStateEnable;
                    this.rbInsert.Enabled = wdRangeStateEnable;
                    this.rbLabels.Enabled = wdRangeStateEnable;

                    this.rbEnvelopesMailings.Enabled = wdRangeStateEnable;
                    this.rbInsertMailings.Enabled = wdRangeStateEnable;
                    this.rbLabelsMailings.Enabled = wdRangeStateEnable;                    
                }
            }
            catch (Exception ex)
            {
                DalneBex.Dialog.ExceptionForm.ShowExceptionError(ex);
            }
        }

        private void rbHelp_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                DoHelp();
            }
            catch (Exception ex)
            {
                ExceptionForm.ShowExceptionError(ex);
            }
        }

        /// <summary>
        /// Opens the help target named by the localized key Links.Help.RibbonHelp; errors are shown
        /// here, so the caller's catch rarely runs.
        /// </summary>
        private void DoHelp()
        {
            try
            {
                DalneBex.Utils.OpenHelp(AddinModel.Instance.GetLocalizedText("Links.Help.RibbonHelp"));
            }
            catch (Exception ex)
            {
                Dialog.ExceptionForm.ShowExceptionError(ex);
            }
        }

        private void cbbHelp_Click(object sender)
        {
            DoHelp();
        }

        /// <summary>
        /// Starts unpacking the sample database on a worker thread when the user triggers the
        /// built-in control. Cancel is not set, so Word's own command still runs.
        /// </summary>
        private void adxBuiltInControl2_ActionEx(object sender, ADXCancelEventArgs e)
        {
            SampleMDB.StartUnpackThread();
        }

        /// <summary>
        /// Same background unpack for Word's Use Existing List command, which also goes on to run
        /// normally.
        /// </summary>
        private void rcSelectRecipientsList_OnAction(object sender, IRibbonControl control, bool pressed, ADXCancelEventArgs e)
        {
            SampleMDB.StartUnpackThread();
        }

        private void adxWordEvents_WindowActivate(object sender, object hostObj, object window)
        {
            Log.Add("WindowActivate");
            Trace.WriteLine("@@@ adxWordEvents_WindowActivate");
            // Finishes startup that AddinStartupComplete deferred on Word 2003: shows the legacy
            // command bar and clears the flag before DoStartupComplete, so a failing startup is
            // not retried on the next activation.
            if (CurrentInstance.HostMajorVersion == 11 && skipStartupComplete)
            {
                Trace.WriteLine("@@@ adxWordEvents_WindowActivate sydatiaMailings.Visible = true;");
                sydatiaMailings.Visible = true;
                skipStartupComplete = false;
                try
                {
                    DoStartupComplete();
                }
                catch (Exception ex)
                {
                    Dialog.ExceptionForm.ShowExceptionError(ex);
                }
            }
        }

        private void adxWordEvents_DocumentOpen(object sender, object hostObj)
        {
            Log.Add("DocumentOpen");
        }


        /// <summary>
        /// Created lazily by SydatiaNativeAutoUpdateMutex and shared by all instances of this
        /// module in the process.
        /// </summary>
        private static System.Threading.Mutex _sydatiaNativeAutoUpdateMutex = null;
        /// <summary>
        /// Overwritten by the mutex constructor's createdNew result on first access; the true
        /// initial value is never read through IsOwnerSydatiaNativeAutoUpdateMutex, because that
        /// property creates the mutex before reading the flag.
        /// </summary>
        private static Boolean _isOwnerSydatiaNativeAutoUpdateMutex = true;

        /// <summary>
        /// Culture used by IndexOfADXString, so version matching does not depend on the user's
        /// regional settings.
        /// </summary>
        public static CultureInfo ADXCultureInfo = System.Globalization.CultureInfo.InvariantCulture;

        /// <summary>
        /// Update whose MSI adxWordEvents_Quit starts when Word exits; null means nothing is
        /// pending.
        /// </summary>
        internal DalneBex.AutoUpdate.UpdateInfo UpdateWhenQuit;
        internal List<int> UsedAboutImages;
        internal DalneBex.Dialog.ExceptionForm exceptionForm;
        private OutlookSingleton outlookInstance;
        private String local = string.Empty;
        /// <summary>
        /// Set only on Word 2003 when startup was deferred, and cleared by the first
        /// WindowActivate.
        /// </summary>
        private Boolean skipStartupComplete;
        /// <summary>
        /// Cache for the WordVersion property; vUnknown means not yet detected.
        /// </summary>
        private DalneBex.OfficeUtils.ADXWordVersion wordVersion;
    }
}

using System;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AddinExpress.MSO;
using DalneBex.AutoUpdate;
using DalneBex.Dialog.CustomControls;
using DalneBex.Settings;
using DalneBex.Tests.Helpers;
using static DalneBex.Tests.Helpers.Desktop;
using Microsoft.Office.Interop.Word.InMemory;
using Xunit;

namespace DalneBex.Tests
{
    /// <summary>
    /// The add-in's updates through Add-in Express' ClickTwice, as WordHost loads the add-in: the
    /// update location named in the test's App.config offers a version, newer than the add-in's or
    /// the same.
    /// </summary>
    public class UpdateTests : IDisposable
    {
        private readonly string location = Path.GetFullPath(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[ADXAddinModule.UpdateLocationKey].Value);
        private readonly Version installed = typeof(AddinModule).Assembly.GetName().Version;

        public UpdateTests()
        {
            // Saved before the add-in is connected, so the match fields are not built from Word.
            AddinModel.Instance.Settings.MatchFields = new DalneBex.Settings.MatchFields(16);
            AddinModel.Instance.Settings.CheckUpdatesOnStartup = true;
            AddinModel.Instance.SettingsSave();
        }

        public void Dispose()
        {
            if (Directory.Exists(location))
            {
                Directory.Delete(location, true);
            }
        }

        [Fact]
        public void StartupOffersANewerVersionLaunchesItsDownloaderAndTheUncheckedBoxStopsTheCheck()
        {
            Offer(new Version(installed.Major + 1, 0));
            Assert.Equal(1, Run(form =>
            {
                ((CheckBox)Find(form, "checkBoxCheckUpdates")).Checked = false;
                return "buttonYes";
            }));
            Desktop.WaitFor(() => AddinModule.CurrentInstance.LaunchedUpdate != null);
            Assert.Equal(new Uri(Path.Combine(location, "dalnebex.exe")).AbsoluteUri.ToLowerInvariant(), AddinModule.CurrentInstance.LaunchedUpdate);
            Assert.False(XmlSettings.Load().CheckUpdatesOnStartup);

            Assert.Equal(0, Run(form => "buttonNo"));
        }

        [Fact]
        public void OptionsShowTheLatestVersionInstalledOrANewOneAvailableWithTheRedUpdateButton()
        {
            AddinModel.Instance.Settings.CheckUpdatesOnStartup = false;
            AddinModel.Instance.SettingsSave();
            Offer(installed);
            Assert.Equal(AddinModel.Instance.GetLocalizedText("AboutForm.VersionStatusInstalled") + " False Default", OptionsStatus());

            Offer(new Version(installed.Major + 1, 0));
            Assert.Equal(AddinModel.Instance.GetLocalizedText("AboutForm.VersionStatusAvailable") + " True Red", OptionsStatus());
        }

        private void Offer(Version version)
        {
            Directory.CreateDirectory(location);
            File.WriteAllText(Path.Combine(location, "version.txt"), version.ToString());
        }

        /// <summary>
        /// The General page's update status once its check is done, whether the Update button is
        /// enabled, and its style.
        /// </summary>
        private static string OptionsStatus()
        {
            string status = null;
            Run(form =>
            {
                // Opening the page starts its check, unless showing the dialog already did.
                ((Button)Find(form, "buttonPageGeneral")).PerformClick();
                Control label = Find(form, "labelVersionStatus");
                Desktop.WaitFor(() => label.Text != AddinModel.Instance.GetLocalizedText("AboutForm.VersionStatusChecking"));
                CustomButton update = (CustomButton)Find(form, "buttonUpdate");
                status = label.Text + " " + update.Enabled + " " + update.Style;
                return "buttonCancel";
            }, "rbOptions");
            return status;
        }

        /// <summary>
        /// Word starts with the add-in and the controls named are clicked; returns the number of
        /// dialogs answered.
        /// </summary>
        private static int Run(Func<Form, string> answer, params string[] names)
        {
            return RunWordHost(new WordApplication(), answer, names);
        }

        [Fact]
        public void AnInstallerOfferedOverPlainHttpIsNotDownloaded()
        {
            UpdateInfo info = new UpdateInfo(new Version(installed.Major + 1, 0).ToString(), "http://127.0.0.1:9/");
            Updater.Update(info);
            Assert.False(Updater.UpdateInProgress);
            Assert.Null(info.ProgressDialog);
        }

        /// <summary>
        /// The update's launch runs on an AbortableBackgroundWorker; once its work has ended, an
        /// Abort must not reach the pool thread's next work.
        /// </summary>
        [Fact]
        public void AnAbortAfterTheWorkEndedLeavesThePoolThreadsNextWorkAlone()
        {
            Thread worked = null;
            ManualResetEvent done = new ManualResetEvent(false);
            AbortableBackgroundWorker worker = new AbortableBackgroundWorker();
            worker.DoWork += (s, e) => worked = Thread.CurrentThread;
            worker.RunWorkerCompleted += (s, e) => done.Set();
            worker.RunWorkerAsync();
            Assert.True(done.WaitOne(10000));

            bool aborted = false;
            ManualResetEvent started = new ManualResetEvent(false);
            ManualResetEvent ended = new ManualResetEvent(false);
            DateTime end = DateTime.Now.AddSeconds(10);
            WaitCallback next = null;
            next = state =>
            {
                if (Thread.CurrentThread != worked)
                {
                    // Queued again until the pool gives it the thread that did the work.
                    if (DateTime.Now < end)
                    {
                        ThreadPool.QueueUserWorkItem(next);
                    }
                    return;
                }
                try
                {
                    started.Set();
                    Thread.Sleep(500);
                }
                catch (ThreadAbortException)
                {
                    aborted = true;
                    Thread.ResetAbort();
                }
                ended.Set();
            };
            ThreadPool.QueueUserWorkItem(next);
            Assert.True(started.WaitOne(10000));
            worker.Abort();
            Assert.True(ended.WaitOne(10000));
            Assert.False(aborted);
        }
    }
}

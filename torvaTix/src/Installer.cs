/*
 * Runs as a custom setup action that makes sure Microsoft Word is closed before files are
 * installed, and starts Word once the installation is committed. The constructor subscribes to the
 * BeforeInstall and Committed events, which the base Install and Commit methods raise around their
 * own work. Before installing, the handler finds a setup window to own its dialog, then prompts
 * until no winword process remains, the user cancels, or four prompts have been shown. A false
 * result aborts the install with an InstallException. After commit, unless the CLICKTWICEMODULE
 * parameter is 1, openWord reuses a running Word or launches a new one through COM.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Globalization;
using DalneBex.Dialog;
using WordUtils;

namespace torvaTix
{
    /// <summary>
    /// RunInstaller(true) lets the setup's InstallUtil find and run this installer class.
    /// </summary>
    [RunInstaller(true)]
    public class Installer : System.Configuration.Install.Installer
    {
        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose; nothing is added to it
        /// in this class.
        /// </summary>
        private IContainer components;

        [DllImport("User32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindowEx(IntPtr parentHandle, IntPtr childAfter, string className, string windowTitle);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr SetActiveWindow(IntPtr hWnd);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, ShowWindowCommands nCmdShow);

        private enum ShowWindowCommands
        {
            Hide = 0,
            Normal = 1,
            ShowMinimized = 2,
            Maximize = 3,
            ShowMaximized = 3,
            ShowNoActivate = 4,
            Show = 5,
            Minimize = 6,
            ShowMinNoActive = 7,
            ShowNA = 8,
            Restore = 9,
            ShowDefault = 10,
            ForceMinimize = 11
        }

        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();

        /// <summary>
        /// The handlers are attached here so they fire when the base Install and Commit methods
        /// raise their events.
        /// </summary>
        public Installer()
        {
            InitializeComponent();
            this.BeforeInstall += new InstallEventHandler(Installer1_BeforeInstall);
            this.Committed += new InstallEventHandler(Installer1_Committed);

            Trace.WriteLine("torvaTix: Installer");
        }

        /// <summary>
        /// Runs after the base Commit has finished, so any failure here is swallowed and cannot
        /// undo the installation.
        /// </summary>
        private void Installer1_Committed(object sender, InstallEventArgs e)
        {
            try
            {
                // Parameters the setup did not pass come back as null and are simply concatenated;
                // any exception while building the log line is discarded.
                Trace.WriteLine("torvaTix: Committed, type= " + this.Context.Parameters["type"] + ", UILevel=" + this.Context.Parameters["UILevel"] + ", CLICKTWICEMODULE=" + Context.Parameters["CLICKTWICEMODULE"]);
            }
            catch { }

            try
            {


                bool mClickTwiceModule = false;
                try
                {
                    // Convert.ToInt32 turns a missing (null) value into 0 and throws on
                    // non-numeric text, so only a value that parses to 1 counts. For example, "1"
                    // gives true, while an absent parameter gives 0 and false.
                    mClickTwiceModule = Convert.ToInt32(Context.Parameters["CLICKTWICEMODULE"]) == 1;
                }
                catch (Exception)
                {
                    mClickTwiceModule = false;
                }

                if (!mClickTwiceModule)
                {
                    // Word is opened only when the CLICKTWICEMODULE flag is not set.
                    openWord();
                }

            }
            catch { }
        }
        private void Installer1_AfterInstall(object sender, InstallEventArgs e)
        {
        }

        /// <summary>
        /// Blocks the installation until Word is closed, and throws if the user gives up or Word
        /// stays open.
        /// </summary>
        private void Installer1_BeforeInstall(object sender, InstallEventArgs e)
        {
            try
            {
                Trace.WriteLine("torvaTix: BeforeInstall, type= " + this.Context.Parameters["type"] + ", UILevel=" + this.Context.Parameters["UILevel"] + ", CLICKTWICEMODULE=" + Context.Parameters["CLICKTWICEMODULE"]);
            }
            catch { }



            bool mClickTwiceModule = false;
            try
            {
                mClickTwiceModule = Convert.ToInt32(Context.Parameters["CLICKTWICEMODULE"]) == 1;
            }
            catch (Exception)
            {
                mClickTwiceModule = false;
            }

            // Starts with this process's main window and replaces it with the first msiexec
            // process that has a visible main window, so the prompt can be owned by the setup UI.
            IntPtr windowHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
            Process[] processes = Process.GetProcessesByName("msiexec");
            foreach (Process process in processes)
            {
                try {
                    Trace.WriteLine(String.Format("msiexec: MainWindowHandle {0:X}, {1}", process.MainWindowHandle, process.MainWindowTitle));
                    // Reading MainWindowHandle can throw for a process that has exited or cannot
                    // be accessed; that process is logged and skipped.
                    if (process.MainWindowHandle != IntPtr.Zero)
                    {
                        windowHandle = process.MainWindowHandle;
                        break;
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(String.Format("msiexec: MainWindowHandle Error {0}", ex.Message));
                }
            }


            {
                WindowWrapper window = null;
                // With no handle found, the window stays null and the dialog is shown without a
                // wrapped owner.
                if (windowHandle != IntPtr.Zero) window = new WindowWrapper(windowHandle);

                Trace.WriteLine(String.Format("torvaTix: Install {0:X}", windowHandle));
                if (!waitWhileWordClosed(window))
                {
                    // The exception propagates out of base.Install, so the install step fails with
                    // the localized cancel word as its message.
                    throw new InstallException(getLocalizedCancelString());
                }
            }
        }

        [SecurityPermission(SecurityAction.Demand)]
        public override void Install(IDictionary stateSaver)
        {
            Trace.WriteLine("torvaTix: Install");
            // The base implementation raises BeforeInstall, which triggers the Word check before
            // any install work is done.
            base.Install(stateSaver);
        }

        [SecurityPermission(SecurityAction.Demand)]
        public override void Commit(IDictionary savedState)
        {
            Trace.WriteLine("torvaTix: Commit");

            // The base implementation raises Committed, which leads to openWord.
            base.Commit(savedState);
        }

        [SecurityPermission(SecurityAction.Demand)]
        public override void Rollback(IDictionary savedState)
        {
            Trace.WriteLine("torvaTix: Rollback");

            base.Rollback(savedState);
        }

        [SecurityPermission(SecurityAction.Demand)]
        public override void Uninstall(IDictionary savedState)
        {
            Trace.WriteLine("torvaTix: Uninstall");

            base.Uninstall(savedState);
        }

        /// <summary>
        /// Attaches to a running Word instance if one exists and does nothing more with it.
        /// Otherwise it creates Word from its ProgID, makes it visible and adds a blank document.
        /// Errors are only traced, never thrown.
        /// </summary>
        public static void openWord()
        {
            Trace.WriteLine("@@@ sydatia.openWord");
            object objApp = null;
            object objDocuments = null;
            object objNewDoc = null;
            try
            {
                try
                {
                    // GetActiveObject throws when no instance is registered as running, which
                    // routes control to the create branch.
                    objApp = System.Runtime.InteropServices.Marshal.GetActiveObject("Word.Application");
                    Trace.WriteLine("@@@ sydatia.word exists");
                }
                catch (Exception)
                {

                    Trace.WriteLine("@@@ sydatia.try create word");
                    // GetTypeFromProgID returns null when the ProgID is not registered;
                    // CreateInstance then throws, and the outer catch logs the error.
                    Type objClassType = Type.GetTypeFromProgID("Word.Application");
                    objApp = Activator.CreateInstance(objClassType);

                    if (objApp != null)
                    {
                        // Late-bound reflection calls set Visible, read Documents and call Add
                        // without a compile-time Word interop reference.
                        objApp.GetType().InvokeMember("Visible", System.Reflection.BindingFlags.SetProperty, null, objApp, new object[] { true });
                        objDocuments = objApp.GetType().InvokeMember("Documents", System.Reflection.BindingFlags.GetProperty, null, objApp, new object[] { });
                        if (objDocuments != null)
                        {
                            objNewDoc = objDocuments.GetType().InvokeMember("Add", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, objDocuments, new object[] { });
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("@@@ sydatia." + e.Message);
            }
            finally
            {
                // COM references are released in the reverse order of acquisition, and each
                // variable is cleared whether or not it was ever assigned.
                if (objNewDoc != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(objNewDoc);
                objNewDoc = null;
                if (objDocuments != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(objDocuments);
                objDocuments = null;
                if (objApp != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(objApp);
                objApp = null;
            }

            return;
        }

        /// <summary>
        /// Returns true when no winword process is running, and false when the user answers Cancel
        /// or No while Word is still open. Clicking OK re-checks the process list and prompts
        /// again. For example, three OKs with Word still open lead to a fourth prompt, after which
        /// the current process state decides the result.
        /// </summary>
        public static bool waitWhileWordClosed(IWin32Window window)
        {
            int miCount = 0;
            try
            {
                Process[] processes = null;
                do
                {
                    processes = Process.GetProcessesByName("winword");
                    // The process list is taken again on each pass, so closing Word and then
                    // clicking OK ends the loop on the next check.
                    if (processes.Length <= 0) return true;

                    ++miCount;
                    // The dialog is shown with OK and Cancel and a hidden close button, so the
                    // answer is normally OK or Cancel.
                    DialogResult result = MessageBoxForm.Show(window,
                                                              getLocalizedMessageError(),
                                                              "sydatia Add-in",
                                                              MessageBoxButtons.OKCancel,
                                                              MessageBoxIcon.Warning,
                                                              true,
                                                              MessageBoxForm.CloseButtonVisibility.Hide);

                    Trace.WriteLine("@@@ sydatia.waitWhileWordClosed: " + result.ToString());
                    // The count is checked before the answer, so at most four prompts are shown;
                    // after the fourth the wait ends, with false only while Word still runs.
                    if (miCount >= 4) return Process.GetProcessesByName("winword").Length <= 0;
                    
                    if (result == DialogResult.No ||
                        result == DialogResult.Cancel) break;

                } while (true);
                // Reached only through the break, meaning the user declined while Word was still
                // running.
                return false;
            }
            catch (Exception ex)
            {
                // Any exception while listing processes or showing the dialog is logged, and the
                // method then returns true, letting the installation continue.
                Trace.WriteLine("@@@ sydatia.waitWhileWordClosed : " + ex.Message);
            }

            return true;
        }

        /// <summary>
        /// Chooses the prompt text by the exact LCID of the current culture. The chain is checked
        /// in order, and the first matching branch wins.
        /// </summary>
        private static string getLocalizedMessageError()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            Trace.WriteLine("culture.LCID = " + culture.LCID);

            // The Dutch and French branches also match on the parent culture's LCID, and every
            // other culture gets the English text.
            if (culture.LCID == 1043 || (culture.Parent != null && culture.Parent.LCID == 19))
            {
                return "Microsoft Word is not steeds actief op uw machine.\n\nGelieve  Microsoft Word af te sluiten zodat de installation kan uitgevoerd worden.";
            }
            else if (culture.LCID == 1031)
            {
                return "Microsoft Word is currently running on your machine.\n\nPlease close Word to complete the installation process.";
            }
            else if (culture.LCID == 1036 || (culture.Parent != null && culture.Parent.LCID == 12))
            {
                return "Microsoft Word est ouvert.\n\nVeuillez fermer Word afin que l’installation puisse continuer.";
            }

            return "Microsoft Word is currently running on your machine.\n\nPlease close Word to complete the installation process.";
        }

        /// <summary>
        /// Uses the same culture tests, in the same order, as getLocalizedMessageError, so the
        /// cancel word matches the language of the prompt.
        /// </summary>
        public static string getLocalizedCancelString()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            Trace.WriteLine("culture.LCID = " + culture.LCID);

            if (culture.LCID == 1043 || (culture.Parent != null && culture.Parent.LCID == 19))
            {
                return "Annuleer";
            }
            else if (culture.LCID == 1031)
            {
                return "Cancel";
            }
            else if (culture.LCID == 1036 || (culture.Parent != null && culture.Parent.LCID == 12))
            {
                return "Annuler";
            }

            return "Cancel";
        }

        /// <summary>
        /// Disposes the component container only on an explicit Dispose, not from a finalizer, and
        /// then lets the base installer clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the empty container that Dispose later releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}

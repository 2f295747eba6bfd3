// Stand-in for Add-in Express' add-in module (AddinExpress.MSO.ADXAddinModule), a small working
// replacement: Office does not load the add-in here, so a host program creates the module, connects it
// to its host application and raises what Office would: clicks by control name and Word's events.
// SendMessage, the update (ClickTwice) members and registration work as described at each member.
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace AddinExpress.MSO
{
    public class ADXAddinModule : Component
    {
        /// <summary>The appSettings key in the host program's .config that names the update location.</summary>
        public const string UpdateLocationKey = "AddinExpress.UpdateLocation";

        readonly SynchronizationContext moduleThread;

        public ADXAddinModule()
        {
            CurrentInstance = this;
            // Messages are handled on the thread that creates the module, as by a window it owns.
            moduleThread = SynchronizationContext.Current as WindowsFormsSynchronizationContext ?? new WindowsFormsSynchronizationContext();
        }

        public static ADXAddinModule CurrentInstance { get; private set; }
        public object HostApplication { get; private set; }
        public int HostMajorVersion { get; private set; }
        public string AddinName { get; set; }
        public string Description { get; set; }
        public bool DisplayAlerts { get; set; }
        public ADXOfficeHostApp SupportedApps { get; set; }

        public event ADXEvents_EventHandler AddinInitialize;
        public event ADXEvents_EventHandler AddinStartupComplete;
        public event ADXEvents_EventHandler AddinBeginShutdown;
        public event ADXSendMessage_EventHandler OnSendMessage;

        /// <summary>Registration with Office: there is no Office to register with; the host program creates the module itself.</summary>
        public static void ADXRegister(Type t) { }
        public static void ADXUnregister(Type t) { }

        /// <summary>Removes the add-in's command bars and controls from the host: this replacement adds none to it.</summary>
        public virtual void UninstallControls() { }

        /// <summary>The container holding the module's components (the derived module creates it).</summary>
        public virtual IContainer GetContainer() => null;

        /// <summary>Host side: connects the add-in to its host application, raising AddinInitialize and then AddinStartupComplete.</summary>
        public void Connect(object hostApplication, int hostMajorVersion)
        {
            HostApplication = hostApplication;
            HostMajorVersion = hostMajorVersion;
            AddinInitialize?.Invoke(this, EventArgs.Empty);
            AddinStartupComplete?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Host side: the host application is closing: raises AddinBeginShutdown.</summary>
        public void Disconnect() => AddinBeginShutdown?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Posts the message to the module: OnSendMessage is raised later, on the thread that created the
        /// module, when that thread handles its window messages (a message loop, a modal dialog or
        /// Application.DoEvents).
        /// </summary>
        public void SendMessage(int message) =>
            moduleThread.Post(_ => OnSendMessage?.Invoke(this, new ADXSendMessageEventArgs(message)), null);

        /// <summary>Host side: the component in the module's field of that name (rbEnvelopes, cbbInsert, rcLabelsDialog, adxBuiltInControl1...).</summary>
        public Component FindControl(string name) =>
            GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(this) as Component
            ?? throw new ArgumentException("The add-in module has no component named " + name);

        /// <summary>
        /// Host side: what Office does when the user clicks the control named: raises its OnClick, Click,
        /// OnAction or ActionEx. Returns whether the add-in cancelled Office's own action (ribbon commands
        /// and built-in controls only).
        /// </summary>
        public bool RaiseClick(string name) => ((ADXComponentBase)FindControl(name)).RaiseClick();

        /// <summary>
        /// Host side: raises Word's event of that name (DocumentOpen, Quit, WindowActivate,
        /// WindowSelectionChange, MailMerge...) on the module's ADXWordAppEvents, with hostObj as the
        /// document or selection it concerns. Returns the event's arguments where it has some
        /// (e.g. Success of MailMergeDataSourceValidate), else null.
        /// </summary>
        public EventArgs RaiseWordEvent(string eventName, object hostObj)
        {
            EventArgs result = null;
            foreach (var events in GetContainer().Components.OfType<ADXWordAppEvents>()) result = events.Raise(eventName, hostObj);
            return result;
        }

        // ClickTwice: the update location is a folder named in the host program's configuration (appSettings
        // key UpdateLocationKey). Without one the add-in is "not network deployed". The folder holds
        // version.txt with the version on offer, which is compared with the add-in assembly's version.
        // The file is read each time: in a test host's application domain Mono's AppSettings comes back
        // empty once the add-in's web service client has run.
        static string UpdateLocation => ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[UpdateLocationKey]?.Value;

        public bool IsMSINetworkDeployed() => !string.IsNullOrEmpty(UpdateLocation);

        public bool IsMSIUpdatable() => IsMSINetworkDeployed() && Directory.Exists(UpdateLocation);

        /// <summary>The address of setup.exe in the update location when it offers a newer version than the add-in's, otherwise "".</summary>
        public string CheckForMSIUpdates(IWebProxy proxy)
        {
            var offered = new Version(File.ReadAllText(Path.Combine(UpdateLocation, "version.txt")).Trim());
            if (offered <= GetType().Assembly.GetName().Version) return "";
            return new Uri(Path.Combine(Path.GetFullPath(UpdateLocation), "setup.exe")).AbsoluteUri;
        }

        /// <summary>The address the add-in last asked to launch the update from (LaunchMSIUpdates), or null.</summary>
        public string LaunchedUpdate { get; private set; }

        /// <summary>Would download and start the update's downloader; here it only keeps its address in LaunchedUpdate.</summary>
        public void LaunchMSIUpdates(string updateUrl, IWebProxy proxy) => LaunchedUpdate = updateUrl;
    }
}

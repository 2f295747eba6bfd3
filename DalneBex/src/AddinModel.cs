using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DalneBex.Localization;
using DalneBex.Settings;

namespace DalneBex
{
    /// <summary>
    /// Observers attached here receive CurrentLngIdChanged or SettingsChanged calls until they are
    /// passed to Deattach.
    /// </summary>
    internal interface IAddinModel
    {
        Localization.Localization Locale { get; }
        CountryCodes CountryCodes { get; }
		Settings.IAddinSettings Settings { get; }
        string CurrentLngId { get; set; }

        string DefaultLngId { get; set; }
        
        string GetLocalizedText(string controlId);
        string GetLocalizedText(Control ownerControl, Control control);
        
        string GetLocalizedText(string controlId, string lngID);
        void Attach(IAddinModelObserver mo);
        void Deattach(IAddinModelObserver mo);
        void Attach(IAddinSettingsObserver mo);
        void Deattach(IAddinSettingsObserver mo);

        void SettingsStartChanging();
        void SettingsSave(string version);
        void SettingsCancel();
        void DoSettingsChanged();
    }

    internal interface IAddinModelObserver
    {
        void CurrentLngIdChanged(IAddinModel model, AddinModelEventArgs e);
    }

    internal interface IAddinSettingsObserver
    {
        void SettingsChanged(IAddinModel model, AddinModelEventArgs e);
    }
    
    /// <summary>
    /// The add-in's single model: the settings (Settings.xml through XmlSettings), the current and
    /// default language (kept in the registry through RegistrySettings, so the choice outlives the
    /// session), the localized texts and the country codes.
    /// </summary>
    [ComVisible(false)]
    internal class AddinModel : IAddinModel
    {
        private static readonly object instanceLock = new object();
        private static AddinModel instance;

        private readonly List<IAddinModelObserver> modelObservers = new List<IAddinModelObserver>();
        private readonly List<IAddinSettingsObserver> settingsObservers = new List<IAddinSettingsObserver>();

        private XmlSettings settings;
        private Localization.Localization locale;
        private CountryCodes countryCodes;
        private string currentLngId;
        private string defaultLngId;

        /// <summary>
        /// Set once the instance has read its settings. Addresses read from Settings.xml before
        /// then see false and leave their localized box prefix alone.
        /// </summary>
        public static bool Loaded { get; private set; }

        /// <summary>
        /// The instance is stored before Settings.xml is read, because XmlSettings asks
        /// AddinModel.Instance for the current language while it loads.
        /// </summary>
        public static AddinModel Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (instance == null)
                    {
                        instance = new AddinModel();
                        instance.load();
                        Loaded = true;
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// The language last chosen, or the default one when none was chosen yet.
        /// </summary>
        private AddinModel()
        {
            countryCodes = CountryCodes.GetFromResources();
            defaultLngId = RegistrySettings.Instance.DefaultLngID;
            currentLngId = RegistrySettings.Instance.CurrentLngID;
            if (currentLngId.Length == 0)
            {
                currentLngId = defaultLngId;
            }
        }

        /// <summary>
        /// The texts come from the copy embedded in the add-in; the settings give no other
        /// Localization.xml (XmlSettings.LocalizationFilePath is always empty).
        /// </summary>
        private void load()
        {
            settings = XmlSettings.Load();
            locale = Localization.Localization.GetFromResources();
        }

        /// <summary>
        /// The dialog currently open, so message boxes raised from other threads can be shown
        /// over it.
        /// </summary>
        public Form OpenedForm { get; set; }

        public Localization.Localization Locale
        {
            get { return locale; }
        }

        public CountryCodes CountryCodes
        {
            get { return countryCodes; }
        }

        public IAddinSettings Settings
        {
            get { return settings; }
        }

        /// <summary>
        /// A new id is stored in the registry and every attached observer is told of it.
        /// </summary>
        public string CurrentLngId
        {
            get { return currentLngId; }
            set
            {
                if (currentLngId == value)
                {
                    return;
                }
                currentLngId = value;
                RegistrySettings.Instance.CurrentLngID = value;
                AddinModelEventArgs e = new AddinModelEventArgs();
                foreach (IAddinModelObserver mo in modelObservers.ToArray())
                {
                    mo.CurrentLngIdChanged(this, e);
                }
            }
        }

        /// <summary>
        /// The language whose text is used when the current one has none.
        /// </summary>
        public string DefaultLngId
        {
            get { return defaultLngId; }
            set
            {
                defaultLngId = value;
                RegistrySettings.Instance.DefaultLngID = value;
            }
        }

        public string GetLocalizedText(string controlId)
        {
            return locale.GetText(controlId, currentLngId, defaultLngId);
        }

        /// <summary>
        /// The key is the owner's name and the control's name joined by a dot, for example
        /// InputAddressPanel.buttonClear.
        /// </summary>
        public string GetLocalizedText(Control ownerControl, Control control)
        {
            return GetLocalizedText(ownerControl.Name + "." + control.Name);
        }

        public string GetLocalizedText(string controlId, string lngID)
        {
            return locale.GetText(controlId, lngID, defaultLngId);
        }

        /// <summary>
        /// The observer is told of the current language at once, so it shows its texts without
        /// waiting for a change.
        /// </summary>
        public void Attach(IAddinModelObserver mo)
        {
            if (!modelObservers.Contains(mo))
            {
                modelObservers.Add(mo);
            }
            mo.CurrentLngIdChanged(this, new AddinModelEventArgs());
        }

        public void Deattach(IAddinModelObserver mo)
        {
            modelObservers.Remove(mo);
        }

        public void Attach(IAddinSettingsObserver mo)
        {
            if (!settingsObservers.Contains(mo))
            {
                settingsObservers.Add(mo);
            }
        }

        public void Deattach(IAddinSettingsObserver mo)
        {
            settingsObservers.Remove(mo);
        }

        /// <summary>
        /// From here until SettingsSave or SettingsCancel, edits can be rolled back.
        /// </summary>
        public void SettingsStartChanging()
        {
            settings.StartChanging();
        }

        public void SettingsSave()
        {
            SettingsSave(string.Empty);
        }

        /// <summary>
        /// Writes Settings.xml. A non-empty version is recorded as the add-in version the settings
        /// were saved with; an empty one keeps the recorded version.
        /// </summary>
        public void SettingsSave(string version)
        {
            if (!string.IsNullOrEmpty(version))
            {
                settings.Version = version;
            }
            settings.Save();
            DoSettingsChanged();
        }

        /// <summary>
        /// Puts back the values (and the language) as they were at SettingsStartChanging.
        /// </summary>
        public void SettingsCancel()
        {
            settings.Cancel();
            DoSettingsChanged();
        }

        public void DoSettingsChanged()
        {
            AddinModelEventArgs e = new AddinModelEventArgs();
            foreach (IAddinSettingsObserver mo in settingsObservers.ToArray())
            {
                mo.SettingsChanged(this, e);
            }
        }
    }

    /// <summary>
    /// TModel is contravariant, so a handler written for a base type fits where a derived model is
    /// the sender.
    /// </summary>
    [ComVisible(false)]
    internal delegate void ModelHandler<in TModel>(TModel sender, AddinModelEventArgs e);
}

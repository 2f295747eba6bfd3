/*
 * Reads and writes per-user settings as values under a "Settings" subkey of a current-user
 * registry key. Access goes through one lazily created shared instance. Boolean settings are
 * stored as DWORD 0 or 1, and each getter falls back to a default when the value is missing.
 * Dispose releases the key, but Instance keeps returning the same object, so property access after
 * Dispose hits a null RegKey.
 */
namespace DalneBex.Settings
{
    using System;
    using System.Runtime.InteropServices;
    using Microsoft.Win32;
    
    [ComVisible(false)]
    public class RegistrySettings : IDisposable
    {
        private static RegistrySettings instance = null;
        private static string defaultDefaultLanguageId = "en";
        private static bool defaultInterceptStandardButtons = false;

        private RegistryKey RegKey;

        /// <summary>
        /// RegistrySettings Instance
        /// </summary>
        public static RegistrySettings Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new RegistrySettings(Consts.SydatiaRegistryKey);
                }

                return instance;
            }
        }

        // CurrentLngID
        public String CurrentLngID
        {
            get
            {
                // A missing value reads as an empty string.
                return System.Convert.ToString(RegKey.GetValue("CurrentLngID", string.Empty));
            }
            set
            {
                RegKey.SetValue("CurrentLngID", value, RegistryValueKind.String);
            }
        }

        // DefaultLngID
        public String DefaultLngID
        {
            get {return System.Convert.ToString(RegKey.GetValue("DefaultLngID", defaultDefaultLanguageId)); }
            set {RegKey.SetValue("DefaultLngID", value, RegistryValueKind.String);}
        }
		
        // chinterceptStandardButtons

        public bool chInterceptStandardButtons
        {
            // The default is passed as Int16 so that Convert.ToBoolean sees 0 or 1; any nonzero
            // stored value reads as true.
            get { return System.Convert.ToBoolean(RegKey.GetValue("chInterceptStandardButtons", System.Convert.ToInt16(defaultInterceptStandardButtons))); }
            set {RegKey.SetValue("chInterceptStandardButtons", System.Convert.ToInt16(value), RegistryValueKind.DWord); }
        }

        // chValidateMailMergeList
        public bool chValidateMailMergeList
        {
            // The getter ignores the registry and always yields true, while the setter still
            // stores the value.
            get { return true; }
            set {RegKey.SetValue("chValidateMailMergeList", System.Convert.ToInt16(value), RegistryValueKind.DWord); }
        }

        // FirstStart
        public bool FirstStart
        {
            // A missing value counts as a first start.
            get { return System.Convert.ToBoolean(RegKey.GetValue("FirstStart", System.Convert.ToInt16(true)));}
            set { RegKey.SetValue("FirstStart", System.Convert.ToInt16(value), RegistryValueKind.DWord);}
        }
        #region IDisposable Members

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // The null check lets Dispose run more than once without error.
            if (RegKey != null)
            {
                RegKey.Dispose();
                RegKey = null;
            }
        }

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        private RegistrySettings()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        private RegistrySettings(string registryPath)
        {
            // Opens the key writable so the Settings subkey can be created under it; if the key is
            // missing, it is created.
            RegistryKey MyKey = Registry.CurrentUser.OpenSubKey(registryPath, true);
            if (MyKey == null)
            {
                MyKey = Registry.CurrentUser.CreateSubKey(registryPath);
            }
            // If no parent key was obtained, RegKey stays null.
            if (MyKey != null)
            {
                // CreateSubKey opens an existing Settings key or creates it. The parent is closed
                // because only the subkey is kept.
                RegKey = MyKey.CreateSubKey("Settings");
                MyKey.Close();
            }
        }
    }
}

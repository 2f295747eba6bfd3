/*
 * Holds the add-in's settings, stores them as an XML file beside the assembly through
 * XmlSerializer, and lets a settings dialog edit them with cancel support. Most editable values
 * have a live field and an _init baseline. Outside an edit session their setters write both, while
 * after StartChanging they write only the live field. Save writes the file, refreshes the
 * baselines from the live values and ends the session. Cancel, also run by Dispose, copies the
 * baselines back and ends the session. Load, GetFromFile and SaveToFile serialize file access
 * through one named Mutex and share a lazily built path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using DalneBex.Model;

namespace DalneBex.Settings
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class XmlSettings : IAddinSettings, IDisposable
    {
        #region Fields
        /// <summary>
        /// Fields prefixed _init are the baselines that Restore copies back. They change only
        /// through UpdateInitValues or through a setter called while isChangingSettings is false.
        /// </summary>
        AddressPosition _initReturnAddressPosition = new AddressPosition();
        AddressPosition _initDestinationAddressPosition = new AddressPosition();
        int _initReturnAddressFontSize = Defaults.ReturnAddressFontSize;
        int _initDestinationAddressFontSize = Defaults.DestinationAddressFontSize;
        /// <summary>
        /// A live font size of zero counts as unset: the getters replace it with the Defaults value
        /// the first time they read it.
        /// </summary>
        int _returnAddressFontSize = Defaults.ReturnAddressFontSize;
        int _destinationAddressFontSize = Defaults.DestinationAddressFontSize;
        /// <summary>
        /// The live positions start as new instances built from the Defaults coordinates, so later
        /// changes to them do not touch the Defaults objects.
        /// </summary>
        AddressPosition _returnAddressPosition =
            new AddressPosition(
                Defaults.ReturnAddressPosition.Left,
                Defaults.ReturnAddressPosition.Top,
                Defaults.ReturnAddressPosition.Width,
                Defaults.ReturnAddressPosition.Height);
        AddressPosition _destinationAddressPosition =
            new AddressPosition(
                Defaults.DestinationAddressPosition.Left,
                Defaults.DestinationAddressPosition.Top,
                Defaults.DestinationAddressPosition.Width,
                Defaults.DestinationAddressPosition.Height);

        // the initial, astate of ReturnAddress when settings window have benn opened
        Address _initReturnAddress = new Address();
        // the current sate of ReturnAddress
        Address _returnAddress = new Address();


        /// <summary>
        /// Only a bare name; FilePath joins it to the assembly directory.
        /// </summary>
        private const string FileName = "Settings.xml";

        /// <summary>
        /// The live proxy settings and their baseline; Restore puts back a clone of the baseline,
        /// and UpdateInitValues takes a clone of the live value.
        /// </summary>
        ProxySettings _proxySettings = new ProxySettings();
        ProxySettings _initProxySettings = new ProxySettings();

        /// <summary>
        /// An empty value means no language has been captured yet, and Restore then falls back to
        /// AddinModel's default language.
        /// </summary>
        string _initLngId = String.Empty;

        /// <summary>
        /// These two baselines have no hook in their property setters; only UpdateInitValues
        /// refreshes them.
        /// </summary>
        bool _initCheckUpdatesOnStartup = Defaults.CheckUpdatesOnStartup;
        bool _initUseNativeAutoUpdate = Defaults.UseNativeAutoUpdate;

        /// <summary>
        /// No initializer, so both start false until the property is set.
        /// </summary>
        bool _initInterceptStandardButtons;
        bool _interceptStandardButtons;

        ValidatedAddressCaseMode _initReturnAddressCaseMode = Defaults.ReturnAddressCaseMode;
        ValidatedAddressCaseMode _returnAddressCaseMode = Defaults.ReturnAddressCaseMode;
        bool _initSkipReturnAddress = Defaults.SkipReturnAddress;
        bool _skipReturnAddress = Defaults.SkipReturnAddress;

        /// <summary>
        /// Flag that settings window is opened.
        /// </summary>
        internal bool isChangingSettings = false;

        /// <summary>
        /// List of outlook contacts user is selected when is filling destination addresses form outlook's wizard
        /// </summary>
        List<OutlookContactWrapper> _selectedOutlookContacts = new List<OutlookContactWrapper>();

        /// <summary>
        /// This value is not part of the baseline, so Cancel leaves changes to it in place.
        /// </summary>
        ValidatedAddressCaseMode _validatedAddressCaseMode = ValidatedAddressCaseMode.Capitalze;

        /// <summary>
        /// Kept only as data for the Version property, with no link to the edit session.
        /// </summary>
        string version = string.Empty;
        string localizationFilePath = string.Empty;

        bool _checkUpdatesOnStartup = Defaults.CheckUpdatesOnStartup;
        bool _usePriorDeliveryAddress = true;
        bool _optionsAlreadyShown = false;

        /// <summary>
        /// Written only by the setters of the developer properties; their getters do not read them.
        /// </summary>
        bool developerSettingAddFormattedWebService = false;
        bool developerSettingUseMappedFields = false;

        bool _useNativeAutoUpdate = Defaults.UseNativeAutoUpdate;

        /// <summary>
        /// Languages recorded through UnpackedMDBLanguages; not part of the baseline.
        /// </summary>
        List<string> _unpackedMDBLanguages = new List<string>();
        #endregion Fields

        public bool InterceptStandardButtons
        {
            get
            {
                return _interceptStandardButtons;
            }
            // The same pattern is used by the other session-aware setters. For example, with a
            // baseline of false, StartChanging followed by setting true and then Cancel leaves the
            // value false, while setting true with no session open makes true the baseline as
            // well.
            set
            {
                if (!isChangingSettings)
                {
                    _initInterceptStandardButtons = value;
                }

                _interceptStandardButtons = value;
            }
        }

        #region MatchFields
        /// <summary>
        /// Null until the MatchFields getter first runs and builds an instance for the host's major
        /// version.
        /// </summary>
        MatchFields _matchFields = null;
        #endregion MatchFields


        #region ValidatedAddressCaseMode
        public ValidatedAddressCaseMode ReturnAddressCaseMode
        {
            get
            {
                return _returnAddressCaseMode;
            }
            set
            {
                if (!isChangingSettings)
                {
                    _initReturnAddressCaseMode = value;
                }

                _returnAddressCaseMode = value;
            }
        }
        #endregion ValidatedAddressCaseMode


        #region SkipReturnAddress
        public bool SkipReturnAddress
        {
            get
            {
                return _skipReturnAddress;
            }
            set
            {
                if (!isChangingSettings)
                {
                    _initSkipReturnAddress = value;
                }

                _skipReturnAddress = value;
            }
        }
        #endregion SkipReturnAddress


        #region SelectedOutlookContacts

        /// <summary>
        /// XmlArray makes XmlSerializer write this list under an element named
        /// selectedOutlookContacts instead of the property name.
        /// </summary>
        [XmlArray("selectedOutlookContacts")]
        public List<OutlookContactWrapper> SelectedOutlookContacts
        {
            get
            {
                return _selectedOutlookContacts;
            }
            set
            {
                _selectedOutlookContacts = value;
            }
        }
        #endregion SelectedOutlookContacts



        #region ValidatedAddressCaseMode
        /// <summary>
        /// Unlike ReturnAddressCaseMode, this setter never touches a baseline, and Restore does not
        /// reset it.
        /// </summary>
        public ValidatedAddressCaseMode ValidatedAddressCaseMode
        {
            get
            {
                return _validatedAddressCaseMode;
            }
            set
            {
                _validatedAddressCaseMode = value;
            }
        }
        #endregion ValidatedAddressCaseMode


        #region internal
        /// <summary>
        /// Set the fields to know user open settings window, it's temporary state.
        /// </summary>
        internal void StartChanging()
        {
            // From here on, the session-aware setters leave the baselines alone, so a later Cancel
            // can return to the state at this point.
            isChangingSettings = true;
        }

        /// <summary>
        /// Restore previous state values
        /// </summary>
        internal void Cancel()
        {
            // Restore assigns the backing fields directly instead of using the setters, so it does
            // not depend on the flag being set or cleared first.
            Restore();
            isChangingSettings = false;
        }


        /// <summary>
        /// Restore _returnAddress to it's at a moment when settings dialog was opened
        /// </summary>
        private void Restore()
        {
            // Only the values that have a baseline are reset. Selected contacts, version,
            // options-shown, prior-address, match fields, the case mode used for validated
            // addresses and the unpacked language list keep their current values.
            _interceptStandardButtons = _initInterceptStandardButtons;

            _skipReturnAddress = _initSkipReturnAddress;
            _returnAddressCaseMode = _initReturnAddressCaseMode;

            // Each reference-type baseline is restored as a clone, so later edits to the live
            // object do not write into the baseline it came from.
            _destinationAddressPosition = ObjectCopier.Clone(_initDestinationAddressPosition);
            _returnAddressPosition = ObjectCopier.Clone(_initReturnAddressPosition);
            _returnAddress = ObjectCopier.Clone(_initReturnAddress);

            _destinationAddressFontSize = _initDestinationAddressFontSize;
            _returnAddressFontSize = _initReturnAddressFontSize;
            _proxySettings = ObjectCopier.Clone(_initProxySettings);
            _useNativeAutoUpdate = _initUseNativeAutoUpdate;
            _checkUpdatesOnStartup = _initCheckUpdatesOnStartup;

            // The language baseline is empty until UpdateInitValues has run. The fallback is
            // stored back into _initLngId, so later cancels reuse the same value.
            if (String.IsNullOrEmpty(_initLngId))
            {
                _initLngId = AddinModel.Instance.DefaultLngId;
            }

            // The current language belongs to AddinModel, so restoring it means writing it back
            // there and not into a field of this class.
            AddinModel.Instance.CurrentLngId = _initLngId;
        }


        /// <summary>
        /// Update initial values to be able restore to current properties' values if user
        /// will cancel changing
        /// </summary>
        void UpdateInitValues()
        {
            // The language is read from AddinModel because this class keeps no live copy of it.
            _initLngId = AddinModel.Instance.CurrentLngId;
            _initInterceptStandardButtons = this.InterceptStandardButtons;

            _initSkipReturnAddress = this.SkipReturnAddress;
            _initReturnAddressCaseMode = this.ReturnAddressCaseMode;

            _initReturnAddress = this.ReturnAddress;
            _initDestinationAddressPosition = ObjectCopier.Clone(this.DestinationAddressPosition);
            _initReturnAddressPosition = ObjectCopier.Clone(this.ReturnAddressPosition);
            _initReturnAddress = ObjectCopier.Clone(this.ReturnAddress);
            // The font sizes are read through their getters, so a stored zero becomes the Defaults
            // size in both the baseline and the live field.
            _initDestinationAddressFontSize = this.DestinationAddressFontSize;
            _initReturnAddressFontSize = this.ReturnAddressFontSize;
            _initProxySettings = ObjectCopier.Clone(this.ProxySettings);
            _initUseNativeAutoUpdate = UseNativeAutoUpdate;
            _initCheckUpdatesOnStartup = CheckUpdatesOnStartup;
        }

        /// <summary>
        /// Save to the file
        /// </summary>
        internal void Save()
        {
            // The file is written first. If SaveToFile throws, the baselines and the session flag
            // stay unchanged, so a later Cancel still returns to the values from before the dialog
            // opened.
            string filePath = FilePath;
            SaveToFile(filePath, true);

            // After a successful write, the saved values become the new state that Cancel returns
            // to.
            UpdateInitValues();

            isChangingSettings = false;
        }

        internal static XmlSettings Load()
        {
            Log.Add("XmlSettings Load");

            // With no settings file present, the else path returns a fresh instance that holds
            // only the field initializers, and nothing is written until Save.
            if (File.Exists(FilePath))
            {
                XmlSettings settings = GetFromFile(FilePath);

                // A position that reports IsError after deserialization is replaced with a clone
                // of the default. The backing field is assigned directly, so the replacement is
                // not snapshotted here.
                if (settings.DestinationAddressPosition.IsError)
                    settings._destinationAddressPosition = ObjectCopier.Clone(Defaults.DestinationAddressPosition);

                if (settings.ReturnAddressPosition.IsError)
                    settings._returnAddressPosition = ObjectCopier.Clone(Defaults.ReturnAddressPosition);

                // The baselines are taken after the position repair, so cancelling a first session
                // returns to the repaired values.
                settings.UpdateInitValues();

                return settings;
            }
            Log.Add("new XmlSettings");
            return new XmlSettings();

        }
        #endregion internal

        /// <summary>
        /// Using mutex to prevent random exceptions (impossible to acess to file because another process is using).
        /// This is possible when settings is loading while user is changing settings.
        /// </summary>
        private static Mutex fileAccesMutex = new Mutex(false, "bpostsettings");

        /// <summary>
        /// Deserialize from the file.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private static XmlSettings GetFromFile(string filePath)
        {
            Log.Add("GetFromFile begin " + filePath);

            Trace.WriteLine("@@@ GetFromFile");

            // Load checks for the file before calling this method, but this guard covers the file
            // disappearing in between.
            if (!File.Exists(filePath))
                throw new FileNotFoundException(filePath);

            XmlSettings result;

            XmlSerializer serializer = new XmlSerializer(typeof(XmlSettings));

            Log.Add("new StreamReader(filePath) begin");

            // The mutex is named, so the wait applies to every process that opens the same name
            // and not only to threads of this process. SaveToFile takes the same lock, so a read
            // never overlaps a write.
            fileAccesMutex.WaitOne();

            try
            {
                // The file is opened for reading only. FileStream's default sharing lets other
                // readers open it at the same time.
                using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    using (var sr = new StreamReader(stream))
                    {
                        Log.Add("new StreamReader(filePath) end");
                        try
                        {
                            // XmlSerializer builds the instance through the public parameterless
                            // constructor and then calls the public setters. isChangingSettings is
                            // false on a new instance, so each value it sets also becomes a
                            // baseline.
                            result = (XmlSettings)serializer.Deserialize(sr);
                        }
                        catch
                        {
                            // XML that cannot be parsed falls back to defaults instead of failing
                            // the load. Only errors from opening or reading the stream reach the
                            // outer catch.
                            Trace.WriteLine("@@@ Sorry, settings will be replaced by default values.");
                            result = new XmlSettings();
                        }
                        return result;
                    }

                }
            }
            catch (Exception ex)
            {
                // The path and any processes that hold the file are attached to the exception's
                // Data.
                ex.Data.Add("GetFromFile. Can not open: ", filePath);
                var lockedBy = Lorrebex.Core.BuildTasks.DetectOpenFiles.GetProcessesUsingFile(filePath);

                foreach (var process in lockedBy)
                {
                    ex.Data.Add("GetFromFile. File locked by process: " + process.Id, process.ProcessName);
                }

                // A bare throw rethrows the same exception with its stack trace and the added
                // Data.
                throw;
            }
            finally
            {
                // The mutex is released in finally, so the lock is freed on the return inside the
                // using blocks and on the rethrow alike.
                fileAccesMutex.ReleaseMutex();
            }
        }


        private static string FilePath
        {
            get
            {
                // The path is computed once on first use and cached in _filePath; every later call
                // returns the cached string.
                if (_filePath.Length == 0)
                {
                    _filePath = Path.Combine(Utils.AssemblyDirectory, FileName);
                }

                return _filePath;
            }
        }

        private static string _filePath = string.Empty;

        private void SaveToFile(string filePath, bool overwrite)
        {
            Trace.WriteLine("@@@ XmlSettings.SaveToFile");
            fileAccesMutex.WaitOne();
            try
            {
                Log.Add("SaveToFile begin " + filePath);

                // The delete happens only when both conditions hold. When overwrite is false,
                // FileMode.Create still truncates the existing file.
                if (File.Exists(filePath))
                {
                    if (overwrite)
                    {
                        Log.Add("SaveToFile try delete");
                        try
                        {
                            File.Delete(filePath);
                            Log.Add("After delete");
                        }
                        catch (Exception ex)
                        {
                            // As in GetFromFile, the path and the processes that lock the file go
                            // into the exception's Data before it is rethrown, and the outer
                            // finally still releases the mutex.
                            ex.Data.Add("SaveToFile. Can not delete: ", filePath);

                            var lockedBy = Lorrebex.Core.BuildTasks.DetectOpenFiles.GetProcessesUsingFile(filePath);

                            foreach (var process in lockedBy)
                            {
                                ex.Data.Add("File locked by process: " + process.Id, process.ProcessName);
                            }
                            
                            throw;
                        }
                    }
                }

                XmlWriterSettings settings = new XmlWriterSettings();

                settings.Indent = true;
                // Entitize writes newline characters inside text values as character references,
                // so line breaks in values such as addresses keep their exact form when read back.
                settings.NewLineHandling = NewLineHandling.Entitize;

                Log.Add("SaveToFile XmlWriter.Create begin");

                // The serializer uses the runtime type of this object, not the XmlSettings type
                // that GetFromFile reads with.
                XmlSerializer serializer = new XmlSerializer(this.GetType());

                // The writer is disposed before the stream, which flushes the serialized XML into
                // the file before it closes.
                using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
                {
                    using (XmlWriter writer = XmlWriter.Create(fileStream, settings))
                    {
                        Log.Add("SaveToFile Serialize");
                        serializer.Serialize(writer, this);
                    }
                }
                Log.Add("SaveToFile XmlWriter.Create end");
                Log.Add("SaveToFile end");
                
            }
            finally
            {
               fileAccesMutex.ReleaseMutex();
            }
        }

        #region IAddinSettings
        /// <summary>
        /// Disposing ends any open session by discarding unsaved edits through Cancel.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.Cancel();
        }

        public Address ReturnAddress
        {
            get
            {
                return _returnAddress;
            }
            set
            {
                _returnAddress = value;
                // The baseline is stored through ObjectCopier.Clone, not as the same reference
                // held in _returnAddress. The position and proxy setters below follow the same
                // pattern.
                if (!isChangingSettings)
                    _initReturnAddress = ObjectCopier.Clone(this._returnAddress);
            }
        }

        public AddressPosition DestinationAddressPosition
        {
            get
            {
                return _destinationAddressPosition;
            }
            set
            {
                _destinationAddressPosition = value;
                if (!isChangingSettings)
                    _initDestinationAddressPosition = ObjectCopier.Clone(_destinationAddressPosition);
            }
        }

        public AddressPosition ReturnAddressPosition
        {
            get
            {
                return _returnAddressPosition;
            }
            set
            {
                _returnAddressPosition = value;
                if (!isChangingSettings)
                    _initReturnAddressPosition = ObjectCopier.Clone(_returnAddressPosition);
            }
        }

        public int ReturnAddressFontSize
        {
            get
            {
                // For example, a settings file that stores 0 for this size yields the Defaults
                // size here, and the next Save writes that default to the file.
                if (_returnAddressFontSize == 0)
                {
                    _returnAddressFontSize = Defaults.ReturnAddressFontSize;
                }
                return _returnAddressFontSize;
            }
            set
            {
                _returnAddressFontSize = value;
                if (!isChangingSettings)
                    _initReturnAddressFontSize = _returnAddressFontSize;
            }
        }

        public int DestinationAddressFontSize
        {
            get
            {
                if (_destinationAddressFontSize == 0)
                {
                    _destinationAddressFontSize = Defaults.DestinationAddressFontSize;
                }

                return _destinationAddressFontSize;
            }
            set
            {
                _destinationAddressFontSize = value;
                if (!isChangingSettings)
                    _initDestinationAddressFontSize = _destinationAddressFontSize;
            }
        }

        public ProxySettings ProxySettings
        {
            get
            {
                return _proxySettings;
            }
            set
            {
                _proxySettings = value;
                if (!isChangingSettings)
                    _initProxySettings = ObjectCopier.Clone(_proxySettings);
            }
        }

        public string Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }

        /// <summary>
        /// XmlSerializer leaves the element out of the output when the property's value equals this
        /// DefaultValue.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string LocalizationFilePath
        {
            get
            {
                return string.Empty;
            }
            set
            {
                localizationFilePath = value;
            }
        }

        public bool CheckUpdatesOnStartup
        {
            get
            {
                return _checkUpdatesOnStartup;
            }
            set
            {
                _checkUpdatesOnStartup = value;
            }
        }

        public bool OptionsAlreadyShown
        {
            get
            {
                return _optionsAlreadyShown;
            }
            set
            {
                _optionsAlreadyShown = value;
            }
        }

        /// <summary>
        /// As with LocalizationFilePath, an element is written only when the value returned by the
        /// getter differs from the declared default of false.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool DeveloperSettingAddFormattedWebService
        {
            get
            {
                return false;
            }
            set
            {
                developerSettingAddFormattedWebService = value;
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool DeveloperSettingUseMappedFields
        {
            get
            {
                return true;
            }
            set
            {
                developerSettingUseMappedFields = value;
            }
        }

        public MatchFields MatchFields
        {
            get
            {
                // The instance is built lazily because it needs the host's major version from
                // AddinModule.CurrentInstance.
                if (_matchFields == null)
                {
                    _matchFields = new MatchFields(AddinModule.CurrentInstance.HostMajorVersion);
                }
                return _matchFields;
            }
            set
            {
                _matchFields = value;
            }
        }


        /// <summary>
        /// A plain stored flag with no baseline, so Cancel does not undo changes to it.
        /// </summary>
        public bool UsePriorDeliveryAddress
        {
            get
            {
                return _usePriorDeliveryAddress;
            }
            set
            {
                _usePriorDeliveryAddress = value;
            }
        }

        /// <summary>
        /// If true the auto update system of the mdb is used.
        /// If false the standard addin upgrade mechanism is used.
        /// </summary> 
        public bool UseNativeAutoUpdate
        {
            get
            {
                return true;
            }
            set
            {
                _useNativeAutoUpdate = value;
            }
        }

        /// <summary>
        /// List of languages for which zip with MDB was unpacked succesfully.
        /// 
        /// If current language is not in the list we extract new MDB from winres. This allows
        /// to quickly change language w/ manual extraction if auto update does not work.
        /// 
        /// Version is checked on update & will provide remote update if needed.
        /// </summary>
        public List<string> UnpackedMDBLanguages
        {
            // Returns the same list instance each time, so callers that add languages change the
            // list that Save serializes.
            get
            {
                return _unpackedMDBLanguages;
            }
            set
            {
                _unpackedMDBLanguages = value;
            }
        }

        #endregion IAddinSettings
    }
}

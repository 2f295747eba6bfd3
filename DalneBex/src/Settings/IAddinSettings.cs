using System;
using System.Collections.Generic;
using DalneBex.Model;

namespace DalneBex.Settings
{
    /// <summary>
    /// The add-in's user settings as the model hands them out (XmlSettings keeps them in
    /// Settings.xml). Disposing rolls back changes not saved yet.
    /// </summary>
    public interface IAddinSettings : IDisposable
    {
        Address ReturnAddress { get; set; }
        AddressPosition ReturnAddressPosition { get; set; }
        AddressPosition DestinationAddressPosition { get; set; }
        int ReturnAddressFontSize { get; set; }
        int DestinationAddressFontSize { get; set; }
        ValidatedAddressCaseMode ReturnAddressCaseMode { get; set; }
        ValidatedAddressCaseMode ValidatedAddressCaseMode { get; set; }
        bool SkipReturnAddress { get; set; }
        bool UsePriorDeliveryAddress { get; set; }
        bool InterceptStandardButtons { get; set; }
        ProxySettings ProxySettings { get; set; }
        /// <summary>
        /// Add-in version the settings were last saved with.
        /// </summary>
        string Version { get; set; }
        string LocalizationFilePath { get; set; }
        bool CheckUpdatesOnStartup { get; set; }
        bool UseNativeAutoUpdate { get; set; }
        bool OptionsAlreadyShown { get; set; }
        bool DeveloperSettingAddFormattedWebService { get; set; }
        bool DeveloperSettingUseMappedFields { get; set; }
        MatchFields MatchFields { get; set; }
        List<OutlookContactWrapper> SelectedOutlookContacts { get; set; }
        List<string> UnpackedMDBLanguages { get; set; }
    }
}

using System.Runtime.InteropServices;
using System.Windows.Forms;
using DalneBex.Localization;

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
    /// TModel is contravariant, so a handler written for a base type fits where a derived model is
    /// the sender.
    /// </summary>
    [ComVisible(false)]
    internal delegate void ModelHandler<in TModel>(TModel sender, AddinModelEventArgs e);
}

// Application settings of the add-in, in the form Visual Studio generates for a web reference:
// the address-proofing service endpoint. A host .config can override it in its
// <applicationSettings><DalneBex.Properties.Settings> section.
using System.Configuration;

namespace DalneBex.Properties
{
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Endpoint of the address-proofing service: Consts.webServiceUrl without "?wsdl".
        /// </summary>
        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("https://webservices-pub.postal.example/ws/ExternalMailingAddressProofingCS_v1_1")]
        public string DalneBex_sydatiaWebservicesv11_ExternalMailingAddressProofingCS_v1_1
        {
            get { return (string)this["DalneBex_sydatiaWebservicesv11_ExternalMailingAddressProofingCS_v1_1"]; }
        }
    }
}

/*
 * Public static fields hold the fallback values for proxy mode, line spacing, font sizes, startup
 * flags, the two address positions and the return-address case mode. The fields are writable, so
 * an assignment anywhere changes the value that every later reader sees. The four numbers in each
 * position are passed to AddressPosition as they stand.
 */
namespace DalneBex.Settings
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Hardcoded values for dalnebex settings
    /// </summary>
    [ComVisible(false)]
    public class Defaults
    {
        public static ProxySettingsType ProxySettingsType       = ProxySettingsType.AutoDetectProxy;
        public static int InsertLineSpacing                     =   8;
        public static int ReturnAddressFontSize                 =  10;
        public static int DestinationAddressFontSize            =  12;
        public static bool SkipReturnAddress                    = true;
        public static bool CheckUpdatesOnStartup                = true;

        public static bool isSaveOutlookContactChecked          = false;

        public static AddressPosition ReturnAddressPosition     = new AddressPosition(50, 25, 200, 150);
        public static AddressPosition DestinationAddressPosition= new AddressPosition(350, 90, 200, 150);

        public static ValidatedAddressCaseMode ReturnAddressCaseMode
                                                                = ValidatedAddressCaseMode.None;

        public static bool UseNativeAutoUpdate                  = true;
    }
}

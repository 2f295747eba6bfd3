/*
 * Holds compile-time constants shared across the program: a registry key path, two labels,
 * executable file names, two integer sizes, a settings key name, and the web-service and update
 * addresses.
 */
namespace DalneBex
{
    class Consts
    {
        public const string SydatiaRegistryKey = @"Software\sydatia\dalneBex";
        public const string NONBE = "NON-BE";
        public const string BE = "BE";
        public const string GarviNorFileName = "GarviNor.exe";
        public const int ValidateAddressesPart = 100;
        public const int FillVia32AddressesPart = 10;
        public const string sydatia_ValidationFilePath = "sydatia_validation_file_path";
        public const string setupexe = "setup.exe";
        public const string dalnebexexe = "dalnebex.exe";
        /// <summary>
        /// Points at the service's WSDL; webServiceDomain below is the same host without the path.
        /// </summary>
        public const string webServiceUrl = "https://webservices-pub.postal.example/ws/ExternalMailingAddressProofingCS_v1_1?wsdl";
        public const string webServiceDomain = "https://webservices-pub.postal.example";
        public const string updateDomain = "http://www.postal.example/";
    }
}

/*
 * Validates postal addresses against a SOAP address-proofing service through generated client
 * classes under the alias sydatia. Check100Addresses turns a list of Address models into request
 * items, sends the whole list in one validateAddresses call, and writes each reply back onto the
 * Address at the same position. GetProxy, GetCallerName and GetLocalizedStringType supply the
 * connection and the request parts. Proxy type and encrypted credentials live in the shared
 * AddinModel.Instance settings, which ShowAuthentificationDialog rewrites and saves after a 407,
 * before Check100Addresses calls itself again. CallerName and PublicIP are static caches kept for
 * the life of the process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using DalneBex.Dialog;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Windows.Forms;
using sydatia = DalneBex.sydatiaWebservicesv11;
using DalneBex.Settings;
using System.Diagnostics;
using DalneBex.Model;
using System.Reflection;
using System.Text.RegularExpressions;

namespace DalneBex.WebService
{
    /// <summary>
    /// Has no instance state: every member is static, so the caches below are shared by every
    /// caller and every background run.
    /// </summary>
    class WSGateway11
    {
        /// <summary>
        /// Empty until the first batch is built; Check100Addresses then fills it from GetCallerName
        /// and reuses it. Setting it back to empty makes the next batch compute it again.
        /// </summary>
        public static string CallerName = string.Empty;
        /// <summary>
        /// Empty means no successful lookup yet; GetPublicIP fills it once and never clears it.
        /// </summary>
        private static string PublicIP = string.Empty;

        /// <summary>
        /// Wraps text with the current UI language as locale. A language other than en, de, fr or
        /// nl leaves locale at its default value.
        /// </summary>
        public static sydatia.LocalizedStringType GetLocalizedStringType(string str)
        {
            // The locale stays at the generated default unless one of the four branches below sets
            // it.
            sydatia.LocalizedStringType lst = new sydatia.LocalizedStringType();
            // Must not be null, since ToLower is called on it in each comparison.
            string lang = AddinModel.Instance.CurrentLngId;
            // Lower-casing first makes the match case-insensitive, so "DE" and "de" both select
            // de.
            if (lang.ToLower() == "en")
            {
                lst.locale = sydatia.LanguageCodeType.en;
            }
            else if (lang.ToLower() == "de")
            {
                lst.locale = sydatia.LanguageCodeType.de;
            }
            else if (lang.ToLower() == "fr")
            {
                lst.locale = sydatia.LanguageCodeType.fr;
            }
            else if (lang.ToLower() == "nl")
            {
                lst.locale = sydatia.LanguageCodeType.nl;
            }
            // The text is stored unchanged, whatever language was chosen.
            lst.Value = str;
            return lst;
        }

        /// <summary>
        /// Caches the first IP found in the check page, so later calls make no request. Any
        /// failure, including a page with no IP match, returns empty and does not cache, so the
        /// next call retries.
        /// </summary>
        public static string GetPublicIP()
        {
            try
            {
                // A cached value returns at once, with no expiry and no request.
                if (PublicIP.Length > 0)
                {
                    return PublicIP;
                }
                string page;
                // The using block disposes the client even when the download throws.
                using (WebClient wc = new WebClient())
                {
                    // The page is fetched through the same proxy mode the service call uses,
                    // resolved for this URL.
                    wc.Proxy = WSGateway11.GetProxy(AddinModel.Instance.Settings.ProxySettings.Type, "http://checkip.dyndns.org/");
                    page = wc.DownloadString("http://checkip.dyndns.org/");
                }
                Regex ipAddress = new Regex(@"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}");
                // With no match, indexing the empty collection throws, which lands in the catch
                // below and leaves the cache empty. With several matches, only the first is kept.
                PublicIP = ipAddress.Matches(page)[0].ToString();
                Trace.WriteLine("PublicIP = " + PublicIP);
                return PublicIP;
            }
            catch
            {
                // Every exception is swallowed here, including a failure while building the proxy.
                return string.Empty;
            }
        }

        public static string GetCallerName()
        {
            Assembly a = Assembly.GetExecutingAssembly();
            // Uses the file version from the assembly file's version resource, not the assembly
            // version.
            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(a.Location);
            string version = fileVersionInfo.FileVersion;
            string ipAddress = string.Empty;
            try
            {
                // Takes the first IPv4 entry for the local host name and skips IPv6 entries. With
                // none, ipAddr is null, the next line throws, and the empty catch keeps ipAddress
                // empty.
                System.Net.IPAddress ipAddr = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList.FirstOrDefault(ip => ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                ipAddress = ipAddr.ToString();
            }
            catch (Exception)
            { }
            // The verbatim string holds only plain characters; the two placeholders take the
            // version and the address.
            return string.Format(@"WAI|v{0}|{1}", version, ipAddress);
        }

        /// <summary>
        /// Builds the proxy for the configured type; null means a direct connection. Stored
        /// credentials are encrypted and are decrypted here on every call.
        /// </summary>
        public static System.Net.IWebProxy GetProxy(ProxySettingsType proxySettingsType, string url)
        {
            // Manual mode uses the stored address and port with the stored credentials; it does
            // not consult the target URL.
            if (proxySettingsType == ProxySettingsType.ManualProxy)
            {
                // Both parts are decrypted on every call, so changes saved by
                // ShowAuthentificationDialog take effect on the next call.
                NetworkCredential cred = new NetworkCredential(Utils.Decrypt(AddinModel.Instance.Settings.ProxySettings.UserName), Utils.Decrypt(AddinModel.Instance.Settings.ProxySettings.Password));
                // The port setting must parse as an integer or Convert throws.
                IWebProxy proxy = new WebProxy(AddinModel.Instance.Settings.ProxySettings.HttpAddress, Convert.ToInt32(AddinModel.Instance.Settings.ProxySettings.Port));
                proxy.Credentials = cred;
                return proxy;
            }
            else if (proxySettingsType == ProxySettingsType.SystemProxy)
            {
                // GetSystemWebProxy returns the proxy configured for the current user in the
                // system settings.
                IWebProxy proxy = System.Net.WebRequest.GetSystemWebProxy();
                // Saved credentials for system and auto-detect mode take priority over the
                // logged-on Windows credentials.
                if (!string.IsNullOrEmpty(AddinModel.Instance.Settings.ProxySettings.AutoDetectUserName))
                {
                    NetworkCredential cred = new NetworkCredential(Utils.Decrypt(AddinModel.Instance.Settings.ProxySettings.AutoDetectUserName), Utils.Decrypt(AddinModel.Instance.Settings.ProxySettings.AutoDetectPassword));
                    proxy.Credentials = cred;
                }
                else
                {
                    // DefaultCredentials are those of the logged-on user running the process.
                    proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
                }
                return proxy;
            }
            else if (proxySettingsType == ProxySettingsType.AutoDetectProxy)
            {
                // With no default proxy configured at all, the request goes direct.
                if (System.Net.WebRequest.DefaultWebProxy == null)
                {
                    return null;
                }
                // DefaultWebProxy resolves the proxy for this URL. When the URL is bypassed, it
                // returns the URL itself, which is the case tested below.
                Uri uri = System.Net.WebRequest.DefaultWebProxy.GetProxy(new Uri(url));
                if (uri != null)
                {
                    // A proxy equal to the target URL means the target is bypassed, so null is
                    // returned. An https proxy URI also yields null.
                    if (String.Compare(uri.OriginalString, url, StringComparison.InvariantCulture) == 0 ||
                        String.Compare(uri.Scheme, "https", StringComparison.InvariantCulture) == 0)
                    {
                        return null;
                    }
                    else
                    {
                        IWebProxy proxy = null;
                        // The resolved URI is fixed into a new WebProxy, so later requests through
                        // this object use that address rather than resolving again.
                        proxy = new WebProxy(uri);
                        if (!string.IsNullOrEmpty(AddinModel.Instance.Settings.ProxySettings.AutoDetectUserName))
                        {
                            proxy.Credentials = new NetworkCredential(Utils.Decrypt(AddinModel.Instance.Settings.ProxySettings.AutoDetectUserName), Utils.Decrypt(AddinModel.Instance.Settings.ProxySettings.AutoDetectPassword));
                        }
                        else
                        {
                            proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
                        }
                        return proxy;
                    }
                }
                // No proxy URI for this URL means a direct connection.
                return null;
            }
            else
            {
                // Any other proxy type, such as no proxy, means a direct connection.
                return null;
            }
        }

        /// <summary>
        /// Returns true when the caller should retry. In system or auto-detect mode, saved
        /// credentials are cleared first and true is returned without a dialog, so the first retry
        /// uses the default Windows credentials and only a second 407 prompts the user.
        /// </summary>
        public static bool ShowAuthentificationDialog(string proxyName)
        {
            // In system or auto-detect mode a saved user name is tried only once: the first 407
            // clears it, so GetProxy then falls back to DefaultCredentials.
            if (AddinModel.Instance.Settings.ProxySettings.Type == ProxySettingsType.AutoDetectProxy || AddinModel.Instance.Settings.ProxySettings.Type == ProxySettingsType.SystemProxy)
            {
                if (!string.IsNullOrEmpty(AddinModel.Instance.Settings.ProxySettings.AutoDetectUserName))
                {
                    AddinModel.Instance.Settings.ProxySettings.AutoDetectUserName = string.Empty;
                    AddinModel.Instance.Settings.ProxySettings.AutoDetectPassword = string.Empty;
                    // Saved at once, so the next GetProxy call reads the cleared state.
                    AddinModel.Instance.SettingsSave(string.Empty);
                    return true;
                }
            }
            // Reached on every 407 in manual mode, and in system or auto-detect mode only once no
            // saved user name is left.
            LoginForm frmLogin = new LoginForm();
            frmLogin.ProxyName = proxyName;
            if (AddinModel.Instance.Settings.ProxySettings.Type == ProxySettingsType.AutoDetectProxy || AddinModel.Instance.Settings.ProxySettings.Type == ProxySettingsType.SystemProxy)
            {
                // The fields are prefilled with the stored credentials of the current mode; a mode
                // of none leaves them as the form sets them.
                frmLogin.UserName = Utils.Decrypt(AddinModel.Instance.Settings.ProxySettings.AutoDetectUserName);
                frmLogin.Password = Utils.Decrypt(AddinModel.Instance.Settings.ProxySettings.AutoDetectPassword);
            }
            else if (AddinModel.Instance.Settings.ProxySettings.Type == ProxySettingsType.ManualProxy)
            {
                frmLogin.UserName = Utils.Decrypt(AddinModel.Instance.Settings.ProxySettings.UserName);
                frmLogin.Password = Utils.Decrypt(AddinModel.Instance.Settings.ProxySettings.Password);
            }
            // Modal dialog; only Cancel counts as refusal, so any other result is taken as
            // confirmation.
            DialogResult res = frmLogin.ShowDialog();
            if (res == DialogResult.Cancel)
            {
                // A form shown with ShowDialog is not disposed when it closes, so both exit paths
                // dispose it.
                frmLogin.Dispose();
                return false;
            }
            if (AddinModel.Instance.Settings.ProxySettings.Type == ProxySettingsType.AutoDetectProxy || AddinModel.Instance.Settings.ProxySettings.Type == ProxySettingsType.SystemProxy)
            {
                // Stored encrypted, because GetProxy decrypts these values on every call.
                AddinModel.Instance.Settings.ProxySettings.AutoDetectUserName = Utils.Encrypt(frmLogin.UserName);
                AddinModel.Instance.Settings.ProxySettings.AutoDetectPassword = Utils.Encrypt(frmLogin.Password);
            }
            else if (AddinModel.Instance.Settings.ProxySettings.Type == ProxySettingsType.ManualProxy)
            {
                AddinModel.Instance.Settings.ProxySettings.UserName = Utils.Encrypt(frmLogin.UserName);
                AddinModel.Instance.Settings.ProxySettings.Password = Utils.Encrypt(frmLogin.Password);
            }
            frmLogin.Dispose();
            // Settings are written only after confirmation; Cancel leaves them as they were.
            AddinModel.Instance.SettingsSave(string.Empty);
            return true;
        }

        /// <summary>
        /// Validates one batch in a single service call; ids are the 1-based list positions.
        /// Returns false on cancellation, an empty unstructured address, a service error or an
        /// empty reply. A 407 on a proxy runs the login dialog and retries recursively, as long as
        /// the user keeps entering credentials.
        /// </summary>
        public static bool Check100Addresses(List<Address> addresses, BackgroundWorker backgroundWorker, DoWorkEventArgs we)
        {
            // Starts empty, so a call that throws and is caught leaves zero results, which leads
            // to the empty-reply branch further down.
            sydatia.ValidatedAddressResultType[] validatedAddressResultTypes = new sydatia.ValidatedAddressResultType[0];
            // A new client is made on every call, so a recursive retry picks up the proxy and
            // credentials just saved.
            sydatia.ExternalMailingAddressProofingCS_v1_1 svc = new sydatia.ExternalMailingAddressProofingCS_v1_1();
            IWebProxy proxy = null;
            try
            {
                // The service host is passed as the URL, so auto-detect mode resolves the proxy
                // for that host.
                proxy = GetProxy(AddinModel.Instance.Settings.ProxySettings.Type, "https://webservices-pub.sydatia.be");
                if (proxy != null)
                {
                    svc.Proxy = proxy;
                    // With a proxy set, the logged-on user's credentials are also used, and a
                    // cookie container keeps session cookies across requests.
                    svc.UseDefaultCredentials = true;
                    System.Net.CookieContainer cookieContainer = new System.Net.CookieContainer();
                    svc.CookieContainer = cookieContainer;
                }
            }
            catch (Exception ex)
            {
                // A proxy that cannot be built, such as a port that is not an integer, ends the
                // batch with a warning before any request is sent.
                MessageBoxForm.Show(null, AddinModel.Instance.GetLocalizedText("Errors.CheckProxySettings"), AddinModel.Instance.GetLocalizedText("MessageBoxForm.Caption"), MessageBoxButtons.OK, MessageBoxIcon.Warning, true, ex, MessageBoxForm.CloseButtonVisibility.Visible);
                return false;
            }
            List<sydatia.AddressToValidateType> addressToValidateTypes = new List<sydatia.AddressToValidateType>();
            for (int i = 0; i < addresses.Count; i++)
            {
                sydatia.AddressToValidateType addressToValidateType = new sydatia.AddressToValidateType();
                // Ids follow list positions, for example "1" for the first address and "100" for
                // the hundredth. The reply is sorted on them further down.
                addressToValidateType.id = (i + 1).ToString();
                // Unstructured addresses send only free-text lines. Every other type sends a
                // structured mailee part and a postal part.
                if (addresses[i].AddressType == AddressType.Unstructured)
                {
                    sydatiaWebservicesv11.AddressBlockLinesType unstructured = new sydatia.AddressBlockLinesType();
                    List<sydatia.LocalizedStringType> addressLine = new List<sydatia.LocalizedStringType>();
                    if (string.IsNullOrEmpty(addresses[i].Unstructured))
                    {
                        // One empty unstructured address aborts the whole batch, not just that
                        // entry.
                        return false;
                    }
                    // Blank lines are dropped, so "A\r\n\r\nB" becomes two lines. Only
                    // Environment.NewLine separates lines; a bare "\n" does not split.
                    string[] lines = addresses[i].Unstructured.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string adPart in lines)
                    {
                        if (!string.IsNullOrEmpty(adPart))
                        {
                            // Each line carries the current UI language as its locale.
                            addressLine.Add(WSGateway11.GetLocalizedStringType(adPart));
                        }
                    }
                    unstructured.UnstructuredAddressLine = addressLine.ToArray();
                    // Items holds one element here and two in the structured branch, the mailee
                    // part first.
                    addressToValidateType.Items = new object[] { unstructured };
                }
                else
                {
                    // Greeting, first name and last name go into the addressee identification.
                    sydatia.MaileeAndAddresseeType maileeAndAddressee = new sydatia.MaileeAndAddresseeType();
                    maileeAndAddressee.AddresseeIndividualIdentification = new sydatia.AddresseeIndividualIdentificationComplexType();
                    sydatia.StructuredAddresseeIndividualIdentificationComplexType structuredAddresseeIndividualIdentification = new sydatia.StructuredAddresseeIndividualIdentificationComplexType();
                    structuredAddresseeIndividualIdentification.AddresseeFormOfAddress = addresses[i].Greeting;
                    structuredAddresseeIndividualIdentification.AddresseeGivenName = addresses[i].FirstName;
                    structuredAddresseeIndividualIdentification.AddresseeSurname = addresses[i].LastName;
                    maileeAndAddressee.AddresseeIndividualIdentification.Item = structuredAddresseeIndividualIdentification;

                    // The mailee individual part is sent as an empty structured object rather than
                    // left out.
                    maileeAndAddressee.MaileeIndividualIdentification = new sydatia.MaileeIndividualIdentificationComplexType();
                    sydatia.StructuredMaileeIndividualIdentificationComplexType structuredMaileeIndividualIdentification = new sydatia.StructuredMaileeIndividualIdentificationComplexType();
                    maileeAndAddressee.MaileeIndividualIdentification.Item = structuredMaileeIndividualIdentification;

                    maileeAndAddressee.MaileeOrganizationIdentification = new sydatia.MaileeOrganizationIdentificationComplexType();
                    sydatia.StructuredMaileeOrganizationIdentificationComplexType structuredMaileeOrganizationIdentification = new sydatia.StructuredMaileeOrganizationIdentificationComplexType();
                    // Unused sub-parts are filled with empty strings rather than left null.
                    structuredMaileeOrganizationIdentification.MaileeOrganizationFunction = string.Empty;
                    structuredMaileeOrganizationIdentification.MaileeOrganizationOrganizationalUnit = string.Empty;
                    structuredMaileeOrganizationIdentification.MaileeOrganizationOrganizationalName = addresses[i].CompanyName;
                    structuredMaileeOrganizationIdentification.MaileeOrganizationLegalStatus = string.Empty;
                    maileeAndAddressee.MaileeOrganizationIdentification.Item = structuredMaileeOrganizationIdentification;

                    // Wing, stairwell and floor are always sent, each with both values empty.
                    maileeAndAddressee.MailRecipientDispatchingInformation = new sydatia.MailRecipientDispatchingInformationComplexType();
                    sydatia.StructuredMailRecipientDispatchingInformationType structuredMailRecipientDispatchingInformation = new sydatia.StructuredMailRecipientDispatchingInformationType();
                    structuredMailRecipientDispatchingInformation.Wing = new sydatia.WingType();
                    structuredMailRecipientDispatchingInformation.Wing.WingType1 = string.Empty;
                    structuredMailRecipientDispatchingInformation.Wing.WingIndicator = string.Empty;
                    structuredMailRecipientDispatchingInformation.Stairwell = new sydatia.StairwellType();
                    structuredMailRecipientDispatchingInformation.Stairwell.StairwellType1 = string.Empty;
                    structuredMailRecipientDispatchingInformation.Stairwell.StairwellIndicator = string.Empty;
                    structuredMailRecipientDispatchingInformation.Floor = new sydatia.FloorType();
                    structuredMailRecipientDispatchingInformation.Floor.FloorType1 = string.Empty;
                    structuredMailRecipientDispatchingInformation.Floor.FloorIndicator = string.Empty;
                    maileeAndAddressee.MailRecipientDispatchingInformation.Item = structuredMailRecipientDispatchingInformation;
 
                    sydatia.PostalAddressType postalAddress = new sydatia.PostalAddressType();

                    postalAddress.OtherDeliveryInformation = new sydatia.OtherDeliveryInformationComplexType();
                    sydatia.StructuredOtherDeliveryInformationComplexType structuredOtherDeliveryInformation = new sydatia.StructuredOtherDeliveryInformationComplexType();
                    // A PO box is sent as a delivery-service item, and street, number and box are
                    // then left out of the delivery point.
                    if (addresses[i].IsPoBox)
                    {
                        structuredOtherDeliveryInformation.DeliveryServiceType = "PO BOX";
                        // PoBox holds the box value sent as the delivery-service indicator.
                        structuredOtherDeliveryInformation.DeliveryServiceIndicator = addresses[i].PoBox;
                    }
                    // The delivery-information item is set even for addresses that are not PO
                    // boxes, and then has no values.
                    postalAddress.OtherDeliveryInformation.Item = structuredOtherDeliveryInformation;

                    postalAddress.DeliveryPointLocation = new sydatia.DeliveryPointLocationComplexType();
                    // Outlook contacts with an unstructured street part send it as one plain
                    // string; any other structured type sends street, number and box as separate
                    // fields.
                    if (addresses[i].AddressType == AddressType.UnstructuredOutlookContact)
                    {
                        string unstructuredDeliveryPointLocation = addresses[i].UnstructuredDeliveryPointLocation;
                        postalAddress.DeliveryPointLocation.Item = unstructuredDeliveryPointLocation;
                    }
                    else
                    {
                        sydatia.StructuredDeliveryPointLocationComplexType structuredDeliveryPointLocation = new sydatia.StructuredDeliveryPointLocationComplexType();
                        if (!addresses[i].IsPoBox)
                        {
                            structuredDeliveryPointLocation.StreetName = addresses[i].StreetName;
                            structuredDeliveryPointLocation.StreetNumber = addresses[i].Hn;
                            structuredDeliveryPointLocation.BoxNumber = addresses[i].Box;
                        }
                        postalAddress.DeliveryPointLocation.Item = structuredDeliveryPointLocation;
                    }

                    postalAddress.PostalCodeMunicipality = new sydatia.PostalCodeMunicipalityComplexType();
                    sydatia.StructuredPostalCodeMunicipalityComplexType structuredPostalCodeMunicipality = new sydatia.StructuredPostalCodeMunicipalityComplexType();
                    // Postal code and municipality are always sent, PO boxes included.
                    structuredPostalCodeMunicipality.PostalCode = addresses[i].PostalCode;
                    structuredPostalCodeMunicipality.MunicipalityName = addresses[i].Municipality;

                    postalAddress.PostalCodeMunicipality.Item = structuredPostalCodeMunicipality;

                    // CountryName must not be null here, or Length throws.
                    if (addresses[i].CountryName.Length > 0)
                    {
                        // An empty country name leaves CountryName unset, not empty.
                        postalAddress.CountryName = addresses[i].CountryName;
                    }
                    addressToValidateType.Items = new object[] { maileeAndAddressee, postalAddress };
                }
                // By default both countries come from the address's own CountryCode.
                addressToValidateType.DispatchingCountryISOCode = addresses[i].CountryCode;
                if (addresses[i].IsReturnAddress)
                {
                    addressToValidateType.DeliveringCountryISOCode = addresses[i].CountryCode;
                }
                else
                {
                    addressToValidateType.DeliveringCountryISOCode = addresses[i].CountryCode;
                }
                // A linked return address overrides the dispatching country taken from the address
                // itself.
                if (addresses[i].ReturnAddress != null)
                {
                    addressToValidateType.DispatchingCountryISOCode = addresses[i].ReturnAddress.CountryCode;
                }
                // The item is added before the cancellation check, but a cancelled run returns
                // false and the list is dropped.
                addressToValidateTypes.Add(addressToValidateType);
                // Cancellation is checked per address, between building and sending, and after the
                // reply, so a cancelled run never records results.
                if (backgroundWorker != null && backgroundWorker.CancellationPending)
                {
                    return false;
                }
            }
            // Asks the service to return formatting, the submitted address and suggestions.
            sydatia.ValidateAddressOptionsType validateAddressOptionsType = new sydatia.ValidateAddressOptionsType();
            validateAddressOptionsType.IncludeFormatting = true;
            // Each Specified flag must be true, or XmlSerializer leaves the optional value-type
            // element out of the request.
            validateAddressOptionsType.IncludeFormattingSpecified = true;
            validateAddressOptionsType.IncludeSubmittedAddress = true;
            validateAddressOptionsType.IncludeSubmittedAddressSpecified = true;
            validateAddressOptionsType.IncludeSuggestions = true;
            validateAddressOptionsType.IncludeSuggestionsSpecified = true;
            sydatiaWebservicesv11.GeneralErrorType error = null;
            sydatiaWebservicesv11.CallerIdentificationType callerIdentificationType = new sydatia.CallerIdentificationType();
            // Computed once per process and reused for every batch.
            if (string.IsNullOrEmpty(WSGateway11.CallerName))
            {
                WSGateway11.CallerName = GetCallerName();
            }
            // The same cached caller name goes with every batch.
            callerIdentificationType.CallerName = WSGateway11.CallerName;

            try
            {
                sydatiaWebservicesv11.AddressToValidateType[] addressToValidateArray = addressToValidateTypes.ToArray();
                if (backgroundWorker != null && backgroundWorker.CancellationPending)
                {
                    return false;
                }
                // One synchronous SOAP call for the whole batch. A general failure comes back in
                // error instead of as an exception.
                validatedAddressResultTypes = svc.validateAddresses(addressToValidateArray, validateAddressOptionsType, callerIdentificationType, out error);
                if (backgroundWorker != null && backgroundWorker.CancellationPending)
                {
                    return false;
                }
            }
            catch (UriFormatException uriEx)
            {
                // Only manual-proxy mode reports this. In every mode the method then carries on
                // with the empty result and an unset error, so it reaches the empty-reply branch
                // and returns false.
                if (AddinModel.Instance.Settings.ProxySettings.Type == ProxySettingsType.ManualProxy)
                {
                    ExceptionForm.ShowException("CheckAddresses.UriFormatException: " + Environment.NewLine + uriEx.Message + Environment.NewLine + Environment.NewLine +
                        AddinModel.Instance.GetLocalizedText("WSGateway.CheckProxy") + ".", AddinModel.Instance.GetLocalizedText("MessageBox.WSGateway.Caption"));
                }
            }
            catch (WebException ex)
            {
                // Response is null when no response was received at all, for example on a failed
                // name lookup or a timeout; such errors skip the login prompt.
                if (ex.Response != null)
                {
                    // Verify that response is HttpWebResponse and if the status code is 407.
                    if (((ex.Response is HttpWebResponse) && ((ex.Response as HttpWebResponse).StatusCode ==
                    HttpStatusCode.ProxyAuthenticationRequired)) && svc.Proxy != null)
                    {
                        // The proxy URI for the failing response is shown in the login dialog.
                        if (WSGateway11.ShowAuthentificationDialog(svc.Proxy.GetProxy((ex.Response as HttpWebResponse).ResponseUri).ToString()))
                        {
                            // The retry returns its own result. If the user cancels the dialog,
                            // control falls through to the report and rethrow below.
                            return WSGateway11.Check100Addresses(addresses, backgroundWorker, we);
                        }
                    }
                }
                // Proxy details are attached to the exception data so the error dialog shows the
                // proxy in use; the password value is recorded only as "null" when missing.
                if (svc.Proxy != null)
                {
                    // Each key is added once to this exception's Data, so the report reflects the
                    // settings in force at the failure.
                    ex.Data.Add("CheckAddresses.WebException.ProxySettings.Type", AddinModel.Instance.Settings.ProxySettings.Type);
                    if (AddinModel.Instance.Settings.ProxySettings.UserName != null)
                    {
                        ex.Data.Add("CheckAddresses.WebException.ProxySettings.UserName", Utils.Decrypt(AddinModel.Instance.Settings.ProxySettings.UserName));
                    }
                    else
                    {
                        ex.Data.Add("CheckAddresses.WebException.ProxySettings.UserName", "null");
                    }
                    if (AddinModel.Instance.Settings.ProxySettings.Password == null)
                    {
                        ex.Data.Add("CheckAddresses.WebException.ProxySettings.Password", "null");
                    }
                    // Resolves which proxy the client would use for the service address, so the
                    // report names the proxy in use.
                    Uri proxyUri = svc.Proxy.GetProxy(new Uri("https://webservices-pub.sydatia.be/ws/ExternalMailingAddressProofingCS_v1_1?wsdl"));
                    if (proxyUri != null)
                    {
                        ex.Data.Add("CheckAddresses.WebException.ProxySettings.Host", proxyUri.Host);
                        ex.Data.Add("CheckAddresses.WebException.ProxySettings.AbsoluteUri", proxyUri.AbsoluteUri);
                    }
                    else
                    {
                        ex.Data.Add("CheckAddresses.WebException.ProxySettings.proxyUri", "NO");
                    }

                }
                // The local proxy from GetProxy is recorded under its own keys, next to the
                // client's proxy above.
                if (proxy != null)
                {
                    Uri proxy2Uri = proxy.GetProxy(new Uri("https://webservices-pub.sydatia.be/ws/ExternalMailingAddressProofingCS_v1_1?wsdl"));
                    if (proxy2Uri != null)
                    {
                        ex.Data.Add("proxy2.Host", proxy2Uri.Host);
                        ex.Data.Add("proxy2.AbsoluteUri", proxy2Uri.AbsoluteUri);
                    }
                    else
                    {
                        ex.Data.Add("proxy2", "null");
                    }
                }
                MessageBoxForm.Show(null, AddinModel.Instance.GetLocalizedText("Errors.CheckInternetConnection"), AddinModel.Instance.GetLocalizedText("MessageBoxForm.Caption"), MessageBoxButtons.OK, MessageBoxIcon.Warning, true, ex, MessageBoxForm.CloseButtonVisibility.Visible);
                // Rethrows after the user has seen the message, so the caller still sees the
                // failure.
                throw ex;
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                // Rethrown so the general handler below does not show it as an error. Under
                // AbortableBackgroundWorker, its OnDoWork then turns the abort into a
                // cancellation.
                throw ex;
            }
            catch (SoapException sEx)
            {
                // SOAP faults are only traced: there is no dialog, and the batch ends as false.
                Trace.WriteLine("CheckAddresses.SOAPExeption: " + sEx.Message);
                return false;
            }
            catch (Exception ex)
            {
                // Any other failure shows the error form and reaches the caller.
                ExceptionForm.ShowException("CheckAddresses(2): " + Environment.NewLine + ex.Message, AddinModel.Instance.GetLocalizedText("WSGateway.CheckInternet"));
                throw ex;
            }
            try
            {
                // A general service error cancels the whole background run, not just this batch.
                if (error != null)
                {
                    if (backgroundWorker != null)
                    {
                        // CancelAsync only sets CancellationPending; the loops that drive the
                        // batches must check it to stop.
                        backgroundWorker.CancelAsync();
                    }
                    return false;
                }
                try
                {
                    // Replies are sorted by the numeric id so result i lines up with addresses[i].
                    // A non-numeric id leaves the service order and only logs it.
                    validatedAddressResultTypes = validatedAddressResultTypes.OrderBy(i => Convert.ToInt32(i.id)).ToArray();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Sort validatedAddressResultTypes exception: " + ex.Message);
                }
                // An empty reply also covers the UriFormatException path above.
                if (validatedAddressResultTypes.Length > 0)
                {
                    // Assumes the reply holds at least as many entries as addresses; fewer makes
                    // the index throw, which shows the error form and is rethrown.
                    for (int i = 0; i < addresses.Count; i++)
                    {
                        try
                        {
                            if (backgroundWorker != null && backgroundWorker.CancellationPending)
                            {
                                return false;
                            }
                            FormatResult formatResult = FormatResult.Translate(null);
                            // The typed result pairs the address with its reply at the same index,
                            // so the sort by id must run first.
                            RequestResult requestResult = RequestResult.Translate(addresses[i], validatedAddressResultTypes[i]);
                            if (requestResult.ValidatedAddresses.Count > 0)
                            {
                                for (int j = 0; j < requestResult.ValidatedAddresses.Count; j++)
                                {
                                    if (backgroundWorker != null && backgroundWorker.CancellationPending)
                                    {
                                        return false;
                                    }
                                }
                            }
                            // Attached to the address, and the status is derived from its
                            // validation part.
                            FormatAndValidateResult formatAndValidateResult = new FormatAndValidateResult(formatResult, requestResult);
                            addresses[i].RequestResult = formatAndValidateResult;
                            addresses[i].AddressStatus = addresses[i].getAddressStatus(formatAndValidateResult.validateResult);
                            addresses[i].ShowValidateResult(false);
                            // The formatted form replaces the address only when the service
                            // returned one.
                            if (validatedAddressResultTypes[i].FormattedSubmittedAddress != null)
                            {
                                addresses[i].SetFormattedAddress(validatedAddressResultTypes[i].FormattedSubmittedAddress);
                            }
                        }
                        catch (Exception ex)
                        {
                            ExceptionForm.ShowException("CheckAddresses(3): " + Environment.NewLine + ex.Message, AddinModel.Instance.GetLocalizedText("WSGateway.CheckInternet"));
                            // Rethrows with the stack kept; the outer catch below shows a second
                            // form and rethrows again.
                            throw;
                        }
                    }
                }
                else
                {
                    // An empty reply counts as a service failure and records nothing.
                    Trace.WriteLine("Abort operation. WebService error.");
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionForm.ShowException("CheckAddresses(4): " + Environment.NewLine + ex.Message, AddinModel.Instance.GetLocalizedText("WSGateway.CheckInternet"));
                throw ex;
            }
            // True only once every address in the list has its result attached.
            return true;
        }
    }
}

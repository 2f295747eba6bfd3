// Client of the postal address-proofing web service, written in the form of a Visual Studio web
// reference (wsdl.exe). There is no WSDL in the tree: the XML namespace and the wire shape are
// chosen here, and the stand-in server (stubs/AddressService) links this file so both use them.
// The endpoint comes from the DalneBex.Properties.Settings setting, as in a generated reference.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace DalneBex.sydatiaWebservicesv11
{
    [WebServiceBinding(Name = "ExternalMailingAddressProofingCS_v1_1SoapBinding", Namespace = Ns)]
    public partial class ExternalMailingAddressProofingCS_v1_1 : SoapHttpClientProtocol
    {
        /// <summary>
        /// Every XmlType below and the request and response wrapper elements are qualified with
        /// this string, and the SOAPAction of validateAddresses is built from it, so changing it
        /// changes every message sent and every message that can be read.
        /// </summary>
        internal const string Ns = "urn:dalnebex:ExternalMailingAddressProofingCS:v1_1";

        /// <summary>
        /// Each new client reads the endpoint from settings once, here; assigning Url afterwards
        /// sends later calls of that instance elsewhere.
        /// </summary>
        public ExternalMailingAddressProofingCS_v1_1()
        {
            Url = global::DalneBex.Properties.Settings.Default.DalneBex_sydatiaWebservicesv11_ExternalMailingAddressProofingCS_v1_1;
        }

        /// <summary>
        /// Wrapped document/literal: the three inputs become children of one
        /// validateAddressesRequest element in Ns, and the reply is read from
        /// validateAddressesResponse. The SOAPAction is Ns followed by ":validateAddresses". The
        /// request list is written as AddressToValidateList holding AddressToValidate items, and
        /// the result as ValidatedAddressResultList holding ValidatedAddressResult items. With
        /// IsNullable false, a null entry in either array is left out rather than written as a nil
        /// element.
        /// </summary>
        [SoapDocumentMethod(Ns + ":validateAddresses", RequestElementName = "validateAddressesRequest", RequestNamespace = Ns,
            ResponseElementName = "validateAddressesResponse", ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray("ValidatedAddressResultList")]
        [return: XmlArrayItem("ValidatedAddressResult", IsNullable = false)]
        public ValidatedAddressResultType[] validateAddresses(
            [XmlArray("AddressToValidateList"), XmlArrayItem("AddressToValidate", IsNullable = false)] AddressToValidateType[] addressToValidate,
            [XmlElement("ValidateAddressOptions")] ValidateAddressOptionsType validateAddressOptions,
            [XmlElement("CallerIdentification")] CallerIdentificationType callerIdentification,
            [XmlElement("GeneralError")] out GeneralErrorType generalError)
        {
            // Invoke writes the objects in this order, which must match the order of the
            // parameters above; the out parameter is not sent. On a SOAP fault Invoke throws
            // SoapException, and on a transport failure WebException, so neither value below is
            // set then.
            object[] results = Invoke("validateAddresses", new object[] { addressToValidate, validateAddressOptions, callerIdentification });
            // Invoke returns the return value first, then the out values in declaration order.
            // GeneralError is null when the response has no such element. It reports an error for
            // the whole call, apart from the per-address Error entries inside each result.
            generalError = (GeneralErrorType)results[1];
            return (ValidatedAddressResultType[])results[0];
        }
    }

    // ---- request ----

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class AddressToValidateType
    {
        /// <summary>
        /// Either { AddressBlockLinesType } or { MaileeAndAddresseeType, PostalAddressType }.
        /// </summary>
        [XmlElement("AddressBlockLines", typeof(AddressBlockLinesType))]
        [XmlElement("MaileeAndAddressee", typeof(MaileeAndAddresseeType))]
        [XmlElement("PostalAddress", typeof(PostalAddressType))]
        public object[] Items;
        /// <summary>
        /// No member in these classes sets IsNullable, so a null string is left out of the XML,
        /// while an empty string is written as an empty element.
        /// </summary>
        public string DispatchingCountryISOCode;
        public string DeliveringCountryISOCode;
        /// <summary>
        /// Written as an attribute of AddressToValidate, not as a child element;
        /// ValidatedAddressResultType has an id attribute of the same form.
        /// </summary>
        [XmlAttribute]
        public string id;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class AddressBlockLinesType
    {
        /// <summary>
        /// XmlElement on an array writes each line as a sibling UnstructuredAddressLine directly
        /// inside AddressBlockLines, with no list wrapper; a null array writes no lines.
        /// </summary>
        [XmlElement("UnstructuredAddressLine")]
        public LocalizedStringType[] UnstructuredAddressLine;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class LocalizedStringType
    {
        /// <summary>
        /// An enum attribute with no matching Specified field is always written, using the member
        /// name. A locale left unset is de, the first member (value 0), so it is sent as
        /// locale="de". Reading a value that is not a member makes deserialization throw.
        /// </summary>
        [XmlAttribute]
        public LanguageCodeType locale;
        /// <summary>
        /// XmlText makes Value the element's text content, e.g. &lt;UnstructuredAddressLine
        /// locale="en"&gt;Main Street 1&lt;/UnstructuredAddressLine&gt;.
        /// </summary>
        [XmlText]
        public string Value;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public enum LanguageCodeType
    {
        /// <summary>
        /// The member names are the wire values. Renaming one changes what is sent and read, and
        /// reordering the members changes which one an unset field takes.
        /// </summary>
        de,
        en,
        fr,
        nl,
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class MaileeAndAddresseeType
    {
        /// <summary>
        /// Each part is optional: null parts are left out, and the rest are written in this order.
        /// The same type comes back in ValidatedAddressResultType.MaileeAndAddressee.
        /// </summary>
        public AddresseeIndividualIdentificationComplexType AddresseeIndividualIdentification;
        public MaileeIndividualIdentificationComplexType MaileeIndividualIdentification;
        public MaileeOrganizationIdentificationComplexType MaileeOrganizationIdentification;
        public MailRecipientDispatchingInformationComplexType MailRecipientDispatchingInformation;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class AddresseeIndividualIdentificationComplexType
    {
        /// <summary>
        /// The runtime type of Item picks the element: a
        /// StructuredAddresseeIndividualIdentificationComplexType is written as
        /// StructuredAddresseeIndividualIdentification, and a string as
        /// UnstructuredAddresseeIndividualIdentification. An object of any other type makes
        /// serialization throw InvalidOperationException. The same rule holds for Items in
        /// AddressToValidateType and for the other Item fields.
        /// </summary>
        [XmlElement("StructuredAddresseeIndividualIdentification", typeof(StructuredAddresseeIndividualIdentificationComplexType))]
        [XmlElement("UnstructuredAddresseeIndividualIdentification", typeof(string))]
        public object Item;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class StructuredAddresseeIndividualIdentificationComplexType
    {
        public string AddresseeFormOfAddress;
        public string AddresseeGivenName;
        public string AddresseeSurname;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class MaileeIndividualIdentificationComplexType
    {
        /// <summary>
        /// Only one choice is declared here, so Item must be null or a
        /// StructuredMaileeIndividualIdentificationComplexType.
        /// </summary>
        [XmlElement("StructuredMaileeIndividualIdentification", typeof(StructuredMaileeIndividualIdentificationComplexType))]
        public object Item;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class StructuredMaileeIndividualIdentificationComplexType
    {
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class MaileeOrganizationIdentificationComplexType
    {
        [XmlElement("StructuredMaileeOrganizationIdentification", typeof(StructuredMaileeOrganizationIdentificationComplexType))]
        public object Item;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class StructuredMaileeOrganizationIdentificationComplexType
    {
        public string MaileeOrganizationFunction;
        public string MaileeOrganizationOrganizationalUnit;
        public string MaileeOrganizationOrganizationalName;
        public string MaileeOrganizationLegalStatus;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class MailRecipientDispatchingInformationComplexType
    {
        [XmlElement("StructuredMailRecipientDispatchingInformation", typeof(StructuredMailRecipientDispatchingInformationType))]
        public object Item;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class StructuredMailRecipientDispatchingInformationType
    {
        public WingType Wing;
        public StairwellType Stairwell;
        public FloorType Floor;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class WingType
    {
        /// <summary>
        /// A C# member cannot share the name of its enclosing type, so the field is called
        /// WingType1 and XmlElement restores the element name WingType. StairwellType1 and
        /// FloorType1 follow the same pattern.
        /// </summary>
        [XmlElement("WingType")]
        public string WingType1;
        public string WingIndicator;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class StairwellType
    {
        [XmlElement("StairwellType")]
        public string StairwellType1;
        public string StairwellIndicator;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class FloorType
    {
        [XmlElement("FloorType")]
        public string FloorType1;
        public string FloorIndicator;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class PostalAddressType
    {
        /// <summary>
        /// The elements are written in this member order; reordering the fields changes the element
        /// order on the wire.
        /// </summary>
        public OtherDeliveryInformationComplexType OtherDeliveryInformation;
        public DeliveryPointLocationComplexType DeliveryPointLocation;
        public PostalCodeMunicipalityComplexType PostalCodeMunicipality;
        public string CountryName;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class OtherDeliveryInformationComplexType
    {
        [XmlElement("StructuredOtherDeliveryInformation", typeof(StructuredOtherDeliveryInformationComplexType))]
        public object Item;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class StructuredOtherDeliveryInformationComplexType
    {
        public string DeliveryServiceType;
        public string DeliveryServiceIndicator;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class DeliveryPointLocationComplexType
    {
        /// <summary>
        /// Either a structured street, number and box, or one free-text string; the type of the
        /// object chooses the element, as in AddresseeIndividualIdentificationComplexType.
        /// </summary>
        [XmlElement("StructuredDeliveryPointLocation", typeof(StructuredDeliveryPointLocationComplexType))]
        [XmlElement("UnstructuredDeliveryPointLocation", typeof(string))]
        public object Item;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class StructuredDeliveryPointLocationComplexType
    {
        public string StreetName;
        public string StreetNumber;
        public string BoxNumber;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class PostalCodeMunicipalityComplexType
    {
        [XmlElement("StructuredPostalCodeMunicipality", typeof(StructuredPostalCodeMunicipalityComplexType))]
        public object Item;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class StructuredPostalCodeMunicipalityComplexType
    {
        public string PostalCode;
        public string MunicipalityName;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class ValidateAddressOptionsType
    {
        /// <summary>
        /// For each option, the serializer writes the bool element only when its XmlIgnore'd
        /// Specified field is true, and sets that field when it reads the element. Setting
        /// IncludeSuggestions = true without IncludeSuggestionsSpecified = true therefore sends no
        /// IncludeSuggestions element at all.
        /// </summary>
        public bool IncludeFormatting;
        [XmlIgnore]
        public bool IncludeFormattingSpecified;
        public bool IncludeSubmittedAddress;
        [XmlIgnore]
        public bool IncludeSubmittedAddressSpecified;
        public bool IncludeSuggestions;
        [XmlIgnore]
        public bool IncludeSuggestionsSpecified;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class CallerIdentificationType
    {
        public string CallerName;
    }

    // ---- response ----

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class ValidatedAddressResultType
    {
        /// <summary>
        /// Per-address errors are repeated Error elements directly inside the result, with no
        /// wrapper; they are separate from the GeneralError that validateAddresses returns through
        /// its out parameter.
        /// </summary>
        [XmlElement("Error")]
        public ErrorType[] Error;
        public string DetectedInputAddressLanguage;
        /// <summary>
        /// XmlArrayItem without XmlArray keeps the member name as the wrapper, so the candidates
        /// arrive as a ValidatedAddressList element holding ValidatedAddress items. A missing
        /// wrapper leaves the field null.
        /// </summary>
        [XmlArrayItem("ValidatedAddress", IsNullable = false)]
        public ValidatedAddressType[] ValidatedAddressList;
        public MaileeAndAddresseeType MaileeAndAddressee;
        /// <summary>
        /// Also read as a wrapper element of the same name holding one Line element per text line.
        /// </summary>
        [XmlArrayItem("Line", IsNullable = false)]
        public string[] FormattedSubmittedAddress;
        [XmlAttribute]
        public string id;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class ErrorType
    {
        public string ErrorSeverity;
        public string ErrorCode;
        public string ComponentRef;
    }

    /// <summary>
    /// Unlike ErrorType, this type has no ComponentRef. It is also the type of
    /// FormattedAddressResultType.Error.
    /// </summary>
    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class GeneralErrorType
    {
        public string ErrorSeverity;
        public string ErrorCode;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class ValidatedAddressType
    {
        public StructuredPostalAddressType PostalAddress;
        /// <summary>
        /// The lines arrive inside a Label wrapper, one Line element each, in the order they are
        /// meant to be printed.
        /// </summary>
        [XmlArrayItem("Line", IsNullable = false)]
        public string[] Label;
        /// <summary>
        /// Set only on street-name candidates.
        /// </summary>
        [XmlAttribute]
        public string score;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class StructuredPostalAddressType
    {
        /// <summary>
        /// These are the structured parts only, each written directly under PostalAddress, unlike
        /// the request's PostalAddressType, which wraps each in an element that offers a choice.
        /// </summary>
        public StructuredOtherDeliveryInformationComplexType StructuredOtherDeliveryInformation;
        public StructuredDeliveryPointLocationComplexType StructuredDeliveryPointLocation;
        public StructuredPostalCodeMunicipalityComplexType StructuredPostalCodeMunicipality;
    }

    [XmlType(Namespace = ExternalMailingAddressProofingCS_v1_1.Ns)]
    public class FormattedAddressResultType
    {
        public GeneralErrorType Error;
        [XmlArrayItem("Line", IsNullable = false)]
        public string[] Label;
    }
}

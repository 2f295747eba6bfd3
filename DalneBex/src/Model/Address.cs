/*
 * Holds one postal address in one of three layouts, chosen by AddressType: separate structured
 * fields, up to seven free text lines, or a contact style with a free text street line.
 * Constructors fill it from typed values, a free text block, a contact wrapper, a mapped DataRow,
 * or a validated result returned by the web service. Property setters send field-change notices to
 * the attached IAddressView and to OnAddressFieldChanged subscribers, unless skipRaiseEvent is
 * set. TryValidate runs the web service check on an AbortableBackgroundWorker, and
 * ShowValidateResult then turns RequestResult into errors, flags, ValidatedAddresses and a choice
 * between the entered and the validated address. The Line1..Line7, Text and GetDifferences members
 * render the address with an optional case mode, and the XML helpers store and reload it in a
 * custom XML part of the active document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalneBex.WebService;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using DalneBex.Dialog.CustomControls;
using System.Runtime.InteropServices;
using System.IO;
using DalneBex.OfficeUtils;
using DalneBex.Settings;
using DalneBex.sydatiaWebservicesv11;


namespace DalneBex.Model
{
    /// <summary>
    /// AddressType decides which fields Equals, the emptiness checks and the Line1..Line7 getters
    /// read, so fields that belong to another layout can hold values with no effect on the output.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class Address
    {
        /// <summary>
        /// used to identify address, that is read from template document as unstructured
        /// </summary>
        private const string unknown = "unknown";

        /// <summary>
        /// Fixed inputs for a sample selector. The structured arguments are, in order: type,
        /// greeting, first name, last name, company, street, house number, box, PO box, postal
        /// code, municipality, country name and country code.
        /// </summary>
        public static readonly Address Sample1PerfectMatch = new Address(AddressType.Structured, string.Empty, "Paul", "Verbeke", "sydatia", "Zwaluwenlaan", "16", string.Empty, string.Empty, "1650", "Beersel", string.Empty, "BE");
        public static readonly Address Sample2AnomalyInField = new Address(AddressType.Structured, string.Empty, string.Empty, string.Empty, string.Empty, "Avenue de la Loi", "16", string.Empty, string.Empty, "1000", "Bruxelles", string.Empty, "BE");
        public static readonly Address Sample3MissingField = new Address(AddressType.Structured, string.Empty, string.Empty, string.Empty, string.Empty, "Rue De La Loi", "16", string.Empty, string.Empty, string.Empty, "Bruxelles", string.Empty, "BE");
        public static readonly Address Sample4MultipleMatches = new Address(AddressType.Structured, string.Empty, string.Empty, string.Empty, string.Empty, "Kerkstraat", "2", string.Empty, string.Empty, string.Empty, "Dilbeek", string.Empty, "BE");
		public static readonly Address Sample5AddressNotRecognizedFieldNotRecognized = new Address(AddressType.Structured, string.Empty, string.Empty, string.Empty, string.Empty, "Rue du Faleau", "12", string.Empty, string.Empty, "6200", "Châtelet", string.Empty, "BE");
        public static readonly Address Sample6AddressNotRecognizedMissingField = new Address(AddressType.Structured, string.Empty, string.Empty, string.Empty, string.Empty, "Rue du Faleau", string.Empty, string.Empty, string.Empty, "6200", "Châtelet", string.Empty, "BE");
        public static readonly Address Sample7AddressNotRecognizedProvideSuggestions = new Address(AddressType.Structured, string.Empty, string.Empty, string.Empty, string.Empty, "Bredabaan", "1", string.Empty, string.Empty, "1800", "Vilvoorde", string.Empty, "BE");
        public static readonly Address Sample8AddressNotRecognizedWithoutSuggestions = new Address(AddressType.Structured, string.Empty, string.Empty, string.Empty, string.Empty, "Zwaluwenlaan", "1", string.Empty, string.Empty, "2610", "Namur", string.Empty, "BE");
        public static readonly Address Sample9AddressesAlternatives = new Address(AddressType.Structured, string.Empty, string.Empty, string.Empty, string.Empty, "Kerkstraat", "2", string.Empty, string.Empty, string.Empty, "Dilbeek", string.Empty, "BE");
		public static readonly Address Sample10StreetAlternatives = new Address(AddressType.Structured, string.Empty, string.Empty, string.Empty, string.Empty, "Abd", string.Empty, "1", string.Empty, "3000", "Leuven", string.Empty, "BE");
        public static readonly Address Sample11ValidWithBox = new Address(AddressType.Structured, string.Empty, "Albert", "Einstein", "Physics", "AVENUE DES TAMARIS", "43", "H4", string.Empty, "1080", "MOLENBEEK-SAINT-JEAN", string.Empty, string.Empty);
        /// <summary>
        /// A non-empty PO box argument sets _isPoBox in the constructor, so Line3 shows the PO box
        /// text and not a street line.
        /// </summary>
        public static readonly Address Sample12POBoxOk = new Address(AddressType.Structured, string.Empty, "Tom", "Peeters", string.Empty, string.Empty, string.Empty, string.Empty, "10", "1000", "BRUXELLES Madou", string.Empty, string.Empty);
        public static readonly Address Sample13POBoxWarning = new Address(AddressType.Structured, string.Empty, "Tom", "Peeters", string.Empty, string.Empty, string.Empty, string.Empty, "10", "1000", "BRUXELLES DE BROUCKERE", string.Empty, string.Empty);
        /// <summary>
        /// The ten-argument contact constructor takes street, number and box as one text, which
        /// becomes the unstructured delivery point location.
        /// </summary>
        public static readonly Address Sample14OutlookUnstructured1 = new Address(string.Empty, "Jean", "Dupont", string.Empty, "Avenue Brugmann 587 bte 2", string.Empty, "1180", "Uccle", string.Empty, string.Empty);
        public static readonly Address Sample15OutlookUnstructured2 = new Address(string.Empty, "Nickolay", "Doe", "Company", "Avenue Brugmann 587 bte 2", string.Empty, "1180", "Uccle", string.Empty, string.Empty);
        /// <summary>
        /// Same PO box data as the structured PO box sample, built in the contact layout so that
        /// Line3 is taken from PoBox through the contact branch.
        /// </summary>
        public static readonly Address Sample16OutlookPOBox1 = new Address(
            string.Empty,
            "Tom",
            "Peeters",
            string.Empty,
            string.Empty,
            "10",
            "1000",
            "BRUXELLES Madou",
            string.Empty,
            string.Empty);
        public static readonly Address Sample17KASTEELSTRAAT = new Address(AddressType.Structured, string.Empty, string.Empty, "MARTENS LIES", string.Empty, "KASTEELSTRAAT", "79", string.Empty, string.Empty, "1500", "HALLE", string.Empty, "BE");
        public static readonly Address Sample18TestCountryCode = new Address(AddressType.Structured, string.Empty, "Jonn", "Doe", string.Empty, "Rue Neuve", "12", string.Empty, string.Empty, "1000", "Bruxelles", string.Empty, string.Empty);
        /// <summary>
        /// A country name is given here, so Line5 of this sample is not empty and Text never
        /// inserts the forced country line for it.
        /// </summary>
        public static readonly Address Sample19TestCountryCode = new Address(AddressType.Structured, "Mr.", "Hollande", "", string.Empty, "Champs Élysées", "125", string.Empty, string.Empty, "75000", "Paris", "FRANCE", string.Empty);
        public static readonly Address Sample20TestWithFrance = new Address(AddressType.Structured, string.Empty, "Paul", "Verbeke", "sydatia", "Centre Monnaie", string.Empty, string.Empty, string.Empty, "1000", "Bruxelles", "Belgique", "BE");

        /// <summary>
        /// Array for combobox selection.
        /// </summary>
        private static KeyValuePair<string, Address>[] _samples = null;

        /// <summary>
        /// Array for combobox selection.
        /// </summary>
        public static KeyValuePair<string, Address>[] Samples
        {
            // The array is built on first read and then reused. Its entries hold the static sample
            // instances themselves, so a change made to a sample picked from the selector also
            // shows in the matching static field.
            get
            {
                if (_samples == null)
                {
                    // The length must match the assignments below: indexes 0 to 19 are each filled
                    // once, and a slot left out would stay a default pair with a null key and a
                    // null address.
                    _samples = new KeyValuePair<string, Address>[20];
                    _samples[0] = new KeyValuePair<string, Address>("1. Perfect Match", Sample1PerfectMatch);
                    _samples[1] = new KeyValuePair<string, Address>("2. Anomaly In Field", Sample2AnomalyInField);
                    _samples[2] = new KeyValuePair<string, Address>("3. Missing Field", Sample3MissingField);
                    _samples[3] = new KeyValuePair<string, Address>("4. Multiple Matches", Sample4MultipleMatches);

                    _samples[4] = new KeyValuePair<string, Address>("5. AddressNotRecognizedFieldNotRecognized", Sample5AddressNotRecognizedFieldNotRecognized);
                    _samples[5] = new KeyValuePair<string, Address>("6. AddressNotRecognized MissingField", Sample6AddressNotRecognizedMissingField);
                    _samples[6] = new KeyValuePair<string, Address>("7. AddressNotRecognized ProvideSuggestions", Sample7AddressNotRecognizedProvideSuggestions);
                    _samples[7] = new KeyValuePair<string, Address>("8. AddressNotRecognized WithoutSuggestions", Sample8AddressNotRecognizedWithoutSuggestions);
                    _samples[8] = new KeyValuePair<string, Address>("9. Addresses Alternatives", Sample9AddressesAlternatives);
                    _samples[9] = new KeyValuePair<string, Address>("10. Streets Alternatives", Sample10StreetAlternatives);
                    _samples[10] = new KeyValuePair<string, Address>("11. Valid with Box", Sample11ValidWithBox);
                    _samples[11] = new KeyValuePair<string, Address>("12. PO Box OK", Sample12POBoxOk);
                    _samples[12] = new KeyValuePair<string, Address>("13. PO Box Warning", Sample13POBoxWarning);
                    
                    _samples[13] = new KeyValuePair<string, Address>("14. Outlook 1", Sample14OutlookUnstructured1);
                    _samples[14] = new KeyValuePair<string, Address>("15. Outlook 2", Sample15OutlookUnstructured2);
                    _samples[15] = new KeyValuePair<string, Address>("16. Outlook PostBox", Sample16OutlookPOBox1);

                    _samples[16] = new KeyValuePair<string, Address>("17. KASTEELSTRAAT", Sample17KASTEELSTRAAT);
                    // The display labels of the last three entries do not follow the numbered
                    // pattern, while their order in the array does.
                    _samples[17] = new KeyValuePair<string, Address>("Country. 1", Sample18TestCountryCode);
                    _samples[18] = new KeyValuePair<string, Address>("Country. France", Sample19TestCountryCode);
                    _samples[19] = new KeyValuePair<string, Address>("Test With France", Sample20TestWithFrance);
                }
                return _samples;
            }
        }

        /// <summary>
        /// Stays -1 unless the DataRow constructor sets it, so -1 marks an address that did not
        /// come from a table row.
        /// </summary>
        private int rowIndex = -1;
        public int RowIndex
        {
            get
            {
                return rowIndex;
            }
        }

        /// <summary>
        /// The source row from the DataRow constructor, exposed as object. It is null for every
        /// other constructor.
        /// </summary>
        private object dataRow;
        public object DataRow
        {
            get
            {
                return dataRow;
            }
        }

        /// <summary>
        /// While true, RaiseAddressFieldChanged returns at once. InitOutlookContact and
        /// ChangeAddressCase set it around bulk changes so that one load does not send a notice for
        /// each field.
        /// </summary>
        private bool skipRaiseEvent;
        private IRecipientListValidateView listView;

        /// <summary>
        /// The single view that receives direct callbacks. SetView replaces it, and the Raise
        /// helpers skip their calls while it is null.
        /// </summary>
        private IAddressView view;

        /// <summary>
        /// Backing flag for ValidateInProgress. TryValidate sets it, and the worker completion or
        /// CancelValidate clears it.
        /// </summary>
        private bool validateInProgress;

        /// <summary>
        /// The candidates from the last validation. The property setter also derives
        /// ValidatedAddress and the selection from this list.
        /// </summary>
        private List<Address> validatedAddresses;

        /// <summary>
        /// The starting value comes from application settings and is then overwritten by the
        /// constructors that call IsSaveOutlookContactChecked = false.
        /// </summary>
        private bool isSaveOutlookContactChecked = DalneBex.Settings.Defaults.isSaveOutlookContactChecked;
        private bool isSaveOutlookContactEnable;
        /// <summary>
        /// Both contact flags start visible. The DataRow constructor hides them, and the type
        /// constructor hides the save option for the unstructured layout.
        /// </summary>
        private bool isSaveOutlookContactVisible = true;
        private bool selectOutlookContactVisible = true;
        private bool showNotRecognizedError;
        private bool showCountryNotSupportedError;
        /// <summary>
        /// An int compared against AlternativesLinkType.None in its setter. Any other value also
        /// clears the not-recognized flag.
        /// </summary>
        private int showAlternativesLink;
        private bool showCongratsMessage;

        //Added to support MutliAddress Error Handling   
        private ResultCode addressStatus;
        /// <summary>
        /// Starts as an empty instance, but ClearFormattedAddress sets it to null, so every reader
        /// checks for null first.
        /// </summary>
        private FormattedAddress formattedAddress = new FormattedAddress();

        /// <summary>
        /// Every string field starts empty, so the Length and Trim calls elsewhere work on an
        /// address built without values. A null passed into a constructor is stored as is.
        /// </summary>
        private string _greeting = string.Empty;
        private string _firstName = string.Empty;
        private string _lastName = string.Empty;
        private string _companyName = string.Empty;
        private string _poBox = string.Empty;
        private bool _isPoBox;
        private string _streetName = string.Empty;
        private string _hn = string.Empty;
        private string _box = string.Empty;
        private string _boxPrefix = string.Empty;
        private string _postalcode = string.Empty;
        private string _municipality = string.Empty;
        private string _countryName = string.Empty;
        /// <summary>
        /// Filled only from the service score. A non-empty score on the first candidate is what
        /// HasStreetNameSuggestions treats as a street-name suggestion list.
        /// </summary>
        private string _score = string.Empty;
        private string _unstructuredIndividualIdentification = string.Empty;
        private string _unstructuredOrganisationIdentification = string.Empty;
        private string _unstructuredDeliveryPointLocation = string.Empty;
        private string _unstructuredPostalCodeMunicipality = string.Empty;
        /// <summary>
        /// Up to seven free text lines used by the Unstructured layout. InitUnstructuredLines fills
        /// them in order and drops any extra lines.
        /// </summary>
        private string _unstructuredLine1 = string.Empty;
        private string _unstructuredLine2 = string.Empty;
        private string _unstructuredLine3 = string.Empty;
        private string _unstructuredLine4 = string.Empty;
        private string _unstructuredLine5 = string.Empty;
        private string _unstructuredLine6 = string.Empty;
        private string _unstructuredLine7 = string.Empty;

        /// <summary>
        /// Creates an empty structured address with all strings empty and the default flag values.
        /// </summary>
        public Address()
        {
            _addressType = AddressType.Structured;
            InitBoxPrefix();
        }

        /// <summary>
        /// The switch only touches the save-contact visibility. The contact layout matches no case
        /// and keeps the default of visible.
        /// </summary>
        public Address(AddressType addressType)
        {
            _addressType = addressType;
            InitBoxPrefix();
            switch (addressType)
            {
                case AddressType.Structured:
                    isSaveOutlookContactVisible = true;
                    break;
                case AddressType.Unstructured:
                    isSaveOutlookContactVisible = false;
                    break;
            }
        }

        /// <summary>
        /// builds an address from a validated address returned by the web service
        /// </summary>
        /// <param name="checkedAddress">the address that was checked</param>
        /// <param name="validatedAddressType">the validated address</param>
        public Address(Address checkedAddress, ValidatedAddressType validatedAddressType)
        {
            // Service results are always held in the structured layout, whatever layout the
            // checked address had.
            _addressType = AddressType.Structured;
            InitBoxPrefix();
            // The person fields and the country come from the address that was checked, because
            // the service result is read here only for the location parts. With no checked address
            // they stay empty.
            if (checkedAddress != null)
            {
                _greeting = checkedAddress.Greeting;
                _firstName = checkedAddress.FirstName;
                _lastName = checkedAddress.LastName;
                _companyName = checkedAddress.CompanyName;
                _countryName = checkedAddress.CountryName;
            }

            // Both validatedAddressType and its PostalAddress are dereferenced without a check, so
            // both must be non-null.
            var postalAddress = validatedAddressType.PostalAddress;
            var deliveryPointLocation = postalAddress.StructuredDeliveryPointLocation;
            if (deliveryPointLocation != null)
            {
                // Each piece is copied only when present, so a part missing from the response
                // leaves the empty default and never a null.
                if (deliveryPointLocation.StreetName != null)
                {
                    _streetName = deliveryPointLocation.StreetName;
                }
                if (deliveryPointLocation.StreetNumber != null)
                {
                    _hn = deliveryPointLocation.StreetNumber;
                }
                if (deliveryPointLocation.BoxNumber != null)
                {
                    _box = deliveryPointLocation.BoxNumber;
                }
            }
            var otherDeliveryInformation = postalAddress.StructuredOtherDeliveryInformation;
            if (otherDeliveryInformation != null)
            {
                // The ?? keeps _poBox non-null, so the Length check is valid. For example, an
                // indicator of "10" sets _isPoBox to true.
                _poBox = otherDeliveryInformation.DeliveryServiceIndicator ?? string.Empty;
                if (_poBox.Length > 0)
                {
                    _isPoBox = true;
                }
            }
            var postalCodeMunicipality = postalAddress.StructuredPostalCodeMunicipality;
            if (postalCodeMunicipality != null)
            {
                if (postalCodeMunicipality.PostalCode != null)
                {
                    _postalcode = postalCodeMunicipality.PostalCode;
                }
                if (postalCodeMunicipality.MunicipalityName != null)
                {
                    _municipality = postalCodeMunicipality.MunicipalityName;
                }
            }
            // The service score is kept as text. HasStreetNameSuggestions later reads whether it
            // is empty.
            if (validatedAddressType.score != null)
            {
                _score = validatedAddressType.score;
            }
            if (validatedAddressType.Label != null)
            {
                // The label lines are kept as they are for LabelText, and are also copied into the
                // formatted address that Text and the text lines prefer.
                Label = validatedAddressType.Label;
                SetFormattedAddress(validatedAddressType.Label);
            }
            // Fallback step: when the response had no postal code or municipality, the checked
            // values are used. For example, a response with only a street gets postal code "1000"
            // back from the checked address.
            if (checkedAddress != null)
            {
                if (_postalcode.Length == 0)
                {
                    _postalcode = checkedAddress._postalcode;
                }
                if (_municipality.Length == 0)
                {
                    _municipality = checkedAddress._municipality;
                }
            }
        }

        /// <summary>
        /// builds an address from a validated address and the addressee returned by the web service
        /// </summary>
        /// <param name="checkedAddress">the address that was checked</param>
        /// <param name="validatedAddressType">the validated address</param>
        /// <param name="maileeAndAddresseeType">the addressee</param>
        public Address(Address checkedAddress, ValidatedAddressType validatedAddressType, MaileeAndAddresseeType maileeAndAddresseeType)
            : this(checkedAddress, validatedAddressType)
        {
            // Runs after the chained constructor, so any addressee data found here overrides the
            // greeting and names copied from the checked address.
            if (maileeAndAddresseeType != null && maileeAndAddresseeType.AddresseeIndividualIdentification != null && maileeAndAddresseeType.AddresseeIndividualIdentification.Item != null)
            {
                object identification = maileeAndAddresseeType.AddresseeIndividualIdentification.Item;
                try
                {
                    // The item is either a structured identification with separate name parts or a
                    // plain string. Only the branch that matches the runtime type runs.
                    StructuredAddresseeIndividualIdentificationComplexType structuredIdentification = identification as StructuredAddresseeIndividualIdentificationComplexType;
                    if (structuredIdentification != null)
                    {
                        _greeting = structuredIdentification.AddresseeFormOfAddress;
                        _firstName = structuredIdentification.AddresseeGivenName;
                        _lastName = structuredIdentification.AddresseeSurname;
                    }
                    if (identification is string)
                    {
                        // A plain string item goes to the unstructured individual identification,
                        // which the contact layout compares in Equals and tests in
                        // WholeAddressIsEmpty.
                        _unstructuredIndividualIdentification = Convert.ToString(identification);
                    }
                }
                catch
                {
                    // On any failure while reading the item, the unstructured identification is
                    // left empty and the names already copied stay in place.
                    _unstructuredIndividualIdentification = string.Empty;
                }
            }
        }

        /// <summary>
        /// InitOutlookContact sets the contact layout and loads the contact fields.
        /// </summary>
        public Address(OutlookContactWrapper outlookContact)
        {
            InitBoxPrefix();
            InitOutlookContact(outlookContact);
        }

        /// <summary>
        /// Reads one table row through the map of field kinds to columns. It also records, on the
        /// controller, which column index holds which field kind.
        /// </summary>
        internal Address(AddressType defaultAddressType, DataRow dataRow, Dictionary<SydatiaMappedDataFields, DataColumn> sydatiaMatchColumns, RecipientListValidateController controller)
        {
            this.dataRow = dataRow;
            // The position of the row in its table, kept so the address can be matched back to its
            // row.
            rowIndex = dataRow.Table.Rows.IndexOf(dataRow);
            if (sydatiaMatchColumns == null)
            {
                throw new ArgumentNullException("matchColumns");
            }
            // The layout is fixed to Structured while the fields are read and replaced below by
            // the requested default or by the contact layout.
            _addressType = AddressType.Structured;
            InitBoxPrefix();
            if (sydatiaMatchColumns != null)
            {
                // Each field kind reads its mapped column. A kind with no mapping gives an empty
                // string.
                _greeting = GetFieldValueForSydatiaAddress(dataRow, SydatiaMappedDataFields.bNamePrefix, sydatiaMatchColumns, controller);
                _firstName = GetFieldValueForSydatiaAddress(dataRow, SydatiaMappedDataFields.bFirstName, sydatiaMatchColumns, controller);
                _lastName = GetFieldValueForSydatiaAddress(dataRow, SydatiaMappedDataFields.bLastName, sydatiaMatchColumns, controller);
                _companyName = GetFieldValueForSydatiaAddress(dataRow, SydatiaMappedDataFields.bCompanyName, sydatiaMatchColumns, controller);
                _streetName = GetFieldValueForSydatiaAddress(dataRow, SydatiaMappedDataFields.bStreetName, sydatiaMatchColumns, controller);
                _hn = GetFieldValueForSydatiaAddress(dataRow, SydatiaMappedDataFields.bHouseNumber, sydatiaMatchColumns, controller);
                _box = GetFieldValueForSydatiaAddress(dataRow, SydatiaMappedDataFields.bBox, sydatiaMatchColumns, controller);
                _unstructuredDeliveryPointLocation = GetFieldValueForSydatiaAddress(dataRow, SydatiaMappedDataFields.bUnstructuredDeliveryPointLocation, sydatiaMatchColumns, controller);
                _postalcode = GetFieldValueForSydatiaAddress(dataRow, SydatiaMappedDataFields.bPostalCode, sydatiaMatchColumns, controller);
                _municipality = GetFieldValueForSydatiaAddress(dataRow, SydatiaMappedDataFields.bMunicipality, sydatiaMatchColumns, controller);
                _countryName = GetFieldValueForSydatiaAddress(dataRow, SydatiaMappedDataFields.bCountryName, sydatiaMatchColumns, controller);
                _poBox = GetFieldValueForSydatiaAddress(dataRow, SydatiaMappedDataFields.bPoBox, sydatiaMatchColumns, controller);
            }
            // A non-empty unstructured delivery point location moves the row to the contact
            // layout. For example, a row whose mapped street text is filled in that column is
            // treated as a contact style address, whatever defaultAddressType says.
            _addressType = defaultAddressType;
            if (_unstructuredDeliveryPointLocation.Length > 0)
            {
                _addressType = AddressType.UnstructuredOutlookContact;
            }
            // Rows from a table offer neither picking nor saving a contact.
            selectOutlookContactVisible = false;
            isSaveOutlookContactVisible = false;
        }

        /// <summary>
        /// in Valid Address dialog window get selected column
        /// </summary>
        /// <param name="sydatiaMappedDataFieldKind"></param>
        /// <returns></returns>
        public string GetWizardSelectedValue(SydatiaMappedDataFields sydatiaMappedDataFieldKind)
        {
            // Reads from SelectedAddress, so a selection must exist. With WhatAddressSelected set
            // to None, or set to Validated with no validated address, SelectedAddress is null and
            // the property read throws.
            switch (sydatiaMappedDataFieldKind)
            {
                case SydatiaMappedDataFields.bNamePrefix:
                    return SelectedAddress.Greeting;
                case SydatiaMappedDataFields.bFirstName:
                    return SelectedAddress.FirstName;
                case SydatiaMappedDataFields.bLastName:
                    return SelectedAddress.LastName;
                case SydatiaMappedDataFields.bCompanyName:
                    return SelectedAddress.CompanyName;
                case SydatiaMappedDataFields.bStreetName:
                    return SelectedAddress.StreetName;
                case SydatiaMappedDataFields.bHouseNumber:
                    return SelectedAddress.Hn;
                case SydatiaMappedDataFields.bBox:
                    return SelectedAddress.Box;
                case SydatiaMappedDataFields.bUnstructuredDeliveryPointLocation:
                    return SelectedAddress.UnstructuredDeliveryPointLocation;
                case SydatiaMappedDataFields.bPostalCode:
                    return SelectedAddress.PostalCode;
                case SydatiaMappedDataFields.bMunicipality:
                    return SelectedAddress.Municipality;
                case SydatiaMappedDataFields.bCountryName:
                    return SelectedAddress.CountryName;
                case SydatiaMappedDataFields.bPoBox:
                    return SelectedAddress.PoBox;
                default:
                    // Field kinds without a case return this marker text, not an empty string.
                    return "Unknown value";
            }
        }

        /// <summary>
        /// get selected html
        /// </summary>
        /// <param name="sydatiaMappedDataFieldKind"></param>
        /// <returns></returns>
        public string GetWizardSelectedValuex32(SydatiaMappedDataFields sydatiaMappedDataFieldKind)
        {
            // Same mapping as GetWizardSelectedValue, but it reads this address and not the
            // selected one.
            switch (sydatiaMappedDataFieldKind)
            {
                case SydatiaMappedDataFields.bNamePrefix:
                    return Greeting;
                case SydatiaMappedDataFields.bFirstName:
                    return FirstName;
                case SydatiaMappedDataFields.bLastName:
                    return LastName;
                case SydatiaMappedDataFields.bCompanyName:
                    return CompanyName;
                case SydatiaMappedDataFields.bStreetName:
                    return StreetName;
                case SydatiaMappedDataFields.bHouseNumber:
                    return Hn;
                case SydatiaMappedDataFields.bBox:
                    return Box;
                case SydatiaMappedDataFields.bUnstructuredDeliveryPointLocation:
                    return UnstructuredDeliveryPointLocation;
                case SydatiaMappedDataFields.bPostalCode:
                    return PostalCode;
                case SydatiaMappedDataFields.bMunicipality:
                    return Municipality;
                case SydatiaMappedDataFields.bCountryName:
                    return CountryName;
                case SydatiaMappedDataFields.bPoBox:
                    return PoBox;
                default:
                    return "Unknown value";
            }
        }

        /// <summary>
        /// returns a field value based on what is in a column
        /// </summary>
        /// <param name="dataRow">the datarow</param>
        /// <param name="sydatiaMappedDataFieldKind">the type of field</param>
        /// <param name="sydatiaMatchColumns">the column</param>
        /// <returns>the value</returns>
        private string GetFieldValueForSydatiaAddress(DataRow dataRow, SydatiaMappedDataFields sydatiaMappedDataFieldKind, Dictionary<SydatiaMappedDataFields, DataColumn> sydatiaMatchColumns, RecipientListValidateController controller)
        {
            // The map may have no entry or a null column for a kind. Both give an empty value.
            DataColumn column = null;
            if (sydatiaMatchColumns.ContainsKey(sydatiaMappedDataFieldKind))
            {
                column = sydatiaMatchColumns[sydatiaMappedDataFieldKind];
            }
            if (column != null)
            {
                // While the controller has not finished its column index list, each column seen
                // here is added once, keyed by its position in the table.
                if (!controller.WasInitColumnIndexes)
                {
                    // Matches on the column position only, so a second field kind mapped to the
                    // same column is not recorded.
                    ColumnIndex columnIndexs = controller.columnIndexes.Find(x => x.Index == column.Table.Columns.IndexOf(column));
                    if (columnIndexs == null)
                    {
                        controller.columnIndexes.Add(new ColumnIndex(column.Table.Columns.IndexOf(column), sydatiaMappedDataFieldKind));
                    }
                }
                // Convert.ToString turns a DBNull cell into an empty string, so a missing cell
                // reads as empty text.
                return Convert.ToString(dataRow[column]);
            }
            return string.Empty;
        }

        /// <summary>
        /// returns a field value based on what is in a column
        /// </summary>
        /// <param name="dataRow">the datarow</param>
        /// <param name="mappedDataField">the type of field</param>
        /// <param name="matchColumns">the column</param>
        /// <returns>the value</returns>
        private string GetFieldValue(DataRow dataRow, WdMappedDataFields mappedDataField, Dictionary<WdMappedDataFields, DataColumn> matchColumns)
        {
            // Same column lookup as above for the other field map, without recording column
            // indexes.
            DataColumn column = null;
            if (matchColumns.ContainsKey(mappedDataField))
            {
                column = matchColumns[mappedDataField];
            }
            if (column != null)
            {
                return Convert.ToString(dataRow[column]);
            }
            return string.Empty;
        }

        private void InitOutlookContact(OutlookContactWrapper outlookContact)
        {
            // This goes through the property, so one AddressType notice is sent before notices are
            // suppressed below.
            AddressType = AddressType.UnstructuredOutlookContact;
            _outlookContact = outlookContact;

            // The structured fields are cleared first, so values from an earlier contact do not
            // remain when the new one leaves a field unset.
            _greeting = string.Empty;
            _firstName = string.Empty;
            _lastName = string.Empty;
            _companyName = string.Empty;

            _streetName = string.Empty;
            _hn = string.Empty;
            _box = string.Empty;

            _postalcode = string.Empty;
            _municipality = string.Empty;

            // Suppresses notices while the wrapper copies its fields in. The finally block turns
            // notices back on even if the copy throws.
            skipRaiseEvent = true;
            try
            {
                OutlookTransfer.WrapperToAddress(outlookContact, this);
            }
            finally
            {
                skipRaiseEvent = false;
            }

            // A contact has no service label, so LabelText falls back to Text.
            Label = new string[] { };
        }

        /// <summary>
        /// Structured or typed constructor. poBox must not be null, because its Length is read to
        /// set the PO box mode.
        /// </summary>
        public Address(AddressType type, string greeting, string firstName, string lastName, string companyName,
            string streetName, string hn, string box, string poBox, string postalcode, string municipality, string countryName, string countryCode)
        {
            // Goes through the properties, so the save-contact option starts unchecked, enabled
            // and visible.
            IsSaveOutlookContactChecked = false;
            IsSaveOutlookContactEnable = true;
            IsSaveOutlookContactVisible = true;
            _addressType = type;
            InitBoxPrefix();
            _greeting = greeting;
            _firstName = firstName;
            _lastName = lastName;
            _companyName = companyName;
            _streetName = streetName;
            _hn = hn;
            _box = box;
            _postalcode = postalcode;
            _municipality = municipality;
            _countryName = countryName;
            _poBox = poBox;
            // For example, poBox "10" turns on PO box mode, and Line3 then shows the PO box text
            // in place of street, number and box.
            if (poBox.Length > 0)
            {
                _isPoBox = true;
            }
        }

        /// <summary>
        /// Contact-layout constructor. Street, house number and box arrive as a single text, and
        /// poBox must not be null.
        /// </summary>
        public Address(string greeting, string firstName, string lastName, string companyName, string unstructuredDeliveryPointLocation, string poBox, string postalcode, string municipality, string countryName, string countryCode)
        {
            _addressType = AddressType.UnstructuredOutlookContact;
            IsSaveOutlookContactChecked = false;
            IsSaveOutlookContactEnable = true;
            IsSaveOutlookContactVisible = true;
            InitBoxPrefix();
            _greeting = greeting;
            _firstName = firstName;
            _lastName = lastName;
            _companyName = companyName;
            _unstructuredDeliveryPointLocation = unstructuredDeliveryPointLocation;
            _postalcode = postalcode;
            _municipality = municipality;
            _countryName = countryName;
            _poBox = poBox;
            if (poBox.Length > 0)
            {
                _isPoBox = true;
            }
        }

        /// <summary>
        /// Builds a contact-style address from the recipient and organisation texts. The postal
        /// code and municipality arrive as one combined text, and poBox must not be null.
        /// </summary>
        public Address(AddressType type, string unstructuredRecipientName, string unstructuredOrganisationIdentification, string unstructuredPostalCodeMunicipality, string streetName, string hn, string box, string poBox, string countryName, string countryCode)
        {
            // Unlike the other constructors, this one fills the recipient, organisation and
            // postal-code-and-municipality texts and not separate names or postal code fields.
            _addressType = type;
            IsSaveOutlookContactChecked = false;
            IsSaveOutlookContactEnable = true;
            IsSaveOutlookContactVisible = true;
            InitBoxPrefix();
            _unstructuredIndividualIdentification = unstructuredRecipientName;
            _unstructuredOrganisationIdentification = unstructuredOrganisationIdentification;
            _unstructuredPostalCodeMunicipality = unstructuredPostalCodeMunicipality;
            _streetName = streetName;
            _hn = hn;
            _box = box;
            _countryName = countryName;
            _poBox = poBox;
            if (poBox.Length > 0)
            {
                _isPoBox = true;
            }
        }

        [XmlIgnore]
        public IRecipientListValidateView ListView
        {
            get { return listView; }
        }

        [XmlIgnore]
        public IAddressView View
        {
            get { return view; }
        }

        /// <summary>
        /// The setter notifies the view on every assignment, even when the value does not change.
        /// </summary>
        [XmlIgnore]
        public bool ValidateInProgress
        {
            get { return validateInProgress; }
            set
            {
                validateInProgress = value;
                RaiseValidateInProgressChange(this);
            }
        }


        /// <summary>
        /// Attaching a view pushes this address to it at once. Passing null only detaches the view.
        /// </summary>
        public void SetView(IAddressView view)
        {
            this.view = view;
            if (view != null)
            {
                view.DoSetAddress(this);
            }
        }

        /// <summary>
        /// Resets every layout's fields and the validation state, and leaves the address structured
        /// and empty.
        /// </summary>
        public void Clear()
        {
            // The fields are written directly so that no notice goes out per field. The notices
            // come only from the property assignments at the end.
            _outlookContact = null;

            _greeting = string.Empty;
            _firstName = string.Empty;
            _lastName = string.Empty;
            _companyName = string.Empty;

            _streetName = string.Empty;
            _hn = string.Empty;
            _box = string.Empty;

            _postalcode = string.Empty;
            _municipality = string.Empty;
            _countryName = string.Empty;

            _poBox = string.Empty;
            _isPoBox = false;

            _unstructuredDeliveryPointLocation = string.Empty;
            _unstructuredPostalCodeMunicipality = string.Empty;
            _unstructuredIndividualIdentification = string.Empty;
            _unstructuredOrganisationIdentification = string.Empty;

            _unstructuredLine1 = string.Empty;
            _unstructuredLine2 = string.Empty;
            _unstructuredLine3 = string.Empty;
            _unstructuredLine4 = string.Empty;
            _unstructuredLine5 = string.Empty;
            _unstructuredLine6 = string.Empty;
            _unstructuredLine7 = string.Empty;

            // The validation state is dropped: no label, status Unknown, no candidates and no
            // formatted address.
            Label = new string[] { };
            addressStatus = ResultCode.Unknown;
            // Setting the list to null also sets ValidatedAddress to null and sends the
            // ValidateAddresses notice.
            ValidatedAddresses = null;
            ClearFormattedAddress();
            IsPoBox = false;
            this.AddressType = AddressType.Structured;
            // The final Clear notice tells listeners to reload the whole address and not a single
            // field.
            RaiseAddressFieldChanged(AddressField.Clear);
        }

        private event AddressFieldChangedEventHandler onAddressFieldChanged;
        public event AddressFieldChangedEventHandler OnAddressFieldChanged
        {
            // A new subscriber is called at once with AddressField.Init, so it can load the
            // current state without waiting for a change. This call is not suppressed by
            // skipRaiseEvent.
            add
            {
                onAddressFieldChanged += value;
                if (value != null)
                {
                    value(this, AddressField.Init);
                }
            }
            remove
            {
                onAddressFieldChanged -= value;
            }
        }

        /// <summary>
        /// Field-change notices go to the attached view and to the OnAddressFieldChanged
        /// subscribers. While skipRaiseEvent is set, for example during bulk loading from a
        /// contact, none are sent.
        /// </summary>
        private void RaiseAddressFieldChanged(AddressField addressField)
        {
            // The view callback runs before the event subscribers for every notice.
            if (skipRaiseEvent)
            {
                return;
            }
            if (view != null)
            {
                view.DoAddressFieldChanged(this, addressField);
            }
            if (onAddressFieldChanged != null)
            {
                onAddressFieldChanged(this, addressField);
            }
        }

        /// <summary>
        /// Only the view hears about validated, progress and selection changes. Event subscribers
        /// get these through AddressField notices from the setters.
        /// </summary>
        private void RaiseValidatedAddressChanged(Address newAddress)
        {
            if (view != null)
            {
                view.DoValidatedAddressChange(newAddress);
            }
        }

        private void RaiseValidateInProgressChange(Address address)
        {
            if (view != null)
            {
                view.DoValidateInProgressChange(address);
            }
        }

        private void RaiseSelectedAddressChanged()
        {
            if (view != null)
            {
                view.DoSelectedAddressChanged();
            }
        }

        public void RaiseAddressValidated(Address address)
        {
            if (view != null)
            {
                view.DoAddressValidated(address);
            }
        }

        private void RaiseShowWarnings(List<ResultError> errors)
        {
            if (view != null)
            {
                // errors warning shows only when address is incorrect or multiple matches
                bool showError = (AddressStatus != ResultCode.Success) && (AddressStatus != ResultCode.MultipleMatches) && (AddressStatus != ResultCode.SuggestionsProvided) && (ValidatedAddress == null);
                // The list is always passed to the view. showError is true only when the status is
                // not a success, match or suggestion result and no validated address is set. For
                // example, AddressNotRecognized with no candidate shows the errors, while
                // MultipleMatches does not.
                view.DoShowWarnings(errors, showError);
            }
        }

        [XmlIgnore]
        public List<Address> ValidatedAddresses
        {
            get
            {
                return validatedAddresses;
            }
            // AddressStatus is read here, so the status of the current check must be set before
            // this list is assigned.
            set
            {
                validatedAddresses = value;
                // Only a single candidate, with no street score and a status other than
                // not-recognized, becomes the validated address on its own. Two or more candidates
                // wait for a choice.
                if (validatedAddresses != null && validatedAddresses.Count == 1 && !HasStreetNameSuggestions && AddressStatus != ResultCode.AddressNotRecognized)
                {
                    // The first validated address switches the selection to Validated. A later
                    // single-candidate result keeps whatever the user picked.
                    bool firstValidatedAddress = ValidatedAddress == null;
                    ValidatedAddress = validatedAddresses[0];
                    if (firstValidatedAddress)
                    {
                        WhatAddressSelected = WhatAddressSelected.Validated;
                    }
                }
                // Clearing the list also clears the validated address, so SelectedAddress cannot
                // return a stale result.
                if (validatedAddresses == null)
                {
                    ValidatedAddress = null;
                }
                RaiseAddressFieldChanged(AddressField.ValidateAddresses);
            }
        }

        public bool HasStreetNameSuggestions
        {
            // True when the first candidate carries a non-empty score. Score is filled only from
            // the service score, which marks these candidates as street-name alternatives.
            get
            {
                if (ValidatedAddresses == null)
                {
                    return false;
                }
                if (ValidatedAddresses.Count < 1)
                {
                    return false;
                }
                if (string.IsNullOrEmpty(ValidatedAddresses[0].Score))
                {
                    return false;
                }
                return true;
            }
        }

        public bool HasAddressSugestions
        {
            get
            {
                // For example, MultipleMatches with unscored candidates counts as address
                // suggestions, while the same status with scored candidates is treated as street
                // suggestions.
                return ((AddressStatus == ResultCode.SuggestionsProvided) || (AddressStatus == ResultCode.MultipleMatches)) && !HasStreetNameSuggestions;
            }
        }

        public bool NeedToSaveOutlookContact
        {
            get
            {
                // All three flags must hold, a validated address must exist, and the selected
                // address must equal it under Equals, so picking the entered address turns saving
                // off.
                return isSaveOutlookContactEnable && isSaveOutlookContactVisible && isSaveOutlookContactChecked && ValidatedAddress != null && SelectedAddress.Equals(ValidatedAddress);
            }
        }

        [XmlIgnore]
        public bool IsSaveOutlookContactChecked
        {
            get
            {
                return isSaveOutlookContactChecked;
            }
            set
            {
                isSaveOutlookContactChecked = value;
            }
        }

        [XmlIgnore]
        public bool IsSaveOutlookContactEnable
        {
            get
            {
                // Enabled only while the validated address is selected, whatever was stored.
                return isSaveOutlookContactEnable & (WhatAddressSelected == WhatAddressSelected.Validated);
            }
            set
            {
                isSaveOutlookContactEnable = value;
            }
        }

        public bool IsSaveOutlookContactVisible
        {
            get
            {
                return isSaveOutlookContactVisible;
            }
            set
            {
                isSaveOutlookContactVisible = value;
            }
        }

        public bool CanUpdateOutlookContact
        {
            get
            {
                // Only a contact that is not an Exchange user can be updated. Any other case is
                // offered as a new contact.
                return OutlookContact != null && !OutlookContact.isExchangeUser;
            }
        }

        public string SaveOutlookContactText
        {
            get
            {
                // The text switches between update and add wording, using the same rule as
                // CanUpdateOutlookContact.
                if (CanUpdateOutlookContact)
                {
                    return AddinModel.Instance.GetLocalizedText("Wizard.UpdateAddressText");
                }
                else
                {
                    return AddinModel.Instance.GetLocalizedText("Wizard.AddAddressText");
                }
            }
        }

        public bool SelectOutlookContactVisible
        {
            get
            {
                return selectOutlookContactVisible;
            }
            set
            {
                selectOutlookContactVisible = value;
            }
        }

        private void InitBoxPrefix()
        {

        }

        /// <summary>
        /// Free text constructor. Each line of the text becomes one of the seven unstructured
        /// lines, and there is no label and no contact picking.
        /// </summary>
        public Address(string unstructuredAddressText)
        {
            InitBoxPrefix();
            IsSaveOutlookContactChecked = false;
            IsSaveOutlookContactEnable = true;
            IsSaveOutlookContactVisible = true;
            _addressType = AddressType.Unstructured;
            InitUnstructuredLines(unstructuredAddressText);
            Label = new string[] { };
            SelectOutlookContactVisible = false;
        }

        /// <summary>
        /// Splits on Environment.NewLine and drops empty entries, so blank lines close up, lines
        /// past the seventh are dropped, and lines of spaces are kept untrimmed.
        /// </summary>
        private void InitUnstructuredLines(string unstructuredAddressText)
        {
            _unstructuredLine1 = string.Empty;
            _unstructuredLine2 = string.Empty;
            _unstructuredLine3 = string.Empty;
            _unstructuredLine4 = string.Empty;
            _unstructuredLine5 = string.Empty;
            _unstructuredLine6 = string.Empty;
            _unstructuredLine7 = string.Empty;

            List<string> lines = new List<string>(unstructuredAddressText.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            for (int i = 0; i < lines.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        _unstructuredLine1 = lines[0];
                        break;
                    case 1:
                        _unstructuredLine2 = lines[1];
                        break;
                    case 2:
                        _unstructuredLine3 = lines[2];
                        break;
                    case 3:
                        _unstructuredLine4 = lines[3];
                        break;
                    case 4:
                        _unstructuredLine5 = lines[4];
                        break;
                    case 5:
                        _unstructuredLine6 = lines[5];
                        break;
                    case 6:
                        _unstructuredLine7 = lines[6];
                        break;
                }
            }
        }

        public bool AddressFieldsIsEmpty
        {
            get
            {
                // Only the location fields are checked: names, company and greeting do not count,
                // so a name with no address still counts as empty.
                switch (AddressType)
                {
                    case AddressType.Structured:
                        if (!string.IsNullOrEmpty(Municipality))
                        {
                            return false;
                        }
                        if (!string.IsNullOrEmpty(PostalCode))
                        {
                            return false;
                        }
                        if (!string.IsNullOrEmpty(CountryName))
                        {
                            return false;
                        }
                        // In PO box mode the street and house number are not checked, and only Box
                        // is.
                        if (!IsPoBox)
                        {
                            if (!string.IsNullOrEmpty(StreetName))
                            {
                                return false;
                            }
                            if (!string.IsNullOrEmpty(Hn))
                            {
                                return false;
                            }
                            if (!string.IsNullOrEmpty(Box))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(Box))
                            {
                                return false;
                            }
                        }
                        return true;
                    case AddressType.UnstructuredOutlookContact:
                        // Contact layout: the delivery point text, then the
                        // postal-code-and-municipality text, or Box in PO box mode.
                        if (!string.IsNullOrEmpty(UnstructuredDeliveryPointLocation))
                        {
                            return false;
                        }
                        if (!IsPoBox)
                        {
                            if (!string.IsNullOrEmpty(UnstructuredPostalCodeMunicipality))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(Box))
                            {
                                return false;
                            }
                        }
                        return true;
                    case AddressType.Unstructured:
                        // The free text layout is empty when its joined lines are all blank.
                        if (!string.IsNullOrEmpty(Unstructured))
                        {
                            return false;
                        }
                        return true;
                }
                // A layout value outside the three cases counts as empty.
                return true;
            }
        }

        [XmlIgnore()]
        [Browsable(false)]
        public bool ShowNotRecognizedError
        {
            get
            {
                return showNotRecognizedError;
            }
            set
            {
                // Notices go out only on a real change, so setting the same value twice sends
                // nothing.
                if (showNotRecognizedError != value)
                {
                    showNotRecognizedError = value;
                    RaiseAddressFieldChanged(AddressField.ShowNotRecognizedError);
                }
            }
        }

        [XmlIgnore()]
        [Browsable(false)]
        public bool ShowCountryNotSupportedError
        {
            get
            {
                return showCountryNotSupportedError;
            }
            set
            {
                if (showCountryNotSupportedError != value)
                {
                    showCountryNotSupportedError = value;
                    RaiseAddressFieldChanged(AddressField.ShowCountryNotSupportedError);
                }
            }
        }

        [Browsable(false)]
        [XmlIgnore()]
        public int ShowAlternativesLink
        {
            get
            {
                return showAlternativesLink;
            }
            set
            {
                if (showAlternativesLink != value)
                {
                    showAlternativesLink = value;
                    // Showing any alternatives link hides the not-recognized error. The field is
                    // written directly, so only the ShowAlternativesLink notice goes out.
                    if (showAlternativesLink != AlternativesLinkType.None)
                    {
                        showNotRecognizedError = false;
                    }
                    RaiseAddressFieldChanged(AddressField.ShowAlternativesLink);
                }
            }
        }

        public bool ShowCongratsMessage
        {
            get
            {
                return showCongratsMessage;
            }
            set
            {
                if (showCongratsMessage != value)
                {
                    showCongratsMessage = value;
                    RaiseAddressFieldChanged(AddressField.ShowCongratsMessage);
                }
            }
        }

        public bool WholeAddressIsEmpty
        {
            get
            {
                // Like AddressFieldsIsEmpty, but greeting, names and company also count, so an
                // address holding only a name is not empty.
                switch (AddressType)
                {
                    case AddressType.Structured:
                        if (!string.IsNullOrEmpty(Greeting))
                        {
                            return false;
                        }
                        if (!string.IsNullOrEmpty(FirstName))
                        {
                            return false;
                        }
                        if (!string.IsNullOrEmpty(LastName))
                        {
                            return false;
                        }
                        if (!string.IsNullOrEmpty(CompanyName))
                        {
                            return false;
                        }
                        if (!string.IsNullOrEmpty(Municipality))
                        {
                            return false;
                        }
                        if (!string.IsNullOrEmpty(PostalCode))
                        {
                            return false;
                        }
                        if (!string.IsNullOrEmpty(CountryName))
                        {
                            return false;
                        }
                        if (!IsPoBox)
                        {
                            if (!string.IsNullOrEmpty(StreetName))
                            {
                                return false;
                            }
                            if (!string.IsNullOrEmpty(Hn))
                            {
                                return false;
                            }
                            if (!string.IsNullOrEmpty(Box))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(Box))
                            {
                                return false;
                            }
                        }
                        return true;
                    // The contact layout checks the recipient and organisation identification
                    // texts and not the structured name fields.
                    case AddressType.UnstructuredOutlookContact:
                        if (!string.IsNullOrEmpty(UnstructuredIndividualIdentification))
                        {
                            return false;
                        }
                        if (!string.IsNullOrEmpty(UnstructuredOrganisationIdentification))
                        {
                            return false;
                        }
                        if (!string.IsNullOrEmpty(UnstructuredDeliveryPointLocation))
                        {
                            return false;
                        }
                        if (!IsPoBox)
                        {
                            if (!string.IsNullOrEmpty(UnstructuredPostalCodeMunicipality))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(Box))
                            {
                                return false;
                            }
                        }
                        return true;
                    case AddressType.Unstructured:
                        if (!string.IsNullOrEmpty(Unstructured))
                        {
                            return false;
                        }
                        return true;
                }
                return true;
            }
        }

        public ResultCode AddressStatus
        {
            get { return addressStatus; }
            // Every assignment sends a notice. ValidatedAddresses and RaiseShowWarnings read this
            // status, so it must be current before they run.
            set
            {
                addressStatus = value;
                RaiseAddressFieldChanged(AddressField.AddressStatus);
            }
        }

        [XmlIgnore]
        public bool ErrorForRecipientList
        {
            get
            {
                // Every status other than Success counts as an error, including MultipleMatches
                // and SuggestionsProvided.
                bool error = !(AddressStatus == ResultCode.Success);
                return error;
            }
        }

        public override bool Equals(System.Object obj)
        {
            // Null is not equal to any address. An object that is not an Address fails on the cast
            // below.
            if (obj == null)
            {
                return false;
            }
            // The layout of this instance decides which fields are compared. Comparisons ignore
            // case and use ordinal rules, and names, greeting and country are not part of them.
            switch (AddressType)
            {
                case AddressType.Structured:
                    Address compareAddress = (Address)obj;
                    // For example, "Kerkstraat" "2" "1000" and "KERKSTRAAT" "2" "1000" with the
                    // same municipality are equal, even if the names differ.
                    if (string.Compare(_streetName, compareAddress._streetName, StringComparison.OrdinalIgnoreCase) == 0 &&
                        string.Compare(_hn, compareAddress._hn, StringComparison.OrdinalIgnoreCase) == 0 &&
                        string.Compare(_box, compareAddress._box, StringComparison.OrdinalIgnoreCase) == 0 &&
                        string.Compare(_postalcode, compareAddress._postalcode, StringComparison.OrdinalIgnoreCase) == 0 &&
                        string.Compare(_municipality, compareAddress._municipality, StringComparison.OrdinalIgnoreCase) == 0
                        )
                    {
                        return true;
                    }
                    return false;
                case AddressType.UnstructuredOutlookContact:
                    compareAddress = (Address)obj;
                    // Contact layout: the delivery point, organisation,
                    // postal-code-and-municipality and individual identification texts must all
                    // match.
                    if (string.Compare(_unstructuredDeliveryPointLocation, compareAddress._unstructuredDeliveryPointLocation, StringComparison.OrdinalIgnoreCase) == 0 &&
                        string.Compare(_unstructuredOrganisationIdentification, compareAddress._unstructuredOrganisationIdentification, StringComparison.OrdinalIgnoreCase) == 0 &&
                        string.Compare(_unstructuredPostalCodeMunicipality, compareAddress._unstructuredPostalCodeMunicipality, StringComparison.OrdinalIgnoreCase) == 0 &&
                        string.Compare(_unstructuredIndividualIdentification, compareAddress._unstructuredIndividualIdentification, StringComparison.OrdinalIgnoreCase) == 0
                        )
                    {
                        return true;
                    }
                    return false;
                case AddressType.Unstructured:
                    Address address = (Address)obj;
                    // Free text layout: the first six unstructured lines are compared in order.
                    if (string.Compare(_unstructuredLine1, address._unstructuredLine1, StringComparison.OrdinalIgnoreCase) == 0 &&
                        string.Compare(_unstructuredLine2, address._unstructuredLine2, StringComparison.OrdinalIgnoreCase) == 0 &&
                        string.Compare(_unstructuredLine3, address._unstructuredLine3, StringComparison.OrdinalIgnoreCase) == 0 &&
                        string.Compare(_unstructuredLine4, address._unstructuredLine4, StringComparison.OrdinalIgnoreCase) == 0 &&
                        string.Compare(_unstructuredLine5, address._unstructuredLine5, StringComparison.OrdinalIgnoreCase) == 0 &&
                        string.Compare(_unstructuredLine6, address._unstructuredLine6, StringComparison.OrdinalIgnoreCase) == 0
                        )
                    {
                        return true;
                    }
                    return false;
            }
            return false;
        }

        public override int GetHashCode()
        {
                return base.GetHashCode();
        }

        

        public string CountryCode
        {
            get
            {
                // Derived on each read from CountryName through the add-in's country table.
                // Nothing is stored.
                return AddinModel.Instance.CountryCodes.GetCountryCode(CountryName);
            }
        }

        public string CountryName
        {
            get { return _countryName; }
            set
            {
                // Null and empty are both stored as an empty string, so CountryName never returns
                // null.
                _countryName = string.IsNullOrEmpty(value) ? string.Empty : value;
                RaiseAddressFieldChanged(AddressField.CountryName);
            }
        }

        public AddressType AddressType
        {
            get { return _addressType; }
            set
            {
                _addressType = value;
                RaiseAddressFieldChanged(AddressField.AddressType);
            }
        }

        [XmlIgnore]
        internal FormatAndValidateResult RequestResult
        {
            get { return _requestResult; }
            set { _requestResult = value; }
        }

        public string UnstructuredIndividualIdentification
        {
            get { return _unstructuredIndividualIdentification; }
            set
            {
                _unstructuredIndividualIdentification = value;
                RaiseAddressFieldChanged(AddressField.UnstructuredRecipientName);
            }
        }

        public string UnstructuredOrganisationIdentification
        {
            get { return _unstructuredOrganisationIdentification; }
            set
            {
                _unstructuredOrganisationIdentification = value;
                RaiseAddressFieldChanged(AddressField.UnstructuredOrganisationIdentification);
            }
        }

        public string UnstructuredDeliveryPointLocation
        {
            get { return _unstructuredDeliveryPointLocation; }
            set
            {
                _unstructuredDeliveryPointLocation = value;
                RaiseAddressFieldChanged(AddressField.UnstructuredDeliveryPointLocation);
            }
        }

        public string UnstructuredPostalCodeMunicipality
        {
            get { return _unstructuredPostalCodeMunicipality; }
            set
            {
                _unstructuredPostalCodeMunicipality = value;
                RaiseAddressFieldChanged(AddressField.UnstructuredPostalCodeMunicipality);
            }
        }

        [XmlIgnore]
        public string UnstructuredLine1
        {
            get { return _unstructuredLine1; }
            set
            {
                // Each unstructured line is trimmed on assignment, so assigning null throws.
                _unstructuredLine1 = value.Trim();
                RaiseAddressFieldChanged(AddressField.UnstructuredLine1);
            }
        }

        [XmlIgnore]
        public string UnstructuredLine2
        {
            get { return _unstructuredLine2; }
            set
            {
                _unstructuredLine2 = value.Trim();
                RaiseAddressFieldChanged(AddressField.UnstructuredLine2);
            }
        }

        [XmlIgnore]
        public string UnstructuredLine3
        {
            get { return _unstructuredLine3; }
            set
            {
                _unstructuredLine3 = value.Trim();
                RaiseAddressFieldChanged(AddressField.UnstructuredLine3);
            }
        }

        [XmlIgnore]
        public string UnstructuredLine4
        {
            get { return _unstructuredLine4; }
            set
            {
                _unstructuredLine4 = value.Trim();
                RaiseAddressFieldChanged(AddressField.UnstructuredLine4);
            }
        }

        [XmlIgnore]
        public string UnstructuredLine5
        {
            get { return _unstructuredLine5; }
            set
            {
                _unstructuredLine5 = value.Trim();
                RaiseAddressFieldChanged(AddressField.UnstructuredLine5);
            }
        }

        [XmlIgnore]
        public string UnstructuredLine6
        {
            get { return _unstructuredLine6; }
            set
            {
                _unstructuredLine6 = value.Trim();
                RaiseAddressFieldChanged(AddressField.UnstructuredLine6);
            }
        }

        [XmlIgnore]
        public string UnstructuredLine7
        {
            get { return _unstructuredLine7; }
            set
            {
                _unstructuredLine7 = value.Trim();
                RaiseAddressFieldChanged(AddressField.UnstructuredLine7);
            }
        }

        /// <summary>
        /// Joins the non-blank lines with line breaks. Lines of spaces only are left out of the
        /// text.
        /// </summary>
        [XmlIgnore]
        public string Unstructured
        {
            get
            {
                string result = string.Empty;
                // Blank lines are left out, and a line break goes between kept lines only. For
                // example, lines "A", "", "B" give "A" + NewLine + "B".
                if (UnstructuredLine1.Trim().Length > 0)
                {
                    result += UnstructuredLine1;
                }
                if (UnstructuredLine2.Trim().Length > 0)
                {
                    result += (result.Length > 0 ? Environment.NewLine : string.Empty) + UnstructuredLine2;
                }
                if (UnstructuredLine3.Trim().Length > 0)
                {
                    result += (result.Length > 0 ? Environment.NewLine : string.Empty) + UnstructuredLine3;
                }
                if (UnstructuredLine4.Trim().Length > 0)
                {
                    result += (result.Length > 0 ? Environment.NewLine : string.Empty) + UnstructuredLine4;
                }
                if (UnstructuredLine5.Trim().Length > 0)
                {
                    result += (result.Length > 0 ? Environment.NewLine : string.Empty) + UnstructuredLine5;
                }
                if (UnstructuredLine6.Trim().Length > 0)
                {
                    result += (result.Length > 0 ? Environment.NewLine : string.Empty) + UnstructuredLine6;
                }
                if (UnstructuredLine7.Trim().Length > 0)
                {
                    result += (result.Length > 0 ? Environment.NewLine : string.Empty) + UnstructuredLine7;
                }
                return result;
            }
            set
            {
                // Assigning text re-splits it into the seven lines and sends one Unstructured
                // notice, not seven line notices.
                InitUnstructuredLines(value);
                RaiseAddressFieldChanged(AddressField.Unstructured);
            }
        }

        public string Greeting
        {
            get { return _greeting; }
            set
            {
                // Unlike the name and street setters, the greeting is stored without trimming.
                _greeting = value;
                RaiseAddressFieldChanged(AddressField.Greeting);
            }
        }

        public string FirstName
        {
            get { return _firstName; }
            set
            {
                // Trimmed on assignment, so assigning null throws.
                _firstName = value.Trim();
                RaiseAddressFieldChanged(AddressField.FirstName);
            }
        }

        public string LastName
        {
            get { return _lastName; }
            set
            {
                _lastName = value.Trim();
                RaiseAddressFieldChanged(AddressField.LastName);
            }
        }

        public string CompanyName
        {
            get { return _companyName; }
            set
            {
                _companyName = value.Trim();
                RaiseAddressFieldChanged(AddressField.CompanyName);
            }
        }

        public void ResetPoBoxMode()
        {
            // Turns PO box mode off through the property and sends an IsPoBox notice. The PO box
            // text itself is kept.
            IsPoBox = false;

        }

        public bool IsPoBox
        {
            get
            {
                return _isPoBox;
            }
            set
            {
                _isPoBox = value;
                RaiseAddressFieldChanged(AddressField.IsPoBox);
            }
        }

        public string PoBox
        {
            get { return _poBox; }
            set
            {
                _poBox = value.Trim();
                RaiseAddressFieldChanged(AddressField.PoBox);
            }
        }

        public string PoBoxWithPOSTBUSPrefix
        {
            get
            {
                // For example, PoBox "10" gives the localized PO box word, a space, and "10". An
                // empty PoBox gives an empty string with no prefix.
                return (PoBox.Length > 0 ? AddinModel.Instance.GetLocalizedText("Address.POSTBUS") + " " : string.Empty) + PoBox;
            }
        }

        public string StreetName
        {
            get { return _streetName; }
            set
            {
                _streetName = value.Trim();
                RaiseAddressFieldChanged(AddressField.StreetName);
            }
        }

        public string Hn
        {
            get { return _hn; }
            set
            {
                _hn = value.Trim();
                RaiseAddressFieldChanged(AddressField.Hn);
            }
        }

        public string Box
        {
            get { return _box; }
            set
            {
                _box = value.Trim();
                RaiseAddressFieldChanged(AddressField.Box);
            }
        }

        public string BoxPrefix
        {
            get
            {
                // Recomputed from the postal code on every read while the add-in is loaded, so a
                // value assigned through the setter is replaced on the next read.
                updateBoxPrefix();
                return _boxPrefix;
            }
            set
            {
                _boxPrefix = value.Trim();
                RaiseAddressFieldChanged(AddressField.BoxPrefix);
            }
        }

        private void updateBoxPrefix()
        {
            // Before the add-in model is loaded, the stored prefix is left untouched.
            if (!AddinModel.Loaded)
            {
                return;
            }
            int iPostalCode;
            // A postal code that is empty or not a number throws in Convert.ToInt32 and becomes 0,
            // so it takes the first range.
            try
            {
                iPostalCode = Convert.ToInt32(_postalcode);
            }
            catch
            {
                iPostalCode = 0;
            }
            // The range picks the language: 0..1499 uses the default localized text, 1500..3999
            // and 8000..9999 use "nl", and anything else uses "fr". For example, "1650" gives "nl"
            // and "5000" gives "fr".
            if (0 <= iPostalCode && iPostalCode <= 1499)
            {
                _boxPrefix = AddinModel.Instance.GetLocalizedText("Address.boxPrefix");
            }
            else if ((1500 <= iPostalCode && iPostalCode <= 3999) || (8000 <= iPostalCode && iPostalCode <= 9999))
            {
                _boxPrefix = AddinModel.Instance.GetLocalizedText("Address.boxPrefix", "nl");
            }
            else
            {
                _boxPrefix = AddinModel.Instance.GetLocalizedText("Address.boxPrefix", "fr");
            }
        }

        public string PostalCode
        {
            get { return _postalcode; }
            set
            {
                _postalcode = value.Trim();
                // The box prefix is refreshed as soon as the postal code changes, before listeners
                // receive the notice.
                updateBoxPrefix();
                RaiseAddressFieldChanged(AddressField.PostalCode);
            }
        }

        public string Municipality
        {
            get { return _municipality; }
            set
            {
                _municipality = value.Trim();
                RaiseAddressFieldChanged(AddressField.Municipality);
            }
        }

        [XmlIgnore]
        public string Score
        {
            get { return _score; }
            set
            {
                _score = value.Trim();
                RaiseAddressFieldChanged(AddressField.Score);
            }
        }

        public void SetFormattedAddress(String[] lines)
        {
            // An existing instance is refilled, so anything holding a reference to it sees the new
            // lines.
            if (FormattedAddress != null)
            {
                FormattedAddress.SetAddress(lines);
            }
            else
            {
                FormattedAddress = new FormattedAddress(lines);
            }
        }

        public void ClearFormattedAddress()
        {
            // After this, FormattedAddress is null. Text and the other renderers then build the
            // output from Line1..Line7.
            FormattedAddress = null;
        }

        public FormattedAddress FormattedAddress
        {
            get
            {
                return formattedAddress;
            }
            set { formattedAddress = value; }
        }

        public bool FormattedAddressEmpty
        {
            get
            {
                // Null and zero lines both count as empty.
                return formattedAddress == null || formattedAddress.Lines.Count == 0;
            }
        }

        /// <summary>
        /// The case mode applied by ChangeTextCase when lines are rendered. None leaves the text as
        /// entered.
        /// </summary>
        ValidatedAddressCaseMode _addressCaseMode = ValidatedAddressCaseMode.None;
        public ValidatedAddressCaseMode AddressCaseMode
        {
            get { return _addressCaseMode; }
            set { _addressCaseMode = value; }
        }

        AddressType _addressType = AddressType.Structured;

        OutlookContactWrapper _outlookContact = null;
        public OutlookContactWrapper OutlookContact
        {
            get
            {
                return _outlookContact;
            }
            set
            {
                // Assigning a contact first clears the whole address, which sends a Clear notice
                // and drops any earlier validation.
                Clear();
                _outlookContact = value;
                InitOutlookContact(_outlookContact);
                _addressType = AddressType.UnstructuredOutlookContact;
                // The message flags are written directly so that the single OutlookContact notice
                // below is the last one sent.
                showCongratsMessage = false;
                showNotRecognizedError = false;
                showCountryNotSupportedError = false;
                RaiseAddressFieldChanged(AddressField.OutlookContact);
            }
        }

        public void CancelValidate()
        {
            // Only acts while a check is running. It aborts the worker, clears the progress flag
            // and reports the address as validated so the view leaves its busy state.
            if (ValidateInProgress)
            {
                if (backgroundWorker != null)
                {
                    (backgroundWorker as AbortableBackgroundWorker).Abort();
                    backgroundWorker = null;
                }
                ValidateInProgress = false;
                RaiseAddressValidated(this);
            }
        }

        /// <summary>
        /// Held as object and cast to AbortableBackgroundWorker where it is used. It is null when
        /// no check is running.
        /// </summary>
        internal object backgroundWorker;

        public void TryValidate()
        {
            // Earlier messages and candidates are cleared before the new check starts, so
            // ValidatedAddress is null while the check runs.
            ShowNotRecognizedError = false;
            ShowCongratsMessage = false;
            ValidatedAddresses = null;
            // The progress flag is set before the worker starts, so the view is busy before any
            // result can arrive.
            ValidateInProgress = true;

            // The check runs on a background worker. The completed handler then shows the result.
            backgroundWorker = new AbortableBackgroundWorker();
            (backgroundWorker as AbortableBackgroundWorker).DoWork += validateAsync;
            (backgroundWorker as AbortableBackgroundWorker).RunWorkerCompleted += validateAsyncCompleted;
            (backgroundWorker as AbortableBackgroundWorker).RunWorkerAsync();
        }

        //Added to support MutliAddress Error Handling
        private List<ResultError> errors = new List<ResultError>();

        /// <summary>
        /// List of Errors
        /// </summary>
        /// <returns></returns>
        public List<ResultError> Errors
        {
            // The errors from the last check. A successful result clears this list in place and
            // does not replace it.
            get { return errors; }
            set { errors = value; }
        }

        /// <summary>
        /// The Result From Validation
        /// </summary>
        private FormatAndValidateResult _requestResult;

        /// <summary>
        /// Does the Async Validation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void validateAsync(object sender, DoWorkEventArgs e)
        {            
            //Address gets address from formatandvalidate         
            WebService.WSGateway11.Check100Addresses(new List<Address>() { this }, null, null);
        }

        /// <summary>
        /// On Async Validation Complete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void validateAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The flag is cleared before the result is shown, so the view is no longer busy when
            // the warnings and suggestions appear.
            ValidateInProgress = false;
            ShowValidateResult(true);
        }

        public void ShowValidateResult(bool showPopup)
        {
            // No result object means the check produced nothing to show, and any stored errors are
            // shown as warnings.
            if (RequestResult == null)
            {
                if (Errors != null && Errors.Count > 0)
                {
                    RaiseShowWarnings(Errors);                     
                }
                return;
            }


            try
            {
                //Modified to support MutliAddress Error Handling
                //Address gets address from formatandvalidate
                if (RequestResult.validateResult.HasError)
                {
                    // The warnings are raised before ValidatedAddresses is assigned below, so the
                    // showError test sees ValidatedAddress as TryValidate left it, which is null.
                    Errors = RequestResult.validateResult.Errors;
                    RaiseShowWarnings(RequestResult.validateResult.Errors);

                    // The error banners are set only while a view is attached, so an address
                    // checked in a list without a view keeps them off.
                    if (AddressStatus == ResultCode.AddressNotRecognized)
                    {
                        if (View != null)
                        {
                            ShowNotRecognizedError = true;
                        }
                    }
                    else if (AddressStatus == ResultCode.DeliveringCountryNotSupported)
                    {
                        if (View != null)
                        {
                            ShowCountryNotSupportedError = true;
                        }
                    }
                }
                else
                {
                    // A result without errors clears the stored errors, resets the validate button
                    // and shows the success message.
                    Errors.Clear();
                    if (View != null)
                    {
                        View.ButtonValidateStyle = ButtonStyles.Default;
                    }
                    ShowCongratsMessage = true;
                }
                // Candidates are assigned only when the service returned some. This also triggers
                // the automatic pick of a single candidate.
                if (RequestResult.validateResult.ValidatedAddresses.Count > 0)
                {
                    ValidatedAddresses = RequestResult.validateResult.ValidatedAddresses;
                    if (AddressType == AddressType.Structured ||
						AddressType == AddressType.UnstructuredOutlookContact)
                    {
                        // Street suggestions pop up only for the structured and contact layouts,
                        // and only when the candidates are scored.
                        if (HasStreetNameSuggestions)
                        {
                            if (View != null)
                            {
                                View.ShowStreetSuggestions(showPopup);
                            }
                        }
                    }
                    if (View != null)
                    {
                        View.ButtonValidateStyle = ButtonStyles.Default;
                    }
                }
            }
            finally
            {
                // Runs even if reading the result throws, so the view always learns that the check
                // is over and gets a chance to offer suggestions.
                RaiseAddressValidated(this);
                if (View != null)
                {
                    View.TryShowSuggestions(showPopup);
                }
            }
        }

        #region Added - Mai 29, 2012 - Support Mutli Address Error Handling and fix smart check check service to support mutliple matches and suggestions

        /// <summary>
        /// Gets The ResultError based on the result
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        internal ResultCode getAddressStatus(RequestResult result)
        {
            // Turns the error list into one status. Suggestions win over multiple matches, which
            // win over not recognized, which wins over unsupported country. Otherwise the code of
            // the last error is used.
            if (result.HasError)
            {
                
                bool foundAddressNotRecognized = false;
                bool foundInvalidCountryCode = false;

                bool foundSuggestions = false;
                bool foundmultipleMatches = false;
                ResultCode resultCode = ResultCode.Unknown;

                // Every error is looked at, so the fixed priority below decides the result and not
                // the position of an error in the list.
                foreach (ResultError err in result.Errors)
                {
                    if (err.Code == ResultCode.AddressNotRecognized)
                    {
                        foundAddressNotRecognized = true;
                    }
                    else if (err.Code == ResultCode.DeliveringCountryNotSupported)
                    {
                        foundInvalidCountryCode = true;
                    }
                    else if (err.Code == ResultCode.SuggestionsProvided)
                    {
                        foundSuggestions = true;
                    }
                    else if (err.Code == ResultCode.MultipleMatches)
                    {
                        foundmultipleMatches = true;
                    }

                    // Remembers the last error code as the fallback. An error list that is empty
                    // gives Unknown.
                    resultCode = err.Code;
                }

                // For example, the errors AddressNotRecognized and MultipleMatches give
                // MultipleMatches.
                if (foundSuggestions)
                {
                    return ResultCode.SuggestionsProvided;
                }

                if (foundmultipleMatches)
                {
                    return ResultCode.MultipleMatches;
                }

                if (foundAddressNotRecognized)
                {
                    return ResultCode.AddressNotRecognized;
                }

                if (foundInvalidCountryCode)
                {
                    return ResultCode.DeliveringCountryNotSupported;
                }

                return resultCode;       
            }
            
            // A result without errors is a success.
            return ResultCode.Success;
        }
       
        #endregion
        
        public Address Clone()
        {
            // The copy keeps only the address fields of the current layout. The view, the
            // validation state, the label and the formatted address are not copied.
            switch (AddressType)
            {
                case AddressType.Structured:
                    return new Address(AddressType.Structured, Greeting, FirstName, LastName, CompanyName, StreetName, Hn, Box, PoBox, PostalCode, Municipality, CountryName, CountryCode);
                case AddressType.Unstructured:
                    // The free text copy is rebuilt from Text, which prefers the formatted address
                    // and applies the current case mode to the lines.
                    return new Address(Text());
                case AddressType.UnstructuredOutlookContact:
                    // The object initializer runs after the constructor, so the three
                    // identification texts go through their setters and send notices on the copy.
                    return new Address(Greeting, FirstName, LastName, CompanyName, UnstructuredDeliveryPointLocation, PoBox, PostalCode, Municipality, CountryName, CountryCode)
                    {
                        UnstructuredIndividualIdentification = UnstructuredIndividualIdentification,
                        UnstructuredOrganisationIdentification = UnstructuredOrganisationIdentification,
                        UnstructuredPostalCodeMunicipality = UnstructuredPostalCodeMunicipality
                    };
            }
            // A layout value outside the three known ones cannot be copied.
            throw new Exception();//unknown address type
        }

        public string title = string.Empty;
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        #region Text lines
        /// <summary>
        /// Seven fixed slots filled by UpdateTextLines. Each TextLine getter refreshes all of them
        /// before returning its own.
        /// </summary>
        private StringValue textLine1 = new StringValue();
        private StringValue textLine2 = new StringValue();
        private StringValue textLine3 = new StringValue();
        private StringValue textLine4 = new StringValue();
        private StringValue textLine5 = new StringValue();
        private StringValue textLine6 = new StringValue();
        private StringValue textLine7 = new StringValue();

        private void UpdateTextLines()
        {
            try
            {
                // All slots are emptied first, so lines from an earlier state do not remain when
                // the new text is shorter.
                StringValue[] values = new[] { textLine1, textLine2, textLine3, textLine4, textLine5, textLine6, textLine7 };
                foreach (var value in values)
                    value.Value = string.Empty;
                // The formatted address wins when its text is not empty. Otherwise the rendered
                // Line1..Line7 are used.
                if (this.FormattedAddress != null && this.FormattedAddress.Text().Length > 0)
                {
                    int index = 0;
                    for (int i = 0; i < this.FormattedAddress.Lines.Count && index < values.Length; i++)
                    {
                        // There are only seven slots, so non-empty formatted lines past the
                        // seventh are left out.
                        if (string.IsNullOrEmpty(this.FormattedAddress.Lines[i])) continue;
                        values[index].Value = this.FormattedAddress.Lines[i];
                        index++;
                    }
                }
                else
                {
                    // Empty rendered lines are skipped, so the slots fill from the top. For
                    // example, an empty company line lets the street line go into the second slot.
                    string[] lines = new[] { Line1, Line2, Line3, Line4, Line5, Line6, Line7 };
                    int index = 0;
                    for (int i = 0; i < lines.Length; i++)
                    {
                        if (string.IsNullOrEmpty(lines[i])) continue;
                        values[index].Value = lines[i];
                        index++;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is tagged with its message and rethrown unchanged for the caller.
                ex.Data.Add("UpdateTextLines", ex.Message);
                throw;
            }
        }

        public string Text()
        {
            UpdateTextLines();
            if (this.FormattedAddress != null && this.FormattedAddress.Text().Length > 0)
            {
                // The formatted text is used as is, plus the forced country name on a new line
                // when ForceAddBelgiumCountry is set. That name goes through the current case
                // mode.
                return this.FormattedAddress.Text() + (this.ForceAddBelgiumCountry ? Environment.NewLine + Address.ChangeTextCase(ForceBelgiumCountry, this._addressCaseMode) : string.Empty);
            }
            else
            {
                string result = string.Empty;
                if (!string.IsNullOrEmpty(Line1))
                {
                    result += Line1;
                }
                if (!string.IsNullOrEmpty(Line2))
                {
                    result += (string.IsNullOrEmpty(result) ? string.Empty : Environment.NewLine) + Line2;
                }
                if (!string.IsNullOrEmpty(Line3))
                {
                    result += (string.IsNullOrEmpty(result) ? string.Empty : Environment.NewLine) + Line3;
                }
                if (!string.IsNullOrEmpty(Line4))
                {
                    result += (string.IsNullOrEmpty(result) ? string.Empty : Environment.NewLine) + Line4;
                }
                if (!string.IsNullOrEmpty(Line5))
                {
                    result += (string.IsNullOrEmpty(result) ? string.Empty : Environment.NewLine) + Line5;
                }
                else if (ForceAddBelgiumCountry)
                {
                    result += (string.IsNullOrEmpty(result) ? string.Empty : Environment.NewLine) + Address.ChangeTextCase(ForceBelgiumCountry, this._addressCaseMode);
                }
                if (!string.IsNullOrEmpty(Line6))
                {
                    result += (string.IsNullOrEmpty(result) ? string.Empty : Environment.NewLine) + Line6;
                }
                if (!string.IsNullOrEmpty(Line7))
                {
                    result += (string.IsNullOrEmpty(result) ? string.Empty : Environment.NewLine) + Line7;
                }
                return result;
            }
        }

        public string LabelText()
        {
            // The service label lines are used when present. Otherwise the rendered text is used.
            if (Label.Length > 0)
            {
                string result = string.Empty;
                for (int i = 0; i < Label.Length; i++)
                {
                    if (i == 0)
                    {
                        result = Label[i];
                    }
                    else
                    {
                        result += Environment.NewLine + Label[i];
                    }
                }
                return result;
            }
            else
            {
                return Text();
            }
        }

        public string[] Lines
        {
            get
            {
                // Counts the lines that are not blank after trimming, then fills that many slots
                // in order, starting at Line1.
                int size = 0;
                if (Line1.Trim().Length > 0)
                    size++;
                if (Line2.Trim().Length > 0)
                    size++;
                if (Line3.Trim().Length > 0)
                    size++;
                if (Line4.Trim().Length > 0)
                    size++;
                if (Line5.Trim().Length > 0)
                    size++;
                if (Line6.Trim().Length > 0)
                    size++;
                if (Line7.Trim().Length > 0)
                    size++;
                string[] result = new string[size];
                for (int i = 0; i < size; i++)
                {
                    switch (i)
                    {
                        case 0:
                            result[i] = Line1;
                            break;
                        case 1:
                            result[i] = Line2;
                            break;
                        case 2:
                            result[i] = Line3;
                            break;
                        case 3:
                            result[i] = Line4;
                            break;
                        case 4:
                            result[i] = Line5;
                            break;
                        case 5:
                            result[i] = Line6;
                            break;
                        case 6:
                            result[i] = Line7;
                            break;

                    }
                }
                return result;
            }
        }

        public StringValue TextLine1
        {
            get
            {
                // Each read refreshes all seven slots from the current fields, so the returned
                // object holds current text.
                UpdateTextLines();
                return textLine1;
            }
            set { textLine1 = value; }
        }

        public StringValue TextLine2
        {
            get
            {
                UpdateTextLines();
                return textLine2;
            }
            set { textLine2 = value; }
        }

        public StringValue TextLine3
        {
            get
            {
                UpdateTextLines();
                return textLine3;
            }
            set { textLine3 = value; }
        }

        public StringValue TextLine4
        {
            get
            {
                UpdateTextLines();
                return textLine4;
            }
            set { textLine4 = value; }
        }

        public StringValue TextLine5
        {
            get
            {
                UpdateTextLines();
                return textLine5;
            }
            set { textLine5 = value; }
        }

        public StringValue TextLine6
        {
            get
            {
                UpdateTextLines();
                return textLine6;
            }
            set { textLine6 = value; }
        }

        public StringValue TextLine7
        {
            get
            {
                UpdateTextLines();
                return textLine7;
            }
            set { textLine7 = value; }
        }

        #endregion


        #region Line1-Line6 for DataGrid

        /// <summary>
        /// override for showing unstructured address line1
        /// </summary>
        public string Line1
        {
            get
            {
                // The name line joins greeting, first name and last name with spaces, then trims.
                // For example, an empty greeting with "Jean" and "Dupont" gives "Jean Dupont". The
                // case mode is applied here only in the free text layout.
                switch (AddressType)
                {
                    case AddressType.Structured:
                        line1 = (Greeting + " " + FirstName + " " + LastName).Trim();
                        break;
                    case AddressType.UnstructuredOutlookContact:
                        line1 = (Greeting + " " + FirstName + " " + LastName).Trim();
                        break;
                    case AddressType.Unstructured:
                        line1 = UnstructuredLine1.Trim();
                        line1 = ChangeTextCase(line1, _addressCaseMode);
                        break;
                    default:
                        line1 = string.Empty;
                        break;
                }
                return line1;
            }
            set
            {
                // The getter recomputes the line each time, so a value assigned here is replaced
                // on the next read.
                line1 = value;                
            }
        }

        /// <summary>
        /// override for showing unstructured address line2
        /// </summary>
        public string Line2
        {
            get
            {
                switch (AddressType)
                {
                    case AddressType.Structured:
                        // The company line in both structured layouts, without case conversion.
                        line2 = CompanyName.Trim();
                        break;
                    case AddressType.UnstructuredOutlookContact:
                        line2 = CompanyName.Trim();
                        break;
                    case AddressType.Unstructured:
                        line2 = UnstructuredLine2.Trim();
                        line2 = ChangeTextCase(line2, _addressCaseMode);
                        break;
                    default:
                        line2 = string.Empty;
                        break;
                }
                return line2;
            }
            set
            {
                line2 = value;
            }
        }

        /// <summary>
        /// override for showing unstructured address line3
        /// </summary>
        public string Line3
        {
            get
            {
                switch (AddressType)
                {
                    case AddressType.Structured:

                        // PO box mode replaces the street line with the prefixed PO box number,
                        // whatever the street fields hold.
                        if (IsPoBox)
                        {
                            line3 = PoBoxWithPOSTBUSPrefix.Trim();
                        }
                        else if (Box.Length > 0)
                        {
                            // With a box, the localized box prefix goes between the house number
                            // and the box. For example, StreetName "Rue Neuve", Hn "12" and Box
                            // "3" give "Rue Neuve 12", the prefix, then "3".
                            line3 = (StreetName + " " + Hn + " " + BoxPrefix + " " + Box).Trim();
                        }
                        else
                        {
                            line3 = (StreetName + " " + Hn).Trim();
                        }
                        break;
                    case AddressType.UnstructuredOutlookContact:
                        if (IsPoBox)
                        {
                            line3 = PoBoxWithPOSTBUSPrefix.Trim();
                        }
                        else
                        {
                            line3 = UnstructuredDeliveryPointLocation.Trim();
                        }
                        break;
                    case AddressType.Unstructured:
                        line3 = UnstructuredLine3.Trim();
                        break;
                    default:
                        line3 = string.Empty;
                        break;
                }
                // From this line on, the case mode applies to every layout, not only to free text.
                return ChangeTextCase(line3, _addressCaseMode);
            }
            set
            {
                line3 = value;
            }
        }

        /// <summary>
        /// override for showing unstructured address line4
        /// </summary>
        public string Line4
        {
            get
            {
                switch (AddressType)
                {
                    case AddressType.Structured:
                        // Postal code and municipality with a space between, trimmed, so an empty
                        // postal code leaves only the municipality.
                        line4 = (PostalCode + " " + Municipality).Trim();
                        break;
                    case AddressType.UnstructuredOutlookContact:
                        line4 = (PostalCode + " " + Municipality).Trim();
                        break;
                    case AddressType.Unstructured:
                        line4 = UnstructuredLine4.Trim();
                        break;
                    default:
                        line4 = string.Empty;
                        break;
                }
                return ChangeTextCase(line4, _addressCaseMode);
            }
            set
            {
                line4 = value;
            }
        }

        /// <summary>
        /// override for showing unstructured address line5
        /// </summary>
        public string Line5
        {
            get
            {
                switch (AddressType)
                {
                    case AddressType.Structured:
                        // The country line is where Text may insert the forced country name when
                        // it is empty.
                        line5 = CountryName.Trim();
                        break;
                    case AddressType.UnstructuredOutlookContact:
                        line5 = CountryName.Trim();
                        break;
                    case AddressType.Unstructured:
                        line5 = UnstructuredLine5.Trim();
                        break;
                    default:
                        line5 = string.Empty;
                        break;
                }
                return ChangeTextCase(line5, _addressCaseMode);
            }
            set
            {
                line5 = value;
            }
        }

        /// <summary>
        /// override for showing unstructured address line6
        /// </summary>
        public string Line6
        {
            get
            {
                switch (AddressType)
                {
                    case AddressType.Structured:
                        // The structured layouts have nothing beyond five lines, so Line6 and
                        // Line7 carry text only in the free text layout.
                        line6 = string.Empty;
                        break;
                    case AddressType.UnstructuredOutlookContact:
                        line6 = string.Empty;
                        break;
                    case AddressType.Unstructured:
                        line6 = UnstructuredLine6.Trim();
                        break;
                    default:
                        line6 = string.Empty;
                        break;
                }
                return ChangeTextCase(line6, _addressCaseMode);
            }
            set
            {
                line6 = string.Empty;
            }
        }

        public string Line7
        {
            get
            {
                switch (AddressType)
                {
                    case AddressType.Structured:
                    case AddressType.UnstructuredOutlookContact:
                        line7 = string.Empty;
                        break;
                    case AddressType.Unstructured:
                        line7 = UnstructuredLine7.Trim();
                        break;
                    default:
                        line7 = string.Empty;
                        break;
                }
                return ChangeTextCase(line7, _addressCaseMode);
            }
            set
            {
                line7 = value;
            }
        }

        #endregion Line1-Line6

        /// <summary>
        /// Label lines from the service result. LabelText joins them. Not stored in the XML.
        /// </summary>
        [XmlIgnore]
        public string[] Label = new string[] { };

        /// <summary>
        /// Scratch values written by the Line getters and setters. Every read recomputes them.
        /// </summary>
        private string line1 = string.Empty;
        private string line2 = string.Empty;
        private string line3 = string.Empty;
        private string line4 = string.Empty;
        private string line5 = string.Empty;
        private string line6 = string.Empty;
        private string line7 = string.Empty;

        /// <summary>
        /// Splits both strings on single spaces and keeps the source words missing from the other
        /// string. Except also removes repeated words. For example, "rue de la loi 16" against "rue
        /// de la loi 18" gives ["16"].
        /// </summary>
        private string[] getStringWordDifferences(string sourceString, string fromString)
        {
            string[] sourceStringWords = sourceString.Split(' ');
            string[] fromStringWords = fromString.Split(' ');

            string[] commonWords = sourceStringWords.Intersect(fromStringWords).ToArray();
            string[] resultWords = sourceStringWords.Except(commonWords).ToArray();

            return resultWords;
        }

        /// <summary>
        /// Marks the words of this address that differ, line by line, from fromAddress. Each result
        /// is a Point with the character position in this address's text as X and the word length
        /// as Y. A null argument gives null, not an empty list.
        /// </summary>
        public List<Point> GetDifferences(Address fromAddress)
        {
            List<Point> result = new List<Point>();
            if (fromAddress == null)
                return null;
            string fromAddressText = this.Text().ToLower();
            string fromAddressTextOriginal = fromAddress.Text().ToLower();

            // The seven slots for this address start from the rendered lines and are then
            // overwritten from the formatted address or from Text, padded with empty strings up to
            // seven.
            string[] tmpFromAddressLines = new string[] { this.Line1, this.Line2, this.Line3, this.Line4, this.Line5, this.Line6, this.Line7 };
            // When a formatted address exists, its lines and its text are used, so positions match
            // what Text shows for it.
            if (this.FormattedAddressEmpty == false)
            {
                string[] formattedAddress = this.FormattedAddress.Lines.ToArray();
                for (int i = 0; i < tmpFromAddressLines.Length; i++)
                {
                    tmpFromAddressLines[i] = string.Empty;
                    if (i <= formattedAddress.Length - 1)
                    {
                        tmpFromAddressLines[i] = formattedAddress[i];
                    }
                }
                fromAddressText = this.FormattedAddress.Text().ToLower();
            }
            else
            {
                // Text uses Environment.NewLine, so splitting on '\n' and removing '\r' gives the
                // bare lines.
                string[] textSplit = this.Text().Split('\n');
                for (int i = 0; i < tmpFromAddressLines.Length; i++)
                {
                    tmpFromAddressLines[i] = string.Empty;
                    if (i <= textSplit.Length - 1)
                    {
                        tmpFromAddressLines[i] = textSplit[i].Replace("\r", "");
                    }
                }
            }


            string[] tmpToAddressLines = new string[] { fromAddress.Line1, fromAddress.Line2, fromAddress.Line3, fromAddress.Line4, fromAddress.Line5, fromAddress.Line6, fromAddress.Line7 };
            if (fromAddress.FormattedAddressEmpty == false)
            {
                string[] formattedAddressTo = fromAddress.FormattedAddress.Lines.ToArray();
                for (int i = 0; i < tmpToAddressLines.Length; i++)
                {
                    tmpToAddressLines[i] = string.Empty;
                    if (i <= formattedAddressTo.Length - 1)
                    {
                        tmpToAddressLines[i] = formattedAddressTo[i];
                    }
                }
            }
            else
            {
                string[] textSplitTo = fromAddress.Text().Split('\n');
                for (int i = 0; i < tmpToAddressLines.Length; i++)
                {
                    tmpToAddressLines[i] = string.Empty;
                    if (i <= textSplitTo.Length - 1)
                    {
                        tmpToAddressLines[i] = textSplitTo[i].Replace("\r", "");
                    }
                }
            }
            // Lines are compared by position only, so a line that moved up or down counts as
            // different throughout.
            for (int i = 0; i < tmpFromAddressLines.Count(); i++)
            {
                if (tmpToAddressLines.Length <= i)
                {
                    break;
                }
                string tmpFromLine = tmpFromAddressLines[i].ToLower();
                string tmpToLine = tmpToAddressLines[i].ToLower();
                string[] words = getStringWordDifferences(tmpFromLine, tmpToLine);
                if (words == null || words.Count() == 0)
                {
                    continue;
                }
                // The first occurrence of the line in the lowercased text gives its start. A line
                // that cannot be found is skipped.
                int tmpIndex = fromAddressText.IndexOf(tmpFromLine);
                if (tmpIndex < 0)
                {
                    continue;
                }
                // Counts the two-character line breaks before the line, and one character per
                // break is taken off. For example, in "a b" + CRLF + "c d", the line "c d" starts
                // at 5, one break comes before it, so its start is 4.
                int currentLine = fromAddressText.Substring(0, tmpIndex).Split(new string[] { "\r\n" }, StringSplitOptions.None).Length - 1;
                tmpIndex -= currentLine;
                int offset = 0;
                for (int j = 0; j < words.Count(); j++)
                {
                    string tmpword = words[j];
                    // Each search starts where the previous word was found. In the example above,
                    // the word "d" is at 2 in its line, giving Point(6, 1).
                    int wordIndex = tmpFromLine.IndexOf(tmpword, offset);
                    offset = wordIndex;
                    result.Add(new Point(tmpIndex + wordIndex, tmpword.Length));
                }
            }
            return result;
        }

#region ChangeTextCase
        public static string Capitalize(string text)
        {
            // Words are split on single spaces only, and empty entries from doubled spaces are
            // skipped. Hyphens do not start a word, so "MOLENBEEK-SAINT-JEAN" becomes
            // "Molenbeek-saint-jean".
            string[] words = text.Trim().Split(' ');
            string result = "";
            foreach (var word in words)
            {
                if (word.Count() == 0)
                {
                    continue;
                }
                string el = string.Empty;
                if (word.Count() == 1)
                {
                    char c = word.First();
                    el = c.ToString().ToUpper();
                }
                else
                {
                    // The first character is uppercased and the rest lowercased, so "DES" becomes
                    // "Des". A single-character word is only uppercased.
                    el = word.First().ToString().ToUpper() + word.Substring(1).ToLower();
                }
                result += (string.IsNullOrEmpty(result) ? "" : " ") + el;
            }
            return result;
        }

        public static string ChangeTextCase(string text, ValidatedAddressCaseMode mode)
        {
            // With None the text is returned unchanged, even if it is null.
            if (mode == ValidatedAddressCaseMode.None)
            {
                return text;
            }
            // Text with an apostrophe is converted piece by piece around it, so the part after the
            // apostrophe starts a new word. For example, "RUE D'OR" with Capitalze gives "Rue
            // D'Or". For any mode other than None, text must not be null.
            if (text.ToLowerInvariant().Contains('\''))
            {
                string[] tmp = text.Split('\'');
                for (int i = 0; i < tmp.Length; i++)
                {
                    tmp[i] = ChangeTextCase(tmp[i], mode);
                }
                string result = string.Empty;
                for (int i = 0; i < tmp.Length; i++)
                {
                    result += (i == 0 ? string.Empty : "'") + tmp[i];
                }
                return result;
            }
            // Empty pieces, such as the one after a trailing apostrophe, stay empty.
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            switch (mode)
            {
                case ValidatedAddressCaseMode.UpperCase:
                    return text.ToUpper();
                case ValidatedAddressCaseMode.LowerCase:
                    return text.ToLower();
                case ValidatedAddressCaseMode.Capitalze:
                    return Capitalize(text);
            }
            // A mode not handled above gives an empty string.
            return string.Empty;
        }

        public void ChangeAddressCase(Address enteredAddress, ValidatedAddressCaseMode mode)
        {
            ChangeAddressCase(enteredAddress, mode, false);
        }

        public void ChangeAddressCase(Address enteredAddress, ValidatedAddressCaseMode mode, bool dontRaiseEvents)
        {
            // With dontRaiseEvents, notices are switched off for the case change and turned back
            // on afterwards.
            if (dontRaiseEvents)
            {
                skipRaiseEvent = true;
            }

            // Stores the mode used by the Line getters and passes it on to the formatted address
            // together with the entered address.
            _addressCaseMode = mode;
            if (FormattedAddress != null)
            {
                this.FormattedAddress.ChangeAddressCase(enteredAddress, mode);
            }

            if (dontRaiseEvents)
            {
                skipRaiseEvent = false;
            }
        }
        #endregion ChangeTextCase

        string _forceBelgiumCountry = string.Empty;

        public string ForceBelgiumCountry
        {
            get
            {
                // The localized country name is loaded on first read. An empty assigned value
                // makes the next read load it again.
                if (_forceBelgiumCountry.Length == 0)
                {
                    _forceBelgiumCountry = AddinModel.Instance.GetLocalizedText("Consts.Belgium");                    
                }
                return _forceBelgiumCountry;
            }
            set
            {
                _forceBelgiumCountry = value;                    
            }
        }

        public bool IsEmpty()
        {
            // Empty means the rendered text, trimmed, has nothing, so an address with only a
            // greeting or a name is not empty.
            string t = Text().Trim();
            if ( string.IsNullOrEmpty(t))
            {
                return true;
            }
            return false;
        }

        public WhatAddressSelected WhatAddressSelected
        {
            get
            {
                return whatAddressSelected;
            }
            set
            {
                // The view is told only when the selection really changes.
                if (whatAddressSelected != value)
                {
                    whatAddressSelected = value;
                    RaiseSelectedAddressChanged();
                }
            }
        }

        [XmlIgnore]
        public Address SelectedAddress
        {
            get
            {
                // Entered returns this address. Validated returns the validated address, which may
                // be null. None returns null.
                switch (WhatAddressSelected)
                {
                    case WhatAddressSelected.Entered:
                        return this;
                    case WhatAddressSelected.Validated:
                            return ValidatedAddress;
                    case WhatAddressSelected.None:
                        return null;
                }
                return null;
            }
        }

        public Address ValidatedAddress
        {
            get { return validatedAddress; }
            set
            {
                // Only a first non-null value, given when nothing was set before, is recased to
                // Capitalze against this entered address. Replacing one validated address with
                // another keeps the case mode of the new one.
                bool firstAssignment = (validatedAddress == null);
                validatedAddress = value;
                if (firstAssignment && (validatedAddress != null))
                {
                    validatedAddress.ChangeAddressCase(this, ValidatedAddressCaseMode.Capitalze);
                }
                // The view hears about every assignment, including null.
                RaiseValidatedAddressChanged(validatedAddress);
            }
        }

        Address validatedAddress;

        /// <summary>
        /// New addresses start with the entered address selected.
        /// </summary>
        WhatAddressSelected whatAddressSelected = WhatAddressSelected.Entered;

        Address returnAddress;

        [XmlIgnore]
        public Address ReturnAddress
        {
            get { return returnAddress; }
            set { returnAddress = value; }
        }

        bool isReturnAddress = false;

        [XmlIgnore]
        public bool IsReturnAddress
        {
            get { return isReturnAddress; }
            set
            {
                isReturnAddress = value;
            }
        }

        bool forceAddBelgiumCountry;

        [XmlIgnore]
        public bool ForceAddBelgiumCountry
        {
            get
            {
                return forceAddBelgiumCountry;
            }
            set
            {
                forceAddBelgiumCountry = value;
            }
        }

        /// <summary>
        /// Serializes this address to XML and stores it in the active document as a custom XML part
        /// under a fixed id. RestoreFromActiveDocument reads back the same id.
        /// </summary>
        public void SaveToActiveDocument()
        {
            string xml = GetSerializedXMLString();
            Utils.AddCustomXMLPartToDocument("sydatiaSavedXMLAddressID", xml);
        }

        public static Address RestoreFromActiveDocument()
        {
            string xml = Utils.GetCustomXMLPartFromDocument("sydatiaSavedXMLAddressID");
            // A document with no stored part, or an empty one, gives null and not an empty
            // address.
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }
            return GetFromXMLString(xml);
        }

        public string GetSerializedXMLString()
        {
            // The serializer is built for the runtime type. Members marked XmlIgnore, such as the
            // candidates, the label and the unstructured lines, are not written.
            XmlSerializer xmlSerializer = new XmlSerializer(GetType());
            StringWriter stringWriter = null;
            try
            {
                stringWriter = new StringWriter();
                xmlSerializer.Serialize(stringWriter, this);
                // The XML is returned before the finally block closes the writer, so the text is
                // already complete.
                return stringWriter.ToString();
            }
            finally
            {
                if (stringWriter != null)
                {
                    stringWriter.Close();
                    stringWriter.Dispose();
                }
            }
        }

        public static Address GetFromXMLString(string str)
        {
            // Builds an address from XML written by GetSerializedXMLString. Ignored members keep
            // their defaults, and no view or validation state is restored.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Address));
            TextReader textReader = new StringReader(str);
            try
            {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // DTDs are refused and no resolver is set, so XML that contains a document type
                // declaration makes deserialization throw.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                using (XmlReader xmlReader = XmlReader.Create(textReader, readerSettings))
                {
                    Address result = (Address)xmlSerializer.Deserialize(xmlReader);
                    return result;
                }
            }
            finally
            {
                if (textReader != null)
                {
                    textReader.Close();
                    textReader.Dispose();
                }
            }
        }
    }
}

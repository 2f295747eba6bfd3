/*
 * Holds one postal address in one of three shapes: structured fields, seven unstructured lines, or
 * four unstructured identity and location fields. AddressType picks which group Equals compares.
 * The other groups keep their values when the type changes. Each TextLine getter rebuilds all
 * seven StringValue slots, from FormattedAddress when it has visible text and from Line1..7
 * otherwise, so reading one slot refreshes every slot. The Address round-trips through
 * XmlSerializer as a string. Reading the XML back runs the parameterless constructor, so its
 * defaults fill any member the XML lacks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.InteropServices;
using DalneBex.Settings;
using DalneBex.WebService;
using System.Windows.Forms;

namespace DalneBex.Model
{
    /// <summary>
    /// Wraps one string in a reference object, so a caller holding a TextLine object sees its Value
    /// change whenever a later getter reruns UpdateTextLines.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class StringValue
    {
        /// <summary>
        /// Null on a new instance until UpdateTextLines first clears it to an empty string.
        /// </summary>
        public string Value { get; set; }
    }

    /// <summary>
    /// Display form of an address as a list of lines, with a second list recording the lines as
    /// SetAddress first received them.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class FormattedAddress
    {
        /// <summary>
        /// Keeps the lines as first set, apart from Lines, which later code may change.
        /// </summary>
        private List<string> initialLines = new List<string>();

        /// <summary>
        /// The setter swaps the list reference, and SetAddress then clears and refills whichever
        /// list is held at that time.
        /// </summary>
        public List<string> InitialLines
        {
            get { return initialLines; }
            set { initialLines = value; }
        }
        private List<string> lines = new List<string>();

        /// <summary>
        /// Read by Text, HasValue and Address.UpdateTextLines. Setting this to null makes HasValue
        /// and Text throw NullReferenceException.
        /// </summary>
        public List<string> Lines
        {
            get { return lines; }
            set { lines = value; }
        }

        public bool HasValue
        {
            get
            {
                // An entry that holds only an empty line still counts, so HasValue can be true
                // when Text() is empty.
                return lines.Count > 0;
            }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor, which leaves both lists
        /// empty.
        /// </summary>
        public FormattedAddress()
        { }

        /// <summary>
        /// Both lists get their own copies of the array's entries. Null leaves them empty.
        /// </summary>
        public FormattedAddress(string[] lines)
        {
            SetAddress(lines);
        }

        /// <summary>
        /// Copies the array into both lists. Passing null clears both lists.
        /// </summary>
        public void SetAddress(string[] lines)
        {
            // Clearing before the null check is what lets a null argument empty the list instead
            // of leaving old lines behind.
            initialLines.Clear();
            if (lines != null)
            {
                for (int i = 0; i < lines.Length; i++)
                {
                    initialLines.Add(lines[i]);
                }
            }

            // Filled from the array rather than by pointing at initialLines. Later edits to Lines
            // therefore leave InitialLines untouched.
            this.lines.Clear();
            if (lines != null)
            {
                for (int i = 0; i < lines.Length; i++)
                {
                    this.lines.Add(lines[i]);
                }
            }
        }

        /// <summary>
        /// Joins the lines that are not blank after trimming with newlines, so the output never
        /// ends with one. For example, ["A","","B"] gives "A", a newline and "B".
        /// </summary>
        public string Text()
        {
            string ret = string.Empty;
            for (int i = 0; i < lines.Count; i++)
            {
                // A null entry throws NullReferenceException at Trim. The trim only decides
                // inclusion and the line is appended untrimmed, so [" A "] gives " A ", while ["
                // ","A"] gives "A".
                if (Lines[i].Trim().Length > 0)
                {
                    // The separator is added only once ret already holds text, which keeps a
                    // leading newline out of the result.
                    ret += (ret.Length > 0 ? Environment.NewLine : string.Empty) + Lines[i];
                }
            }
            return ret;
        }
    }

    /// <summary>
    /// Three groups of fields sit side by side in one object. AddressType only chooses which group
    /// Equals reads.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class Address
    {
        #region Attributes

        private const string unknown = @"unknown";
        public string title = string.Empty;
        private object dataRow;
        /// <summary>
        /// Starts at -1, the value RowIndex reports until the field is assigned. Neither this field
        /// nor dataRow has a public setter.
        /// </summary>
        private int rowIndex = -1;

        public int RowIndex
        {
            get { return rowIndex; }
        }

        public object DataRow
        {
            get { return dataRow; }
        }

        /// <summary>
        /// Maps a wizard field kind to its structured value. Any kind not listed returns the text
        /// "Unknown value", not an empty string.
        /// </summary>
        public string GetWizardSelectedValuex32(SydatiaMappedDataFields sydatiaMappedDataFieldKind)
        {
            // Structured properties whose setters do not trim, such as Greeting, can come back
            // null if null was assigned.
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
                // UnstructuredDeliveryPointLocation is the only unstructured field reachable here.
                // Line1..7 and the other unstructured fields have no kind in this switch.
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

        #endregion Attributes

        #region Ctor / Init

        /// <summary>
        /// XmlSerializer calls this when reading, so these defaults apply to every deserialized
        /// Address before the XML members are set.
        /// </summary>
        public Address()
        {
            _addressType = AddressType.Structured;
            InitBoxPrefix();
        }

        #endregion Ctor / Init

        #region Equals

        private void InitBoxPrefix()
        {
        }

        /// <summary>
        /// Returns false for null. Casts obj to Address without a check, so any other type throws
        /// InvalidCastException. Only the fields for the current AddressType are compared, ignoring
        /// case.
        /// </summary>
        public override bool Equals(object obj)
        {
            //in Structured case, we don't take in account:
            //_recipientName, _greeting, _firstName, _lastName, _companyName
            if (obj == null)
                return false;

            // The switch reads this instance's AddressType only and never checks obj's type. A
            // Structured address can therefore equal an address of another type whose structured
            // fields match.
            switch (AddressType)
            {
                case AddressType.Structured:
                    Address a = (Address)obj;
                    // string.Compare treats two nulls as equal and ignores case, so "Main St"
                    // matches "MAIN ST". PoBox, IsPoBox, CountryName and BoxPrefix play no part.
                    if (string.Compare(_streetName, a._streetName, StringComparison.OrdinalIgnoreCase) == 0
                        && string.Compare(_hn, a._hn, StringComparison.OrdinalIgnoreCase) == 0
                        && string.Compare(_box, a._box, StringComparison.OrdinalIgnoreCase) == 0
                        && string.Compare(_postalcode, a._postalcode, StringComparison.OrdinalIgnoreCase) == 0
                        && string.Compare(_municipality, a._municipality, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return true;
                    }
                    break;
                // Only these four fields are compared. Names and line fields are ignored in this
                // shape.
                case AddressType.UnstructuredOutlookContact:
                    Address b = (Address)obj;
                    if (string.Compare(_unstructuredDeliveryPointLocation, b._unstructuredDeliveryPointLocation, StringComparison.OrdinalIgnoreCase) == 0
                        && string.Compare(_unstructuredOrganisationIdentification, b._unstructuredOrganisationIdentification, StringComparison.OrdinalIgnoreCase) == 0
                        && string.Compare(_unstructuredPostalCodeMunicipality, b._unstructuredPostalCodeMunicipality, StringComparison.OrdinalIgnoreCase) == 0
                        && string.Compare(_unstructuredIndividualIdentification, b._unstructuredIndividualIdentification, StringComparison.OrdinalIgnoreCase) == 0
                        )
                    {
                        return true;
                    }
                    break;
                case AddressType.Unstructured:
                    Address c = (Address)obj;
                    // A mismatch breaks out of the switch to the final return false.
                    if (string.Compare(_unstructuredLine1, c._unstructuredLine1, StringComparison.OrdinalIgnoreCase) == 0
                        && string.Compare(_unstructuredLine2, c._unstructuredLine2, StringComparison.OrdinalIgnoreCase) == 0
                        && string.Compare(_unstructuredLine3, c._unstructuredLine3, StringComparison.OrdinalIgnoreCase) == 0
                        && string.Compare(_unstructuredLine4, c._unstructuredLine4, StringComparison.OrdinalIgnoreCase) == 0
                        && string.Compare(_unstructuredLine5, c._unstructuredLine5, StringComparison.OrdinalIgnoreCase) == 0
                        && string.Compare(_unstructuredLine6, c._unstructuredLine6, StringComparison.OrdinalIgnoreCase) == 0
                        )
                    {
                        return true;
                    }
                    break;
                // Any AddressType other than the three handled here never compares equal.
                default:
                    return false;
            }
            return false;
        }

        #endregion Equals

        #region Properties & Members

        #region Country

        private string _countryName = string.Empty;

        public string CountryName
        {
            get { return _countryName; }
            // Null becomes an empty string, but unlike the trimming setters the value is stored as
            // given, so " X " stays " X ".
            set { _countryName = (string.IsNullOrEmpty(value) ? string.Empty : value); }
        }

        #endregion

        #region Address Type

        /// <summary>
        /// Matches the value the constructor assigns, so a new Address is Structured either way.
        /// </summary>
        private AddressType _addressType = AddressType.Structured;

        public AddressType AddressType
        {
            get { return _addressType; }
            set { _addressType = value; }
        }

        #endregion

        #region UnstructuredIndividualIdentification

        private string _unstructuredIndividualIdentification = string.Empty;

        public string UnstructuredIndividualIdentification
        {
            get { return _unstructuredIndividualIdentification; }
            // Stores the value as given, including null. Equals then compares it with
            // string.Compare, where null only equals null.
            set { _unstructuredIndividualIdentification = value; }
        }

        #endregion

        #region UnstructuredOrganisationIdentification

        private string _unstructuredOrganisationIdentification = string.Empty;

        public string UnstructuredOrganisationIdentification
        {
            get { return _unstructuredOrganisationIdentification; }
            set { _unstructuredOrganisationIdentification = value; }
        }

        #endregion

        #region UnstructuredDeliveryPointLocation

        private string _unstructuredDeliveryPointLocation = string.Empty;

        public string UnstructuredDeliveryPointLocation
        {
            get { return _unstructuredDeliveryPointLocation; }
            set { _unstructuredDeliveryPointLocation = value; }
        }

        #endregion

        #region UnstructuredPostalCodeMunicipality

        private string _unstructuredPostalCodeMunicipality = string.Empty;

        public string UnstructuredPostalCodeMunicipality
        {
            get { return _unstructuredPostalCodeMunicipality; }
            set { _unstructuredPostalCodeMunicipality = value; }
        }

        #endregion

        #region Greeting

        private string _greeting = string.Empty;

        public string Greeting
        {
            get { return _greeting; }
            set { _greeting = value; }
        }

        #endregion

        #region FirstName

        private string _firstName = string.Empty;

        public string FirstName
        {
            get { return _firstName; }
            // Trim makes a null assignment throw NullReferenceException. The same holds for every
            // setter below that trims.
            set { _firstName = value.Trim(); }
        }

        #endregion

        #region LastName

        private string _lastName = string.Empty;

        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value.Trim(); }
        }

        #endregion

        #region CompanyName

        private string _companyName = string.Empty;

        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value.Trim(); }
        }

        #endregion

        #region PoboxMode

        /// <summary>
        /// Only the flag is cleared, and the PoBox text is kept.
        /// </summary>
        public void ResetPoBoxMode()
        {
            IsPoBox = false;
        }

        /// <summary>
        /// Independent of PoBox, since setting PoBox does not change this flag.
        /// </summary>
        private bool _isPoBox = false;
        public bool IsPoBox
        {
            get { return _isPoBox; }
            set { _isPoBox = value; }
        }

        #endregion
        #region PoBox

        private string _poBox = string.Empty;

        public string PoBox
        {
            get { return _poBox; }
            // Trimmed like the other structured parts, so "  12 " is stored as "12".
            set { _poBox = value.Trim(); }
        }

        #endregion

        #region StreetName

        private string _streetName = string.Empty;

        public string StreetName
        {
            get { return _streetName; }
            set { _streetName = value.Trim(); }
        }

        #endregion

        #region Hn

        private string _hn = string.Empty;

        public string Hn
        {
            get { return _hn; }
            set { _hn = value.Trim(); }
        }

        #endregion

        #region Box

        private string _box = string.Empty;

        public string Box
        {
            get { return _box; }
            set { _box = value.Trim(); }
        }

        #endregion

        #region BoxPrefix

        /// <summary>
        /// Stored only. Equals and the wizard lookup do not read it.
        /// </summary>
        private string _boxPrefix = string.Empty;

        public string BoxPrefix
        {
            get { return _boxPrefix; }
            set { _boxPrefix = value.Trim(); }
        }

        #endregion

        #region PostalCode

        private string _postalcode = string.Empty;

        public string PostalCode
        {
            get { return _postalcode; }
            set { _postalcode = value.Trim(); }
        }

        #endregion

        #region Municipality

        private string _municipality = string.Empty;

        public string Municipality
        {
            get { return _municipality; }
            set { _municipality = value.Trim(); }
        }

        #endregion

        /// <summary>
        /// Starts as an empty FormattedAddress, but the setter accepts null. UpdateTextLines and
        /// FormattedAddressEmpty both check for that.
        /// </summary>
        private FormattedAddress formattedAddress = new FormattedAddress();

        public FormattedAddress FormattedAddress
        {
            get { return formattedAddress; }
            set { formattedAddress = value; }
        }

        public bool FormattedAddressEmpty
        {
            // Unlike FormattedAddress.HasValue, this also counts a null FormattedAddress as empty.
            get { return formattedAddress == null || formattedAddress.Lines.Count == 0; }
        }

        #region Identification

        private string _score = string.Empty;

        #endregion

        #region AddressCaseMode

        private ValidatedAddressCaseMode _addressCaseMode = ValidatedAddressCaseMode.None;

        /// <summary>
        /// Stored and returned unchanged, with None as the default.
        /// </summary>
        public ValidatedAddressCaseMode AddressCaseMode
        {
            get { return _addressCaseMode; }
            set { _addressCaseMode = value; }
        }

        #endregion

        #region UnstructuredRecipientName, UnstructuredOnlyOneLine, UnstructuredAddressLines

        /// <summary>
        /// UnstructuredLine1..7 are separate from Line1..7, and only Line1..7 feed the TextLine
        /// fallback.
        /// </summary>
        private string _unstructuredLine1 = string.Empty;

        public string UnstructuredLine1
        {
            get { return _unstructuredLine1; }
            set { _unstructuredLine1 = value; }
        }

        private string _unstructuredLine2 = string.Empty;

        public string UnstructuredLine2
        {
            get { return _unstructuredLine2; }
            set { _unstructuredLine2 = value; }
        }

        private string _unstructuredLine3 = string.Empty;

        public string UnstructuredLine3
        {
            get { return _unstructuredLine3; }
            set { _unstructuredLine3 = value; }
        }

        private string _unstructuredLine4 = string.Empty;

        public string UnstructuredLine4
        {
            get { return _unstructuredLine4; }
            set { _unstructuredLine4 = value; }
        }

        private string _unstructuredLine5 = string.Empty;

        public string UnstructuredLine5
        {
            get { return _unstructuredLine5; }
            set { _unstructuredLine5 = value; }
        }

        private string _unstructuredLine6 = string.Empty;

        public string UnstructuredLine6
        {
            get { return _unstructuredLine6; }
            set { _unstructuredLine6 = value; }
        }

        private string _unstructuredLine7 = string.Empty;

        public string UnstructuredLine7
        {
            get { return _unstructuredLine7; }
            set { _unstructuredLine7 = value; }
        }

        #endregion

        private List<ResultError> errors = new List<ResultError>();

        public List<ResultError> Errors
        {
            get { return errors; }
            // Replaces the list reference and accepts null.
            set { errors = value; }
        }

        #region Title

        /// <summary>
        /// Reads and writes the public title field, so both names reach the same value.
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        #endregion

        /// <summary>
        /// Packs the non-empty lines into TextLine1..7, with no gaps. It uses FormattedAddress when
        /// that has visible text, and Line1..7 otherwise. For example, lines ["A","","B"] give
        /// TextLine1 "A", TextLine2 "B" and the rest empty. Lines past the seventh are left out.
        /// </summary>
        private void UpdateTextLines()
        {
            try
            {
                // The array holds the current textLine objects, not copies, so the writes below
                // reach the instances the getters return. If a TextLine setter stored null,
                // clearing it throws NullReferenceException, which the catch tags and rethrows.
                StringValue[] stringValueToFill = new StringValue[]
                    {
                        textLine1,textLine2,textLine3,
                        textLine4,textLine5,textLine6,textLine7
                    };

                //zero all the values
                for (int i = 0; i < stringValueToFill.Length; i++)
                {
                    // Cleared first so that values left from an earlier call cannot remain in
                    // slots not filled this time.
                    stringValueToFill[i].Value = string.Empty;
                }

                // The branch follows Text(), not Lines.Count. Lines [" "] gives empty text, so
                // Line1..7 are used even though the list has an entry.
                if (FormattedAddress != null && FormattedAddress.Text().Length > 0)
                {
                    int index = 0;
                    // The index guard caps filling at seven slots, however many lines the list
                    // holds.
                    for (int i = 0; i < FormattedAddress.Lines.Count && index < stringValueToFill.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(FormattedAddress.Lines[i]))
                        {
                            // A line made only of spaces still takes a slot.
                            stringValueToFill[index].Value = FormattedAddress.Lines[i];
                            index++;
                        }
                    }
                }
                else
                {
                    // This loop needs no index guard because both arrays have seven entries, so
                    // index cannot pass the last slot.
                    string[] linesToFill = new string[] { Line1, Line2, Line3, Line4, Line5, Line6, Line7 };
                    int index = 0;
                    for (int i = 0; i < linesToFill.Length; i++)
                    {
                        // Null and empty lines are skipped, and a line of spaces still takes a
                        // slot. For example, only Line7 "X" gives TextLine1 "X".
                        if (!string.IsNullOrEmpty(linesToFill[i]))
                        {
                            stringValueToFill[index].Value = linesToFill[i];
                            index++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Add throws ArgumentException if the key is already present when the exception
                // passes through twice.
                ex.Data.Add("UpdateTextLines", ex.Message);
                // A bare throw keeps the original stack trace, with the added Data entry.
                throw;
            }
        }

        private StringValue textLine1 = new StringValue();

        /// <summary>
        /// Each read recomputes all seven slots, so reading TextLine1..7 in turn runs
        /// UpdateTextLines seven times. A replaced object is overwritten at the next read of any
        /// TextLine.
        /// </summary>
        public StringValue TextLine1
        {
            get
            {
                UpdateTextLines();
                return textLine1;
            }
            set
            {
                textLine1 = value;
            }
        }

        private StringValue textLine2 = new StringValue();

        /// <summary>
        /// Same refresh as TextLine1. The Value depends on the lines at read time, not on what was
        /// last assigned.
        /// </summary>
        public StringValue TextLine2
        {
            get
            {
                UpdateTextLines();
                return textLine2;
            }
            set
            {
                textLine2 = value;
            }
        }

        private StringValue textLine3 = new StringValue();

        public StringValue TextLine3
        {
            get
            {
                UpdateTextLines();
                return textLine3;
            }
            set
            {
                textLine3 = value;
            }
        }

        private StringValue textLine4 = new StringValue();

        public StringValue TextLine4
        {
            get
            {
                UpdateTextLines();
                return textLine4;
            }
            set
            {
                textLine4 = value;
            }
        }

        private StringValue textLine5 = new StringValue();

        public StringValue TextLine5
        {
            get
            {
                UpdateTextLines();
                return textLine5;
            }
            set
            {
                textLine5 = value;
            }
        }

        private StringValue textLine6 = new StringValue();

        public StringValue TextLine6
        {
            get
            {
                UpdateTextLines();
                return textLine6;
            }
            set
            {
                textLine6 = value;
            }
        }

        private StringValue textLine7 = new StringValue();

        /// <summary>
        /// Holds a line only when seven non-empty lines exist, since lines are packed from slot 1
        /// upward.
        /// </summary>
        public StringValue TextLine7
        {
            get
            {
                UpdateTextLines();
                return textLine7;
            }
            set
            {
                textLine7 = value;
            }
        }

        private string line1 = string.Empty;

        /// <summary>
        /// Line1..7 are plain storage that accept null. UpdateTextLines reads them only when
        /// FormattedAddress has no visible text.
        /// </summary>
        public string Line1
        {
            get
            {
                return line1;
            }
            set
            {
                line1 = value;
            }
        }

        private string line2 = string.Empty;

        public string Line2
        {
            get
            {
                return line2;
            }
            set
            {
                line2 = value;
            }
        }

        private string line3 = string.Empty;

        public string Line3
        {
            get
            {
                return line3;
            }
            set
            {
                line3 = value;
            }
        }

        private string line4 = string.Empty;

        public string Line4
        {
            get
            {
                return line4;
            }
            set
            {
                line4 = value;
            }
        }

        private string line5 = string.Empty;

        public string Line5
        {
            get
            {
                return line5;
            }
            set
            {
                line5 = value;
            }
        }

        private string line6 = string.Empty;

        public string Line6
        {
            get
            {
                return line6;
            }
            set
            {
                line6 = value;
            }
        }

        private string line7 = string.Empty;

        /// <summary>
        /// Its slot depends on how many earlier lines are empty, as packing closes gaps.
        /// </summary>
        public string Line7
        {
            get
            {
                return line7;
            }
            set
            {
                line7 = value;
            }
        }

        #endregion Properties

        #region Xml Serializing

        public string GetSerializedXMLString()
        {
            // Serializes public read/write members only, so the fields behind RowIndex, DataRow
            // and _score are not carried over.
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            // Declared outside the try so the finally block can close the writer after Serialize
            // throws as well as after success.
            StringWriter sw = null;
            try
            {
                sw = new StringWriter();
                // Serializing reads the TextLine getters, so the XML holds text lines recomputed
                // at that moment, not values assigned through their setters.
                serializer.Serialize(sw, this);
                return sw.ToString();
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                }
            }
        }

        /// <summary>
        /// A field left out of the XML keeps its constructor default; for example, AddressType is
        /// Structured.
        /// </summary>
        public static Address GetFromXMLString(string str)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Address));
            // A null str makes StringReader throw ArgumentNullException here, before the try.
            TextReader txtReader = new StringReader(str);
            try
            {
                // Malformed XML makes Deserialize throw InvalidOperationException, and the finally
                // block still closes the reader. RowIndex stays -1 and DataRow null, since neither
                // reaches the XML.
                Address rslt = (Address)serializer.Deserialize(txtReader);
                return rslt;
            }
            finally
            {
                if (txtReader != null)
                {
                    txtReader.Close();
                    txtReader.Dispose();
                }
            }
        }

        #endregion Xml Serializing
    }
}

/*
 * Builds the recipient-list wizard's default matches between service fields and data-source
 * columns. Each SydatiaField pairs a service field with Word's own mapped merge field and a set of
 * column names in several languages. HostMajorVersion decides whether Word's mapped fields are
 * used, so it must be set before FillDefaultsSydatiaFields runs. The constructor that takes a
 * version does both steps in the right order. ToString gives a one-line-per-field dump of the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using DalneBex.OfficeUtils;

namespace DalneBex.Settings
{
    /// <summary>
    /// The default matches of the recipient-list wizard: one SydatiaField per service field, in
    /// the order the relations grid shows them.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class MatchFields
    {
        /// <summary>
        /// Word 2002 (10) is the first Word with mapped mail-merge fields.
        /// </summary>
        private const int FirstVersionWithMappedFields = 10;

        /// <summary>
        /// Leaves HostMajorVersion at 0 and SydatiaFields null. A caller using this constructor
        /// must assign the list, or set the version and call FillDefaultsSydatiaFields, before
        /// reading SydatiaFields.
        /// </summary>
        public MatchFields()
        {
        }

        /// <summary>
        /// The version is stored first because FillDefaultsSydatiaFields reads it. If the two lines
        /// were swapped, the fill would see version 0 and give every entry wdUndefined.
        /// </summary>
        public MatchFields(int hostMajorVersion)
        {
            HostMajorVersion = hostMajorVersion;
            FillDefaultsSydatiaFields();
        }

        /// <summary>
        /// Word's major version number. Only the comparison with FirstVersionWithMappedFields uses
        /// it here; ToString also prints it.
        /// </summary>
        public int HostMajorVersion { get; set; }

        public List<SydatiaField> SydatiaFields { get; set; }

        /// <summary>
        /// Puts back the default fields: Word's mapped field for each (none before Word 2002) and
        /// the usual column names in English, French, Dutch and German.
        /// </summary>
        public void FillDefaultsSydatiaFields()
        {
            // With version 9, mapped is false and all twelve entries get wdUndefined. With version
            // 10 or higher, nine entries get Word's field. House number, box and PO box never get
            // one, whatever the version.
            bool mapped = HostMajorVersion >= FirstVersionWithMappedFields;
            // Builds a new list rather than editing the old one, so any caller changes are
            // dropped. The entry order is the order shown in the relations grid.
            SydatiaFields = new List<SydatiaField>
            {
                new SydatiaField(SydatiaMappedDataFields.bNamePrefix, mapped ? WdMappedDataFields.wdCourtesyTitle : WdMappedDataFields.wdUndefined,
                    "Title", "Greeting", "Titre", "Civilité", "Aanspreking", "Titel", "Anrede"),
                new SydatiaField(SydatiaMappedDataFields.bFirstName, mapped ? WdMappedDataFields.wdFirstName : WdMappedDataFields.wdUndefined,
                    "First Name", "FirstName", "Prénom", "Voornaam", "Vorname"),
                new SydatiaField(SydatiaMappedDataFields.bLastName, mapped ? WdMappedDataFields.wdLastName : WdMappedDataFields.wdUndefined,
                    "Last Name", "LastName", "Nom", "Achternaam", "Naam", "Nachname", "Name"),
                new SydatiaField(SydatiaMappedDataFields.bCompanyName, mapped ? WdMappedDataFields.wdCompany : WdMappedDataFields.wdUndefined,
                    "Company Name", "Company", "Société", "Entreprise", "Bedrijf", "Firma"),
                new SydatiaField(SydatiaMappedDataFields.bStreetName, mapped ? WdMappedDataFields.wdAddress1 : WdMappedDataFields.wdUndefined,
                    "Address Line 1", "Street", "Address", "Rue", "Adresse", "Straat", "Adres", "Straße"),
                new SydatiaField(SydatiaMappedDataFields.bHouseNumber, WdMappedDataFields.wdUndefined,
                    "House Number", "Number", "Numéro", "Huisnummer", "Nummer", "Hausnummer"),
                new SydatiaField(SydatiaMappedDataFields.bBox, WdMappedDataFields.wdUndefined,
                    "Box", "Boîte", "Bus", "Postfach"),
                new SydatiaField(SydatiaMappedDataFields.bUnstructuredDeliveryPointLocation, mapped ? WdMappedDataFields.wdAddress2 : WdMappedDataFields.wdUndefined,
                    "Address Line 2"),
                new SydatiaField(SydatiaMappedDataFields.bPostalCode, mapped ? WdMappedDataFields.wdPostalCode : WdMappedDataFields.wdUndefined,
                    "ZIP Code", "Postal Code", "Code postal", "Postcode", "Postleitzahl", "PLZ"),
                new SydatiaField(SydatiaMappedDataFields.bMunicipality, mapped ? WdMappedDataFields.wdCity : WdMappedDataFields.wdUndefined,
                    "City", "Municipality", "Ville", "Localité", "Commune", "Gemeente", "Plaats", "Stadt", "Ort"),
                new SydatiaField(SydatiaMappedDataFields.bCountryName, mapped ? WdMappedDataFields.wdCountryRegion : WdMappedDataFields.wdUndefined,
                    "Country or Region", "Country", "Pays", "Land"),
                new SydatiaField(SydatiaMappedDataFields.bPoBox, WdMappedDataFields.wdUndefined,
                    "PO Box", "Boîte postale", "Postbus")
            };
        }

        /// <summary>
        /// One line per field: the field, Word's mapped field and the names, for the developer
        /// page.
        /// </summary>
        public override string ToString()
        {
            // The first line shows the version, for example "Word 14", so a reader can tell why
            // mapped fields are present or missing.
            var text = new StringBuilder("Word " + HostMajorVersion + Environment.NewLine);
            // SydatiaFields is null after the parameterless constructor; in that case only the
            // version line is returned.
            if (SydatiaFields != null)
            {
                foreach (SydatiaField field in SydatiaFields)
                {
                    // Enum values print by name, giving a line such as "bBox (wdUndefined): Box,
                    // Boîte, Bus, Postfach".
                    text.AppendLine(field.Field + " (" + field.MappedDataField + "): " + string.Join(", ", field.Names));
                }
            }
            return text.ToString();
        }
    }
}

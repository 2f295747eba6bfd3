using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DalneBex.OfficeUtils;

namespace DalneBex.Settings
{
    /// <summary>
    /// An address field of the validation service as the recipient-list wizard matches it to a
    /// data-source field: through the Word mapped field standing for it, or through the names a
    /// data-source column for it usually has. Shown in the relations grid by its localized name.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class SydatiaField
    {
        public SydatiaField()
        {
            Names = new List<string>();
        }

        public SydatiaField(SydatiaMappedDataFields field, WdMappedDataFields mappedDataField, params string[] names)
        {
            Field = field;
            MappedDataField = mappedDataField;
            Names = new List<string>(names);
        }

        public SydatiaMappedDataFields Field { get; set; }

        /// <summary>
        /// Word's mapped field for it; wdUndefined where Word has none.
        /// </summary>
        public WdMappedDataFields MappedDataField { get; set; }

        public List<string> Names { get; set; }

        /// <summary>
        /// True when the data-source field has one of the names, ignoring case.
        /// </summary>
        public bool Matches(string dataSourceFieldName)
        {
            return Names.Exists(name => string.Equals(name, dataSourceFieldName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The field's name in the current language: the placeholder text of its address box.
        /// </summary>
        public override string ToString()
        {
            string box;
            switch (Field)
            {
                case SydatiaMappedDataFields.bNamePrefix: box = "textBoxGreeting"; break;
                case SydatiaMappedDataFields.bFirstName: box = "textBoxFirstName"; break;
                case SydatiaMappedDataFields.bLastName: box = "textBoxLastName"; break;
                case SydatiaMappedDataFields.bCompanyName: box = "textBoxCompanyName"; break;
                case SydatiaMappedDataFields.bStreetName: box = "textBoxStreetName"; break;
                case SydatiaMappedDataFields.bHouseNumber: box = "textBoxHN"; break;
                case SydatiaMappedDataFields.bBox: box = "textBoxBox"; break;
                case SydatiaMappedDataFields.bUnstructuredDeliveryPointLocation: box = "textBoxUnstructuredDeliveryPointLocation"; break;
                case SydatiaMappedDataFields.bPostalCode: box = "textBoxPostalCode"; break;
                case SydatiaMappedDataFields.bMunicipality: box = "textBoxMunicipality"; break;
                case SydatiaMappedDataFields.bCountryName: box = "textBoxCountry"; break;
                case SydatiaMappedDataFields.bPoBox: box = "textBoxPoBox"; break;
                default: return Field.ToString();
            }
            return AddinModel.Instance.GetLocalizedText("InputAddressPanel." + box);
        }
    }
}

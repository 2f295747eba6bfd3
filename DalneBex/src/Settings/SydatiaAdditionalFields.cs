using System;

namespace DalneBex.Settings
{
    /// <summary>
    /// Names of the export columns that are not mapped to a wizard field but filled from the
    /// validated address: the addressee line and the seven label lines.
    /// </summary>
    [Serializable]
    public class SydatiaAdditionalFields
    {
        public string Address1Name;
        public string Line1FieldName;
        public string Line2FieldName;
        public string Line3FieldName;
        public string Line4FieldName;
        public string Line5FieldName;
        public string Line6FieldName;
        public string Line7FieldName;
    }
}

/*
 * Holds the settings for building a data table from a recipient list (addresses, field lists,
 * export path, column-to-field mapping and validation flags) and moves them to and from XML with
 * XmlSerializer. SaveToFile pairs with GetFromFile, and GetSerializedString pairs with
 * GetFromString. Both readers prohibit DTDs and use no resolver. CreateEmptyTable builds an
 * all-string DataTable from a field list, and ColumnIndex pairs a position with a mapped field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using DalneBex.Model;
using DalneBex.Settings;

namespace DalneBex.OfficeUtils
{
    [Serializable]
    public class FillMDBFileDataTableSourceParams
    {
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object during
        /// Deserialize.
        /// </summary>
        public FillMDBFileDataTableSourceParams()
        {
            
        }

        public const string DataToFillFilePath = "datatofill.xml"; 

        public List<Address> recipientList { get; set; }
        public List<FieldWrapper> fields { get; set; }
        public List<FieldWrapper> groupedFields { get; set; }
        public string exportFilePath { get; set; }
        public List<ColumnIndex> ColumnIndexes { get; set; }
        /// <summary>
        /// Although this is a public field rather than a property, XmlSerializer still writes and
        /// reads it with the rest.
        /// </summary>
        public SydatiaAdditionalFields additionalFields;
        public bool ShowOnlyWithErrors { get; set; }
        public Int32 CurrentAddressIndex { get; set; }
        public Int32 ValidateCount{ get; set; }

        /// <summary>
        /// When the file exists and overwrite is false, opening with CreateNew throws IOException,
        /// so the existing file is left untouched.
        /// </summary>
        internal void SaveToFile(string filePath, bool overwrite)
        {
            if (File.Exists(filePath))
            {
                if (overwrite)
                {
                    File.Delete(filePath);
                }
            }

            XmlSerializer formatter = new XmlSerializer(this.GetType());
            // Without overwrite, CreateNew refuses a file that is there instead of truncating it.
            TextWriter writer = new StreamWriter(new FileStream(filePath, overwrite ? FileMode.Create : FileMode.CreateNew));
            try
            {
                formatter.Serialize(writer, this);
            }
            finally
            {
                writer.Close();
            }            
            writer.Close();
        }

        /// <summary>
        /// Throws FileNotFoundException before any read when the path is absent; the reader is
        /// closed in finally even if Deserialize throws on malformed XML.
        /// </summary>
        internal static FillMDBFileDataTableSourceParams GetFromFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException(filePath);
            }
            XmlSerializer formatter = new XmlSerializer(typeof(FillMDBFileDataTableSourceParams));
            StreamReader stream = new StreamReader(filePath);            
            try
            {
                // With DTDs prohibited and no resolver, a document carrying a DOCTYPE makes the
                // reader throw instead of expanding or fetching entities.
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                return (FillMDBFileDataTableSourceParams)formatter.Deserialize(XmlReader.Create(stream, settings));
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// Replaces the caller's table through ref with a new one holding one string column per
        /// field, named by NativeName and kept in list order. For example, fields "Name" and "City"
        /// give columns Name and City. An empty list gives a table with no columns, and a repeated
        /// NativeName throws DuplicateNameException.
        /// </summary>
        public static void CreateEmptyTable(List<FieldWrapper> fields, ref DataTable openThisTable)
        {
            openThisTable = new DataTable();
            for (int i = 0; i < fields.Count; i++)
            {
                openThisTable.Columns.Add(fields[i].NativeName, typeof(string));
            }
        }

        internal string GetSerializedString()
        {
            XmlSerializer formatter = new XmlSerializer(this.GetType());
            StringWriter writer = null;            
            try
            {
                writer = new StringWriter();
                formatter.Serialize(writer, this);
                return writer.ToString();
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                    writer.Dispose();
                }
            }

        }

        /// <summary>
        /// Uses the same reader settings as GetFromFile; a null str makes StringReader throw before
        /// the try.
        /// </summary>
        internal static FillMDBFileDataTableSourceParams GetFromString(string str)
        {
            XmlSerializer formatter = new XmlSerializer(typeof(FillMDBFileDataTableSourceParams));
            TextReader stream = new StringReader(str);
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                return (FillMDBFileDataTableSourceParams)formatter.Deserialize(XmlReader.Create(stream, settings));
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
            }

        }                                        
    }
    [Serializable]
    public class ColumnIndex
    {
        /// <summary>
        /// XmlSerializer uses this empty constructor to rebuild each ColumnIndexes entry.
        /// </summary>
        public ColumnIndex ()
        {}
        public ColumnIndex (Int32 index, SydatiaMappedDataFields field)
        {
            this.Index = index;
            this.Field = field;
        }

        public Int32 Index {get; set;}
        public SydatiaMappedDataFields Field { get; set; }

    }
}

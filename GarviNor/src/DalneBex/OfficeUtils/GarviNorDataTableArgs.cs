/*
 * Holds a set of parameters that XmlSerializer writes to and reads from XML, either as a file or
 * as a string. The set holds recipient addresses, field lists, an export path, column-to-field
 * mappings, a filter flag and two counters; ColumnIndex pairs a column index with a mapped field.
 * One instance can be written with SaveToFile and read back with GetFromFile, or round-tripped
 * through GetSerializedString and GetFromString. XmlSerializer needs the public parameterless
 * constructors of both classes, and it writes only public fields and public read-write properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using DalneBex.Model;
using DalneBex.Settings;

namespace DalneBex.OfficeUtils
{
    [Serializable]
    public class FillMDBFileDataTableSourceParams
    {
        public const string DataToFillFilePath = "datatofill.xml";


        /// <summary>
        /// This is a public field, so XmlSerializer writes it along with the properties below.
        /// </summary>
        public SydatiaAdditionalFields additionalFields;

        public FillMDBFileDataTableSourceParams()
        {
        }

        /// <summary>
        /// With overwrite true, an existing file is deleted first; with overwrite false, an existing
        /// file is kept and the save throws IOException. The writer is closed in the finally block
        /// even if serialization throws.
        /// </summary>
        internal void SaveToFile(string filePath, bool overwrite)
        {
            if (System.IO.File.Exists(filePath))
            {
                if (overwrite)
                {
                    System.IO.File.Delete(filePath);
                }
            }

            XmlSerializer xmlSerializer = new XmlSerializer(this.GetType());
            // FileMode.CreateNew throws IOException when the file already exists, which is why the
            // delete above has to run before this line.
            TextWriter textWriter = new StreamWriter(new FileStream(filePath, FileMode.CreateNew));
            try
            {
                xmlSerializer.Serialize(textWriter, this);
            }
            finally
            {
                textWriter.Close();
            }
            textWriter.Close();
        }

        /// <summary>
        /// Checks for the file first, so a missing path gives FileNotFoundException with the path
        /// as its message. XML that does not match this type makes Deserialize throw
        /// InvalidOperationException, and the reader is closed in either case.
        /// </summary>
        internal static FillMDBFileDataTableSourceParams GetFromFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException(filePath); 
            }

            XmlSerializer xmlSerializer = new XmlSerializer(typeof(FillMDBFileDataTableSourceParams));
            StreamReader streamReader = new StreamReader(filePath);
            try
            {
                FillMDBFileDataTableSourceParams args = (FillMDBFileDataTableSourceParams)xmlSerializer.Deserialize(streamReader);
                return args;
            }
            finally
            {
                streamReader.Close();
            }
        }

        /// <summary>
        /// A StringWriter reports UTF-16 as its encoding, so the XML declaration in the returned
        /// string says utf-16. GetFromString reads this output back into a new instance.
        /// </summary>
        internal string GetSerializedString()
        {
            XmlSerializer xmlSerializer = new XmlSerializer(this.GetType());
            StringWriter textWriter = null;
            try
            {
                textWriter = new StringWriter();
                xmlSerializer.Serialize(textWriter, this);
                return textWriter.ToString();
            }
            finally
            {
                if (textWriter != null)
                {
                    textWriter.Close();
                    textWriter.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns a new instance built from the string. The string must have the root element that
        /// GetSerializedString writes, or Deserialize throws InvalidOperationException.
        /// </summary>
        internal static FillMDBFileDataTableSourceParams GetFromString(string str)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(FillMDBFileDataTableSourceParams));
            TextReader textReader = new StringReader(str);
            try
            {
                FillMDBFileDataTableSourceParams args = (FillMDBFileDataTableSourceParams)xmlSerializer.Deserialize(textReader);
                return args;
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



        /// <summary>
        /// The list properties are null after construction. XmlSerializer leaves out null members,
        /// so a file saved without them reads back with them still null.
        /// </summary>
        public List<Address> recipientList
        {
            get;
            set;
        }
        public List<FieldWrapper> fields
        {
            get;
            set;
        }

        public List<FieldWrapper> groupedFields
        {
            get;
            set;
        }

        public string exportFilePath
        {
            get;
            set;
        }


        public List<ColumnIndex> ColumnIndexes
        {
            get;
            set;
        }

        public bool ShowOnlyWithErrors
        {
            get;
            set;
        }


        public int CurrentAddressIndex
        {
            get;
            set;
        }

        public int ValidateCount
        {
            get;
            set;
        }
    }

    [Serializable]
    public class ColumnIndex
    {
        public ColumnIndex()
        {

        }

        /// <summary>
        /// Constructor for building a mapping in code; XmlSerializer uses the parameterless one.
        /// </summary>
        public ColumnIndex(int index, SydatiaMappedDataFields field)
        {
            this.Index = index;
            this.Field = field;
        }

        public int Index { get; set; }
        public SydatiaMappedDataFields Field { get; set; }

    }
}

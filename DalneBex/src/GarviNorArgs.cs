using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace DalneBex
{
    /// <summary>
    /// Arguments file that a 64-bit add-in writes beside itself for GarviNor.exe "create": the
    /// database file to build, its table and the table's columns.
    /// </summary>
    [Serializable]
    public class GarviNorArgs
    {
        public static string FileName = "GarviNorArgs.xml";

        public GarviNorArgs()
        {
            Fields = new List<GarviNorArgsField>();
        }

        public string MdbFileName { get; set; }
        public string TableName { get; set; }
        public List<GarviNorArgsField> Fields { get; set; }

        internal void SaveToFile(string filePath, bool overwrite)
        {
            if (File.Exists(filePath) && overwrite)
            {
                File.Delete(filePath);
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
        }

        internal static GarviNorArgs GetFromFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException(filePath);
            }
            XmlSerializer formatter = new XmlSerializer(typeof(GarviNorArgs));
            StreamReader stream = new StreamReader(filePath);
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                return (GarviNorArgs)formatter.Deserialize(XmlReader.Create(stream, settings));
            }
            finally
            {
                stream.Close();
            }
        }
    }

    /// <summary>
    /// One column of the table GarviNor creates: its name, ADOX data type and defined size.
    /// </summary>
    [Serializable]
    public class GarviNorArgsField
    {
        public GarviNorArgsField()
        {
        }

        public GarviNorArgsField(string name, int type, int length)
        {
            Name = name;
            Type = type;
            Length = length;
        }

        public string Name { get; set; }
        public int Type { get; set; }
        public int Length { get; set; }
    }
}

using System;
using System.Xml.Serialization;

namespace DalneBex.Localization
{
    /// <summary>
    /// Serialisable class containing String Id, value and output mode for String Typed String serialisation
    /// </summary>
    [XmlRoot(ElementName = "text")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class TextValue
    {
        /// <summary>
        /// Serialized as an attribute of the " text " node, this is the Name of the current Text fragment
        /// </summary>
        [XmlAttribute("lngid")]
        public string LngId { get; set; }

        /// <summary>
        /// Serialized as an attribute of the " text " node, the Value or Text part of the text element
        /// </summary>
        [XmlAttribute("val")]
        public string Value { get; set; }

        /// <summary>
        /// Serialized as an attribute of the " text " node, DEFAULT = false, flags whether the Value holds multiple lines
        /// </summary>
        [XmlAttribute("multiline")]
        [System.ComponentModel.DefaultValue(false)]
        public bool Multiline { get; set; }

        /// <summary>
        /// Starts with empty strings rather than null, so a text entry without lngid or val
        /// attributes still has non-null values.
        /// </summary>
        public TextValue()
        {
            LngId = string.Empty;
            Value = string.Empty;
            Multiline = false;
        }

        /// <summary>
        /// Only the id is set; Value starts empty until the entry is filled.
        /// </summary>
        public TextValue(string id)
        {
            LngId = id;
            Value = String.Empty;
            Multiline = false;
        }
        public TextValue(string id, string value)
        {
            LngId = id;
            Value = value;
            Multiline = false;
        }
        /// <summary>
        /// Multiline is only written to XML when true, because DefaultValue(false) lets the
        /// serializer leave the default out.
        /// </summary>
        public TextValue(string id, string value, bool multiline)
        {
            LngId = id;
            Value = value;
            Multiline = multiline;
        }
    }
}

/*
 * Maps one language element of the localization XML, with lngid, name and default attributes.
 * XmlSerializer needs the parameterless constructor, and ToString returns Name so that list
 * controls display it.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace DalneBex.Localization
{
	[ComVisible(false)]
	[XmlType(TypeName = "language")]
	public class Language
	{
		[XmlAttribute("lngid")]
		public string LngId;

		[XmlAttribute("name")]
		public string Name;

		/// <summary>
		/// DefaultValue(false) makes XmlSerializer leave out the attribute when the flag is false.
		/// </summary>
		[XmlAttribute("default")]
		[DefaultValue(false)]
		public bool IsDefault;

		public Language() { }

		public Language(string lngId, string name, bool isDefault)
		{
			LngId = lngId;
			Name = name;
			IsDefault = isDefault;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}

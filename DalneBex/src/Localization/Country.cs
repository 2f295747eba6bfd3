using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace DalneBex.Localization
{
	/// <summary>
	/// One country name with its ISO code, written as a country element in the countries list of
	/// CountryCodes.xml. Several names (one per language) may share a code.
	/// </summary>
	[ComVisible(false)]
	[XmlType(TypeName = "country")]
	public class Country
	{
		[XmlAttribute("code")]
		public string Code { get; set; }

		[XmlAttribute("name")]
		public string Name { get; set; }

		public Country() { }

		public Country(string code, string name)
		{
			Code = code;
			Name = name;
		}
	}
}

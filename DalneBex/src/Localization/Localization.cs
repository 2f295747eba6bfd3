using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace DalneBex.Localization
{
	/// <summary>
	/// The add-in's texts: the languages offered and, per control id, one text element per
	/// language. Read from the embedded DalneBex.Resources.Localization.xml, or from a
	/// Localization.xml of the same shape.
	/// </summary>
	[ComVisible(false)]
	[XmlRoot("localization")]
	public class Localization
	{
		[XmlArray("languages")]
		public List<Language> Languages { get; set; }

		[XmlArray("controls")]
		public List<ControlText> Controls { get; set; }

		private Dictionary<string, ControlText> byId;

		public Localization()
		{
			Languages = new List<Language>();
			Controls = new List<ControlText>();
		}

		/// <summary>
		/// The text of controlId in lngId or, when that is missing or empty, in defLngId.
		/// Language ids compare ignoring case. When neither has a text the empty result is
		/// reported by CheckEmptyString.
		/// </summary>
		public string GetText(string controlId, string lngId, string defLngId)
		{
			string s = find(controlId, lngId);
			if (s.Length == 0)
			{
				s = find(controlId, defLngId);
			}
			return CountryCodes.CheckEmptyString(s, controlId, lngId, defLngId);
		}

		private string find(string controlId, string lngId)
		{
			ControlText control;
			if (byId.TryGetValue(controlId, out control))
			{
				TextValue text = control.Texts.Find(t => string.Equals(t.LngId, lngId, StringComparison.OrdinalIgnoreCase));
				if (text != null)
				{
					// Only multiline texts turn their \n sequences into line breaks.
					return text.Multiline ? CountryCodes.ReplaceNewLine(text.Value) : text.Value;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Null means the embedded resource was not found under that name.
		/// </summary>
		internal static Localization GetFromResources()
		{
			const string resName = "DalneBex.Resources.Localization.xml";
			using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resName))
			{
				if (stream == null)
				{
					return null;
				}
				using (StreamReader streamReader = new StreamReader(stream))
				{
					return read(streamReader);
				}
			}
		}

		/// <summary>
		/// The lookup table is built once here, so readers on other threads only read it. A
		/// control id listed twice keeps its first entry.
		/// </summary>
		private static Localization read(TextReader reader)
		{
			Localization result = (Localization)new XmlSerializer(typeof(Localization)).Deserialize(reader);
			result.byId = new Dictionary<string, ControlText>();
			foreach (ControlText control in result.Controls)
			{
				if (!result.byId.ContainsKey(control.Id))
				{
					result.byId.Add(control.Id, control);
				}
			}
			return result;
		}

		/// <summary>
		/// Written as a control element: its id attribute is the key callers ask for, and each
		/// text child holds that key's text in one language.
		/// </summary>
		[ComVisible(false)]
		[XmlType(TypeName = "control")]
		public class ControlText
		{
			[XmlAttribute("id")]
			public string Id { get; set; }

			[XmlElement("text")]
			public List<TextValue> Texts { get; set; }

			public ControlText()
			{
				Texts = new List<TextValue>();
			}
		}
	}
}

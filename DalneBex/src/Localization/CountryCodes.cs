/*
 * Holds a list of country code and name pairs that round-trips through XML serialization: to a
 * file, from a file, or from an embedded resource. It maps a country name to its code. It also
 * carries static helpers for localized text: one replaces escaped newlines, and one shows a
 * warning when a text is empty, which the user can silence with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;

namespace DalneBex.Localization
{
	[System.Runtime.InteropServices.ComVisible( false )]
	public class CountryCodes
	{
		#region constructor
		/// <summary>
		/// Starts with an empty list so that deserialization and collection initializers such as
		/// GetTestData can add to it.
		/// </summary>
		public CountryCodes()
		{
			Countries = new List<Country>();
		}
		#endregion

		/// <summary>
		/// Both entries share the code "AF" under different spellings of the name, so looking up
		/// either spelling gives the same code.
		/// </summary>
		internal static CountryCodes GetTestData()
		{
			return new CountryCodes { Countries = { new Country( "AF", "AFGANISTÁN" ), new Country( "AF", "AFGHANISTAN" ) } };
		}

		/// <summary>
		/// When overwrite is false and the file exists, FileMode.CreateNew throws an IOException
		/// instead of replacing the file.
		/// </summary>
		internal void SaveToFile( string filePath, bool overwrite )
		{
			if ( File.Exists( filePath ) )
			{
				if ( overwrite )
				{
					File.Delete( filePath );
				}
			}
			XmlSerializer serializer = new XmlSerializer( GetType() );
			// Without overwrite, CreateNew refuses a file that is there instead of truncating it.
			TextWriter textWriter = new StreamWriter( new FileStream( filePath, overwrite ? FileMode.Create : FileMode.CreateNew ) );
			try
			{
				serializer.Serialize( textWriter, this );
			}
			finally
			{
				textWriter.Close();
			}
			textWriter.Close();
		}

		/// <summary>
		/// A missing file fails early with FileNotFoundException, and the reader is closed even if
		/// deserialization throws.
		/// </summary>
		internal static CountryCodes GetFromFile( string filePath )
		{
			if ( !File.Exists( filePath ) )
			{
				throw new FileNotFoundException( filePath );
			}
			XmlSerializer serializer = new XmlSerializer( typeof( CountryCodes ) );
			TextReader textReader = new StreamReader( filePath );
			try
			{
				CountryCodes deserializedData = (CountryCodes)serializer.Deserialize( textReader );
				return deserializedData;
			}
			finally
			{
				textReader.Close();
			}
		}

		/// <summary>
		/// Returns null when the manifest resource is absent, so callers must check the result.
		/// </summary>
		internal static CountryCodes GetFromResources()
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			const string resName = "DalneBex.Resources.CountryCodes.xml";
			using ( Stream stream = assembly.GetManifestResourceStream( resName ) )
			{
				if ( stream != null )
				{
					using ( StreamReader streamReader = new StreamReader( stream ) )
					{
						XmlSerializer serializer = new XmlSerializer( typeof( CountryCodes ) );
						CountryCodes deserializedData = (CountryCodes)serializer.Deserialize( streamReader );
						return deserializedData;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Static, so once the user presses Cancel, the warning stays silenced for every later call
		/// in the process.
		/// </summary>
		static bool skipEmptyStringMessage;

		/// <summary>
		/// Replaces the two-character sequence backslash-n with the platform newline.
		/// </summary>
		internal static string ReplaceNewLine( string s )
		{
			return s.Replace( "\\n", Environment.NewLine );
		}

		/// <summary>
		/// Always returns s unchanged; only an empty s can raise the dialog.
		/// </summary>
		internal static string CheckEmptyString( string s, string controlId, string lngId, string defLngId )
		{
			if ( s.Length == 0 && !skipEmptyStringMessage )
			{
				bool showMessage = true;
				if ( showMessage )
				{
					DialogResult dr = MessageBox.Show(
							string.Format( "Not found or empty localized text (lngId={0}, defLngId={1})\n\ncontrol Id={2}", lngId, defLngId, controlId ),
							controlId, MessageBoxButtons.OKCancel );
					if ( dr == DialogResult.Cancel )
						skipEmptyStringMessage = true;
				}
			}
			return s;
		}

		[XmlArray( "countries" )]
		public List<Country> Countries
		{
			get;
			set;
		}

		/// <summary>
		/// A blank or whitespace-only name gives Consts.BE. Otherwise the first case-insensitive
		/// name match supplies the code, so "afghanistan" gives "AF", and no match gives
		/// Consts.NONBE.
		/// </summary>
		public string GetCountryCode( string CountryName )
		{
			if ( CountryName.Trim().Length == 0 )
				return Consts.BE;
			Country currentCountry = Countries.Find( x => string.Compare( x.Name.ToUpper(), CountryName.ToUpper(), true ) == 0 );
			if ( currentCountry != null )
			{
				return currentCountry.Code;
			}
			return Consts.NONBE;
		}
	}
}

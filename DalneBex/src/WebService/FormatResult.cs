/*
 * Converts a web service formatted-address result into an object holding its label lines and, when
 * the result has one, a translated error.
 */
using System;
using System.Runtime.InteropServices;

namespace DalneBex.WebService
{
	[Serializable]
	[ComVisible(false)]
	public class FormatResult
	{
        internal FormatResultError Error { get; set; }
		private string[] lines = new string[0];
		
		public static FormatResult Translate(sydatiaWebservicesv11.FormattedAddressResultType formattedAddressResultType)
		{
			// Exceptions from the constructor are rethrown unchanged to the caller.
			try
			{
				return new FormatResult(formattedAddressResultType);
			}
			catch (System.Exception)
			{
				throw;
			}
		}

		private FormatResult(sydatiaWebservicesv11.FormattedAddressResultType formattedAddressResultType)
		{
			// A null result leaves Lines an empty array and Error null; otherwise the labels are
			// copied into a new array.
			if (formattedAddressResultType != null)
			{
      if (formattedAddressResultType.Error != null)
      {
        Error = FormatResultError.Translate(formattedAddressResultType.Error);
      }
      lines = new string[formattedAddressResultType.Label.Length];
      for (int i = 0; i < formattedAddressResultType.Label.Length; i++)
      {
        lines[i] = formattedAddressResultType.Label[i];
      }
     }
		}

		/// <summary>
		/// The internal array itself is returned, so changes a caller makes are seen by this
		/// object.
		/// </summary>
		public string[] Lines
		{
			get
			{
				return lines;
			}
		}
	}
}

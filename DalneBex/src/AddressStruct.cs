/*
 * Holds one postal address as public string fields plus a prefix, and formats it into a four-line
 * text block. Both the prefix setter and Text() write an emptiness flag. TestConsts supplies an
 * all-empty instance and two filled sample addresses built with object initializers.
 */
using System;
using System.Runtime.InteropServices;














namespace DalneBex
{
    /// <summary>
    /// A value type: assigning or passing it copies every field, including the private emptiness
    /// flag, so changes made to a copy do not reach the original.
    /// </summary>
    [ComVisible(false)]
    public struct AddressStruct
    {
        /// <summary>
        /// Written by the NamePrefix setter from the prefix length and by Text() from the FirstName
        /// length; whichever ran last decides IsEmpty.
        /// </summary>
        bool _isEmpty;
        string _namePrefix;
        public string FirstName;
        public string LastName;
        public string CompanyName;
        public string StreetName;
        public string Hn;
        public string Box;
        public string Postalcode;
        public string Municipality;

        public bool IsEmpty { get { return _isEmpty; } }
        public string NamePrefix
        {
            get { return _namePrefix; }
            // Reads Length, so assigning null throws NullReferenceException; an empty prefix marks
            // the struct empty.
            set{ _namePrefix = value; _isEmpty = _namePrefix.Length == 0; }
        }

        /// <summary>
        /// Returns four lines: prefix and names, company, street with number and box, postal code
        /// with municipality. It returns an empty string whenever FirstName is empty, even if other
        /// parts are filled, and throws if FirstName is null. IsEmpty then tells whether it did.
        /// </summary>
        public string Text()
        {
            _isEmpty = FirstName.Length == 0;
            if (FirstName.Length == 0)
                return string.Empty;
            // For Address1 this gives "Dhr Pieter Peeters", "ACME NV", "Avenue de la Loi 16 " with
            // a trailing space from the empty Box, and "1000 Bruxelles", joined by
            // Environment.NewLine.
            return  NamePrefix + " " + FirstName + " " + LastName + Environment.NewLine
                     + CompanyName + Environment.NewLine
                     + StreetName + " " + Hn + " " + Box + Environment.NewLine
                     + Postalcode + " " + Municipality;
        }
        /// <summary>
        /// Goes through the NamePrefix setter first, so IsEmpty becomes true; afterwards every
        /// field is an empty string, so Text() returns empty instead of throwing.
        /// </summary>
        public void Clear()
        {
            NamePrefix = string.Empty;
            FirstName = string.Empty;
            LastName = string.Empty;
            CompanyName = string.Empty;
            StreetName = string.Empty;
            Hn = string.Empty;
            Box = string.Empty;
            Postalcode = string.Empty;
            Municipality = string.Empty;
        }

    }
	class TestConsts
	{
        /// <summary>
        /// The object initializers assign NamePrefix through its setter, so this instance starts
        /// with IsEmpty true and the two samples below start with it false.
        /// </summary>
        public static AddressStruct Empty = new AddressStruct()
        {
            NamePrefix = string.Empty,
            FirstName = string.Empty,
            LastName = string.Empty,
            CompanyName = string.Empty,
            StreetName = string.Empty,
            Hn = string.Empty,
            Box = string.Empty,
            Postalcode = string.Empty,
            Municipality = string.Empty,
        };

        public static AddressStruct Address1 = new AddressStruct()
        {
            NamePrefix = "Dhr",
            FirstName = "Pieter",
            LastName = "Peeters",
            CompanyName = "ACME NV",
            StreetName = "Avenue de la Loi",
            Hn = "16",
            Box = "",
            Postalcode = "1000",
            Municipality = "Bruxelles",
        };
        public static AddressStruct Address2 = new AddressStruct()
        {
            NamePrefix = "Dhr",
            FirstName = "John",
            LastName = "Travolta",
            CompanyName = "Cinema",
            StreetName = "Avenue de la Glisse",
            Hn = "91",
            Box = "",
            Postalcode = "1000",
            Municipality = "Bruxelles",
        };
	}
}

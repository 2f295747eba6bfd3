/*
 * Numbers the address parts that data fields can be mapped to, from name prefix to PO box, as
 * values 1 to 12 with no zero member.
 */
using System;
using System.Runtime.InteropServices;
using Word = Microsoft.Office.Interop.Word;

namespace DalneBex
{
	[Serializable]
	[ComVisible(false)]
    public enum SydatiaMappedDataFields:int
    {
        bNamePrefix = 1,
		bFirstName = 2,
		bLastName = 3,
		bCompanyName = 4,
		bStreetName = 5,
		bHouseNumber = 6,
		bBox = 7,
		bUnstructuredDeliveryPointLocation = 8,
		bPostalCode = 9,
		bMunicipality = 10,
		bCountryName = 11,
		bPoBox = 12
    }
}

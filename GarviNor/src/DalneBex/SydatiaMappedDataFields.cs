/*
 * Address data fields numbered from 1, so no member has the default value 0; counting up, bPoBox
 * ends at 12.
 */
using System;
using System.Runtime.InteropServices;

namespace DalneBex
{
    [Serializable]
    [ComVisible(false)]
    public enum SydatiaMappedDataFields
    {
        bNamePrefix = 1,
        bFirstName,
        bLastName,
        bCompanyName,
        bStreetName,
        bHouseNumber,
        bBox,
        bUnstructuredDeliveryPointLocation,//8
        bPostalCode,
        bMunicipality,
        bCountryName,
        bPoBox
    }
}

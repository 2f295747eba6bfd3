/*
 * Delegates that report a changed address, or a change to one field of it, together with the enum
 * naming that field. Besides address data fields, the enum has entries for initialising, clearing,
 * status, validation and for which error, link or message to show, so one handler signature covers
 * data and display changes alike.
 */
using System.Runtime.InteropServices;
using DalneBex.WebService;
namespace DalneBex.Model
{
    public delegate void AddressChangedEventHandler(Address newAddress);

    public delegate void AddressFieldChangedEventHandler(Address address, AddressField field);

    [ComVisible(false)]
    public enum AddressField
    {
        /// <summary>
        /// Init is 0, and each later member counts up by one.
        /// </summary>
        Init = 0,
        Clear,
        AddressStatus,
        ValidateAddresses,
        OutlookContact,
        Greeting,
        FirstName,
        LastName,
        CompanyName,
        IsPoBox,
        PoBox,
        StreetName,
        Hn,
        BoxPrefix,
        Box,
        PostalCode,
        Municipality,
        Score,
        CountryCode,
        CountryName,
        AddressType,
        UnstructuredRecipientName,
        UnstructuredOrganisationIdentification,
        UnstructuredDeliveryPointLocation,
        UnstructuredPostalCodeMunicipality,
        Unstructured,
        UnstructuredLine1,
        UnstructuredLine2,
        UnstructuredLine3,
        UnstructuredLine4,
        UnstructuredLine5,
        UnstructuredLine6,
        UnstructuredLine7,
        ShowNotRecognizedError,
        ShowCountryNotSupportedError,
        ShowAlternativesLink,
        ShowCongratsMessage
    }
}

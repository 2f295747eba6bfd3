/*
 * The address component a web service result refers to; 0 means Unknown and 1 means no component.
 */
using System;

namespace DalneBex.WebService
{
    [Serializable]
    public enum ResultComponentRef
    {
        Unknown = 0,
        Nothing = 1,
        StreetName = 2,
        StreetNumber = 3,
        PostalCode = 4,
        MunicipalityName = 5,
        BoxNumber = 6,
        UnstructuredDeliveryPointLocation = 7,
        UnstructuredPostalCodeMunicipality = 8
    }
}

namespace DalneBex.OfficeUtils
{
    /// <summary>
    /// Word's mapped mail-merge fields (the values of Word's WdMappedDataFields) that stand for an
    /// address field; wdUndefined where Word has none.
    /// </summary>
    public enum WdMappedDataFields
    {
        wdUndefined = 0,
        wdCourtesyTitle = 2,
        wdFirstName = 3,
        wdLastName = 5,
        wdCompany = 9,
        wdAddress1 = 10,
        wdAddress2 = 11,
        wdCity = 12,
        wdPostalCode = 14,
        wdCountryRegion = 15
    }
}

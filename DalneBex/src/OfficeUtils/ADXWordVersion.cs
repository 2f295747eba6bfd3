namespace DalneBex.OfficeUtils
{
    /// <summary>
    /// Word releases the add-in tells apart (AddinModule.WordVersion), in release order so they
    /// can be compared; vUnknown until the version has been read.
    /// </summary>
    public enum ADXWordVersion
    {
        vUnknown = 0,
        v2000 = 1,
        v2002 = 2,
        v2003 = 3,
        v2007 = 4,
        v2010 = 5,
        v2013 = 6,
        v2016 = 7
    }
}

namespace DalneBex.Model
{
    /// <summary>
    /// Values of Address.ShowAlternativesLink: no alternatives link, the link shown as an error
    /// (the address was not recognized), or as valid alternative addresses.
    /// </summary>
    public static class AlternativesLinkType
    {
        public const int None = 0;
        public const int Error = 1;
        public const int Valid = 2;
    }
}

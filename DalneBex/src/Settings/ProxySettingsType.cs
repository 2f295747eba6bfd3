namespace DalneBex.Settings
{
    /// <summary>
    /// How the add-in reaches the internet: the proxy the system detects, the system's proxy, or
    /// the address and port the user typed.
    /// </summary>
    public enum ProxySettingsType
    {
        AutoDetectProxy = 0,
        SystemProxy = 1,
        ManualProxy = 2
    }
}

namespace OBROVIK.Utility.DomainModel.SystemConfiguration.Enums
{
    /// <summary>
    /// Lowest TLS version the server accepts. Tls10, Tls11 and Tls12 are 0, 1 and 2: the launcher
    /// compares the number with its registry table (TLS 1.0 = 0, 1.1 = 1, 1.2 = 2) and enables every
    /// version at or above it. Unknown marks a setting never stored (the launcher then takes Tls11);
    /// UseDefaultProtocol lies below every version, so none is switched off.
    /// </summary>
    public enum SslProtocol
    {
        UseDefaultProtocol = -2,
        Unknown = -1,
        Tls10 = 0,
        Tls11 = 1,
        Tls12 = 2
    }
}

namespace VELRITIX.Utility.DomainModel.DeviceRemoteSettings
{
    /// <summary>
    /// How far a device checks the server certificate automatically, as a template stores it: the
    /// number is how many of the checks, in the order validity period, server identity, chain,
    /// revocation, are on (None: no check).
    /// </summary>
    public enum ServerAutoCertification
    {
        None = 0,
        ValidityPeriod = 1,
        ServerIdentity = 2,
        Chain = 3,
        Revocation = 4
    }
}

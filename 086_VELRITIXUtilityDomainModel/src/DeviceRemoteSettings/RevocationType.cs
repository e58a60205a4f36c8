namespace VELRITIX.Utility.DomainModel.DeviceRemoteSettings
{
    /// <summary>
    /// How the device checks certificate revocation. The names match the device's REVOCATION_TYPE
    /// member for member, because callers convert between the two by name (Enum.TryParse).
    /// </summary>
    public enum RevocationType
    {
        OCSP,
        CRL,
        OCSR_CRL
    }
}

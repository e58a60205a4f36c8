namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Licence state of a HyPAS application. The order follows HyPASLicenseType, which callers cast to it.
    /// </summary>
    public enum LicenseType
    {
        NotUsed,
        Trial,
        Official,
        Unknown
    }
}

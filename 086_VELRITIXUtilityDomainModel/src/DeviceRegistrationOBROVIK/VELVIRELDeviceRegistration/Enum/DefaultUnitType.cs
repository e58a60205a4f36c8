namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Kind of a default unit entry.
    /// </summary>
    public enum DefaultUnitType
    {
        Standard,
        LegacyScan,
        Ocr,
        ImageLogGenerator
    }
}

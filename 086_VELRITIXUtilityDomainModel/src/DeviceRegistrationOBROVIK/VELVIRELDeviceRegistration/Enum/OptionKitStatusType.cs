namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Whether an option kit is enabled on the device.
    /// </summary>
    public enum OptionKitStatusType
    {
        Disable,
        Enable
    }
}

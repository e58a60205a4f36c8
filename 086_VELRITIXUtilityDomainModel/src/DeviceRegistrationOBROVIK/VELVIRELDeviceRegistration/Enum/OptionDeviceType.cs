namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Kind of option device whose serial number is reported.
    /// The code names none of its members.
    /// </summary>
    public enum OptionDeviceType
    {
    }
}

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Kind of a default unit entry.
    /// The code names none of its members.
    /// </summary>
    public enum DefaultUnitType
    {
    }
}

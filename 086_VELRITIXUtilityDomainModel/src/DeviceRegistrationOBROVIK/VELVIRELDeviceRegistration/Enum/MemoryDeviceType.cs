namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Kind of memory device (storage) fitted in the device.
    /// The code names none of its members.
    /// </summary>
    public enum MemoryDeviceType
    {
    }
}

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Kind of USB device connected to the device.
    /// The code names none of its members.
    /// </summary>
    public enum USBDeviceType
    {
    }
}

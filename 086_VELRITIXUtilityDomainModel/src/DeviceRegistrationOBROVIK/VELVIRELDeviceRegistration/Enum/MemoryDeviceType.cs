namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum
{
    /// <summary>
    /// Kind of memory or storage device fitted in the device.
    /// </summary>
    public enum MemoryDeviceType
    {
        TotalMemory,
        RamDisk,
        Hdd,
        Ssd,
        MemoryCard,
        SdCard,
        Usb
    }
}

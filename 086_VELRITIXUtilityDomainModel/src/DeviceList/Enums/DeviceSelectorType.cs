namespace VELRITIX.Utility.DomainModel.DeviceList.Enums
{
    /// <summary>
    /// Which device field identifies the devices in an imported list.
    /// </summary>
    public enum DeviceSelectorType
    {
        IpAddress,
        HostName,
        SerialNumber
    }
}

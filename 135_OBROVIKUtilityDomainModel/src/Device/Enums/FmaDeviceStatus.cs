namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// Status an FMA device controller reports for a device.
    /// </summary>
    public enum FmaDeviceStatus
    {
        None = 0,
    }
}

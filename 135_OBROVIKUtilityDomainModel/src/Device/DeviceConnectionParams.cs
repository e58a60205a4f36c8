namespace OBROVIK.Utility.DomainModel.Device
{
    /// <summary>
    /// DeviceConnectionParams.
    /// </summary>
    public class DeviceConnectionParams
    {
    }
}

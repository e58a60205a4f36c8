using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device.Alerts
{
    /// <summary>
    /// An alert that is currently active on a device.
    /// </summary>
    [DataContract(Name = "currentDeviceAlert")]
    public class CurrentDeviceAlert : DeviceAlert
    {
    }
}

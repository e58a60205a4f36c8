using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device.Alerts
{
    /// <summary>
    /// An alert of a device (see <see cref="CurrentDeviceAlert"/>).
    /// </summary>
    [DataContract(Name = "deviceAlert")]
    public class DeviceAlert : CurrentDeviceAlert
    {
    }
}

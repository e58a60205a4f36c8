using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device.Alerts
{
    /// <summary>
    /// An alert that is currently active on a device, with the time it was received.
    /// </summary>
    [DataContract(Name = "currentDeviceAlert")]
    public class CurrentDeviceAlert : DeviceAlert
    {
        [DataMember(Name = "receiveTime")]
        public DateTime ReceiveTime { get; set; }
    }
}

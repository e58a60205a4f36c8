using System.Runtime.Serialization;

using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Utility.DomainModel.Discovery {

    /// <summary>
    /// Broadcast Discovery Details
    /// </summary>
    [DataContract(Name = "broadcastDiscoveryDetails")]
    public class BroadcastDiscoveryDetails {
        /// <summary>
        /// Device Connection Params
        /// </summary>
        [DataMember(Name = "deviceConnectionParams")]
        public DeviceConnectionParams? DeviceConnectionParams { get; set; }

        /// <summary>
        /// Schedule Trigger
        /// </summary>
        [DataMember(Name = "scheduleTrigger")]
        public TaskTrigger ScheduleTrigger { get; set; }

        /// <summary>
        /// Schedule
        /// </summary>
        [DataMember(Name = "schedule")]
        public DiscoverySchedule? Schedule { get; set; }
    }
}

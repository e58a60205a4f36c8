/*
 * Holds one count, serialized as changedCount, of network device settings that were changed.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.Device
{
    [DataContract(Name = "networkSettings")]
    public class DeviceNetworkSettingsMaintenanceInformation
    {
        [DataMember(Name = "changedCount")]
        public long ChangedCount { get; set; }
    }
}

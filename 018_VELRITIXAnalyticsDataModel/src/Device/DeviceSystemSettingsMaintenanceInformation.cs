/*
 * Holds one count, serialized as changedCount, of system device settings that were changed.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.Device
{
    [DataContract(Name = "systemSettings")]
    public class DeviceSystemSettingsMaintenanceInformation
    {
        [DataMember(Name = "changedCount")]
        public long ChangedCount { get; set; }
    }
}

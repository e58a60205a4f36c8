/*
 * Holds one count, serialized as changedCount, of default device settings that were changed.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.Device
{
    [DataContract(Name = "defaultSettings")]
    public class DeviceDefaultSettingsMaintenanceInformation
    {
        [DataMember(Name = "changedCount")]
        public long ChangedCount { get; set; }
    }
}

/*
 * Counts changed advanced device settings and lists them as long identifiers. ChangedProperties
 * starts as an empty list, not null, when the object is built with new.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.Device
{
    [DataContract(Name = "advancedSettings")]
    public class DeviceAdvancedSettingsMaintenanceInformation
    {
        [DataMember(Name = "changedCount")]
        public long ChangedCount { get; set; }

        [DataMember(Name = "changedProperties")]
        public IEnumerable<long> ChangedProperties { get; set; } = new List<long>();
    }
}

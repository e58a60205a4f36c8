/*
 * Analytics payload tagged DataModelType.AdvancedSettings by its base constructor, carrying a
 * change count and the changed properties as long values.
 */
using OBROVIK.Analytics.DataModel;
using System.Collections.Generic;

namespace VELRITIX.Analytics.DataCollector.Models
{
    public class DeviceAdvancedSettingsInformation : CollectorInfo
    {
        public DeviceAdvancedSettingsInformation() : base(DataModelType.AdvancedSettings)
        {
        }

        public long ChangedCount { get; set; }
        public IEnumerable<long> ChangedProperties { get; set; }

    }
}

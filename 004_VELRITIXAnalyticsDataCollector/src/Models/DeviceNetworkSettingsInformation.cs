/*
 * Analytics payload tagged DataModelType.NetworkSettings by its base constructor, carrying only a
 * change count.
 */
using OBROVIK.Analytics.DataModel;

namespace VELRITIX.Analytics.DataCollector.Models
{
    public class DeviceNetworkSettingsInformation : CollectorInfo
    {
        public DeviceNetworkSettingsInformation() : base(DataModelType.NetworkSettings)
        {
        }

        public long ChangedCount { get; set; }
    }
}

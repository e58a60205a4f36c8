/*
 * Analytics payload tagged DataModelType.SystemSettings by its base constructor, carrying only a
 * change count.
 */
using OBROVIK.Analytics.DataModel;

namespace VELRITIX.Analytics.DataCollector.Models
{
    public class DeviceSystemSettingsInformation : CollectorInfo
    {
        public DeviceSystemSettingsInformation() : base(DataModelType.SystemSettings)
        {
        }

        public long ChangedCount { get; set; }
    }
}

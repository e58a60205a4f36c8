/*
 * Analytics payload tagged DataModelType.DefaultSettings by its base constructor, carrying only a
 * change count.
 */
using OBROVIK.Analytics.DataModel;

namespace VELRITIX.Analytics.DataCollector.Models
{
    public class DeviceDefaultSettingsInformation : CollectorInfo
    {
        public DeviceDefaultSettingsInformation() : base(DataModelType.DefaultSettings)
        {
        }

        public long ChangedCount { get; set; }
    }
}

/*
 * Records how many system device settings have changed, using the data collector's SYSTEM settings
 * count, and appends the result to the caller's model. The model must not be null, since it is
 * dereferenced and returned.
 */
using VELRITIX.Analytics.DataCollector.Abstract;
using VELRITIX.Analytics.DataCollector.Models;
using VELRITIX.Analytics.DataCollector.Models.Enum;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Analytics.DataCollector.Device
{
    public class DeviceSystemSettingsInfoCollector : IAnalyticsDataCollector
    {
        public DataCollectorInfo GetAnalyticsInformation(System.DateTime? FromTime, DataCollectorInfo model = null)
        {
            var deviceCollector = IoC.Instance().Get<IDataCollector>();
            var systemProperties = new DeviceSystemSettingsInformation();
            systemProperties.ChangedCount = deviceCollector.GetDeviceSettingsCount(DeviceSettingsType.SYSTEM);
            model.CollectedInformation.Add(systemProperties);
            return model;
        }
    }
}

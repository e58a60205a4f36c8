/*
 * Records how many network device settings have changed, using the data collector's NETWORK
 * settings count, and appends the result to the caller's model. The model must not be null, since
 * it is dereferenced and returned.
 */
using VELRITIX.Analytics.DataCollector.Abstract;
using VELRITIX.Analytics.DataCollector.Models;
using VELRITIX.Analytics.DataCollector.Models.Enum;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Analytics.DataCollector.Device
{
    public class DeviceNetworkSettingInfoCollector : IAnalyticsDataCollector
    {
        public DataCollectorInfo GetAnalyticsInformation(System.DateTime? FromTime, DataCollectorInfo model = null)
        {
            var deviceCollector = IoC.Instance().Get<IDataCollector>();
            var networkProperties = new DeviceNetworkSettingsInformation();
            networkProperties.ChangedCount = deviceCollector.GetDeviceSettingsCount(DeviceSettingsType.NETWORK);
            model.CollectedInformation.Add(networkProperties);
            return model;
        }
    }
}

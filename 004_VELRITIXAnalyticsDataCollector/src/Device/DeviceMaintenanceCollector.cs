/*
 * Records the total device count and the lightweight base-information list per device, each from
 * its own data collector call, and appends them to the caller's model. A null model would fail
 * when its CollectedInformation is used.
 */
using OBROVIK.Analytics.DataModel;
using VELRITIX.Analytics.DataCollector.Abstract;
using OBROVIK.Utility.Ioc;
using VELRITIX.Analytics.DataCollector.Models;

namespace VELRITIX.Analytics.DataCollector.Device
{
    public class DeviceMaintenanceCollector : IAnalyticsDataCollector
    {
        public DataCollectorInfo GetAnalyticsInformation(System.DateTime? FromTime, DataCollectorInfo model = null)
        {
            var deviceCollector = IoC.Instance().Get<IDataCollector>();
            var deviceModelInformation = new DeviceMaintenanceInformation();
            deviceModelInformation.TotalDevicesCount = deviceCollector.GetCountofDevices();
            deviceModelInformation.DeviceModelsInformation = deviceCollector.GetDeviceBaseInfoLight();
            model.CollectedInformation.Add(deviceModelInformation);
            return model;
        }
    }
}

/*
 * Analytics payload tagged DataModelType.DeviceInfo by its base constructor, holding a total
 * device count and a list of DeviceBaseInfoLight records.
 */
using OBROVIK.Analytics.DataModel;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.Analytics.DataCollector.Models
{
    public class DeviceMaintenanceInformation : CollectorInfo
    {
        public DeviceMaintenanceInformation() : base(DataModelType.DeviceInfo)
        {
        }

        public long TotalDevicesCount { get; set; }
        public List<DeviceBaseInfoLight> DeviceModelsInformation { get; set; }
    }
}

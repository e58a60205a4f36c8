/*
 * Serializes collected network settings data into a JSON maintenance record for the
 * DeviceNetworkSettingsMaintenance type, copying only the change count.
 */
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataModel.Attributes;
using OBROVIK.Analytics.DataProcessor.Processors;
using Newtonsoft.Json;
using VELRITIX.Analytics.DataModel.Device;

namespace VELRITIX.Analytics.DataProcessor.Processors.Concrete_Processors
{

    [ProcessorType(DataModelType.DeviceNetworkSettingsMaintenance)]
    internal class DeviceNetworkSettingsDataProcessor : BaseDataProcessor<DeviceNetworkSettingsInformation>
    {
        public DeviceNetworkSettingsDataProcessor() : base(DataModelType.DeviceNetworkSettingsMaintenance) { }

        protected override string GetSerializedDataModel(DeviceNetworkSettingsInformation collectorModel)
        {
            // A zero count produces a default-constructed record, while any nonzero count is
            // copied as it is.
            if (collectorModel.ChangedCount == 0)
            {
                return JsonConvert.SerializeObject(new DeviceNetworkSettingsMaintenanceInformation());
            }
            else
            {
                return JsonConvert.SerializeObject(new DeviceNetworkSettingsMaintenanceInformation
                {
                    ChangedCount = collectorModel.ChangedCount
                });
            }
        }
    }
}

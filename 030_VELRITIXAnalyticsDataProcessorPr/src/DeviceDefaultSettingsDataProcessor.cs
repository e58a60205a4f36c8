/*
 * Serializes collected default settings data into a JSON maintenance record for the
 * DeviceDefaultSettingsMaintenance type, copying only the change count.
 */
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataModel.Attributes;
using OBROVIK.Analytics.DataProcessor.Processors;
using Newtonsoft.Json;
using VELRITIX.Analytics.DataModel.Device;

namespace VELRITIX.Analytics.DataProcessor.Processors.Concrete_Processors
{
    [ProcessorType(DataModelType.DeviceDefaultSettingsMaintenance)]
    internal class DeviceDefaultSettingsDataProcessor : BaseDataProcessor<DeviceDefaultSettingsInformation>
    {
        public DeviceDefaultSettingsDataProcessor() : base(DataModelType.DeviceDefaultSettingsMaintenance) { }

        protected override string GetSerializedDataModel(DeviceDefaultSettingsInformation collectorModel)
        {
            // A zero count produces a default-constructed record, while any nonzero count is
            // copied as it is.
            if (collectorModel.ChangedCount == 0)
            {
                return JsonConvert.SerializeObject(new DeviceDefaultSettingsMaintenanceInformation());
            }
            else
            {
                return JsonConvert.SerializeObject(new DeviceDefaultSettingsMaintenanceInformation
                {
                    ChangedCount = collectorModel.ChangedCount
                });
            }
        }
    }
}

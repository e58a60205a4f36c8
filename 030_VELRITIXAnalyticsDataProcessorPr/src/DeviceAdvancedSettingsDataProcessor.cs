/*
 * Serializes collected advanced settings changes into a JSON maintenance record for the
 * DeviceAdvancedSettingsMaintenance type. A zero change count yields a default record; otherwise
 * the count and the changed properties are copied across.
 */
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataModel.Attributes;
using OBROVIK.Analytics.DataProcessor.Processors;
using Newtonsoft.Json;
using VELRITIX.Analytics.DataModel.Device;

namespace VELRITIX.Analytics.DataProcessor.Processors.Concrete_Processors
{
    [ProcessorType(DataModelType.DeviceAdvancedSettingsMaintenance)]
    internal class DeviceAdvancedSettingsDataProcessor : BaseDataProcessor<DeviceAdvancedSettingsInformation>
    {
        public DeviceAdvancedSettingsDataProcessor() : base(DataModelType.DeviceAdvancedSettingsMaintenance) { }

        protected override string GetSerializedDataModel(DeviceAdvancedSettingsInformation collectorModel)
        {
            // With no changes, the changed properties are not copied either, so the JSON holds
            // only the record's default values.
            if (collectorModel.ChangedCount == 0)
            {
                return JsonConvert.SerializeObject(new DeviceAdvancedSettingsMaintenanceInformation());
            }
            else
            {
                return JsonConvert.SerializeObject(new DeviceAdvancedSettingsMaintenanceInformation
                {
                    ChangedCount = collectorModel.ChangedCount,
                    ChangedProperties = collectorModel.ChangedProperties
                });
            }
        }
    }
}

/*
 * Serializes collected system settings data into a JSON maintenance record for the
 * DeviceSystemSettingsMaintenance type, copying only the change count.
 */
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataModel.Attributes;
using OBROVIK.Analytics.DataProcessor.Processors;
using Newtonsoft.Json;
using VELRITIX.Analytics.DataModel.Device;

namespace VELRITIX.Analytics.DataProcessor.Processors.Concrete_Processors
{
    [ProcessorType(DataModelType.DeviceSystemSettingsMaintenance)]
    internal class DeviceSystemSettingsDataProcessor : BaseDataProcessor<DeviceSystemSettingsInformation>
    {
        public DeviceSystemSettingsDataProcessor() : base(DataModelType.DeviceSystemSettingsMaintenance) { }
        /// <summary>
        /// When the change count is zero, a default-constructed record is serialized; otherwise
        /// only ChangedCount is set on the output.
        /// </summary>
        protected override string GetSerializedDataModel(DeviceSystemSettingsInformation collectorModel)
        {
            if (collectorModel.ChangedCount == 0)
            {
                return JsonConvert.SerializeObject(new DeviceSystemSettingsMaintenanceInformation());
            }
            else
            {
                return JsonConvert.SerializeObject(new DeviceSystemSettingsMaintenanceInformation
                {
                    ChangedCount = collectorModel.ChangedCount
                });
            }
        }
    }
}

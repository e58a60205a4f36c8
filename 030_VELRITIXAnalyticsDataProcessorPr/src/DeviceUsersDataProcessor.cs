/*
 * Serializes collected device users data into a JSON maintenance record for the
 * DeviceUsersMaintenance type. It includes the usage count and the preferences as integers, unless
 * the feature went unused.
 */
using System.Linq;
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataModel.Attributes;
using OBROVIK.Analytics.DataProcessor.Processors;
using Newtonsoft.Json;
using VELRITIX.Analytics.DataModel.DeviceUsers;

namespace VELRITIX.Analytics.DataProcessor.Processors.Concrete_Processors
{
    [ProcessorType(DataModelType.DeviceUsersMaintenance)]
    internal class DeviceUsersDataProcessor : BaseDataProcessor<DeviceUsersInformation>
    {
        public DeviceUsersDataProcessor() : base(DataModelType.DeviceUsersMaintenance)
        {
        }

        protected override string GetSerializedDataModel(DeviceUsersInformation collectorModel)
        {
            // With zero usage, the preferences are dropped as well, and only the default record is
            // written.
            if (collectorModel.DeviceUsersUsedCount == 0)
            {
                return JsonConvert.SerializeObject(new DeviceUsersMaitenanceInformation());
            }

            return JsonConvert.SerializeObject(new DeviceUsersMaitenanceInformation
            {
                DeviceUsersUsedCount = collectorModel.DeviceUsersUsedCount,
                Preferences = collectorModel.Preferences.Select(pref => (int)(pref)).ToList()
            });
        }
    }
}

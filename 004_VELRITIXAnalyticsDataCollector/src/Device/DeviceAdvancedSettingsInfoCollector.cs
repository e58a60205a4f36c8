/*
 * Reports which advanced device settings are changed by policy tasks, plus a stored count of
 * changed advanced settings. It gathers property IDs from the first SetAdvance operation of each
 * policy task and keeps only those the data collector lists as advanced properties. The caller
 * must supply a non-null model, which receives the result and is returned.
 */
using VELRITIX.Analytics.DataCollector.Abstract;
using VELRITIX.Analytics.DataCollector.Models;
using VELRITIX.Analytics.DataCollector.Models.Enum;
using OBROVIK.Analytics.DataModel;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using System.Linq;


namespace VELRITIX.Analytics.DataCollector.Device
{
    public class DeviceAdvancedSettingsInfoCollector : IAnalyticsDataCollector
    {
        public DataCollectorInfo GetAnalyticsInformation(System.DateTime? FromTime, DataCollectorInfo model = null)
        {
            var deviceCollector = IoC.Instance().Get<IDataCollector>();
            var advancedProperties = new DeviceAdvancedSettingsInformation();

            var availablePropertyIDs = deviceCollector.GetSettingProperties(DeviceSettingsType.ADVANCED);

            var tasks = deviceCollector.GetAllPersistentTasks().Where(task => task.TaskType == TaskType.Policy);
            var changedPropertieIDs = new System.Collections.Generic.List<int>();
            foreach (var task in tasks)
            {
                var taskObj = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);
                if (taskObj != null)
                {
                    // Later SetAdvance operations in the same task are not read, and tasks without
                    // one are skipped.
                    var advSettinsOperation = taskObj.Operations.FirstOrDefault(operation => operation.Type == OperationType.SetAdvance);
                    if (advSettinsOperation == null)
                    {
                        continue;
                    }
                    var advSettings =
                        JsonConvert.DeserializeObject<SetDeviceSettingsInformation>(advSettinsOperation.Parameters);
                    if (advSettings != null)
                    {
                        // Except is a set operation, so only IDs not yet in the list are added,
                        // each once, which keeps the list free of duplicates.
                        changedPropertieIDs.AddRange(advSettings.Values.Keys.Except(changedPropertieIDs));
                    }
                }
            }
            // Keeps only known advanced property IDs, in their available order: available {10, 11,
            // 12} and changed {11, 99} give [11].
            var changedProperty = availablePropertyIDs.Intersect(changedPropertieIDs);
            advancedProperties.ChangedProperties = changedProperty.Select(property => (long)property).ToList();
            // Taken from a separate count query, not from the task scan above.
            advancedProperties.ChangedCount = deviceCollector.GetDeviceSettingsCount(DeviceSettingsType.ADVANCED);
            model.CollectedInformation.Add(advancedProperties);
            return model;
        }
    }
}

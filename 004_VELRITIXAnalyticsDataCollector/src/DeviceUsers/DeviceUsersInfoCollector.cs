/*
 * Builds device-user usage analytics for the shared result model. It scans every persistent task's
 * JSON definition for device-user operations, counts the tasks that contain any, and collects the
 * merge preference from each task's first submit-model operation. The model argument must be
 * non-null, because the result is added to its CollectedInformation and the same instance is
 * returned.
 */
using VELRITIX.Analytics.DataCollector.Abstract;
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace VELRITIX.Analytics.DataCollector.DeviceUsers
{
    /// <summary>
    /// Device Users Information Collector.
    /// </summary>
    public class DeviceUsersInfoCollector : IAnalyticsDataCollector
    {
        public DataCollectorInfo GetAnalyticsInformation(DateTime? FromTime, DataCollectorInfo model = null)
        {
            var deviceCollector = IoC.Instance().Get<IDataCollector>();
            var deviceUsersInformation = new DeviceUsersInformation();
            deviceUsersInformation.Preferences = new System.Collections.Generic.List<MergePreference>();


            // Tasks of any TaskType other than Persistent are dropped before scanning.
            var tasks = deviceCollector.GetAllPersistentTasks().Where(tsk => tsk.TaskType == TaskType.Persistent);
            var deviceUsersUsedCount = 0;
            foreach (var task in tasks)
            {
                var taskObj = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);
                // A definition that deserializes to null, such as the JSON literal null, is
                // skipped and not counted.
                if (taskObj != null)
                {
                    // Lazy filter over nine device-user operation types. It is never null and is
                    // re-evaluated by each Any and Where that follows.
                    var deviceUserstaskOperation = taskObj.Operations.Where(operation => operation.Type == OperationType.DeviceUsersSubmitModelToAllDevices
                    || operation.Type == OperationType.PushDeviceUsers
                    || operation.Type == OperationType.PushDeviceUsersToAllDevices || operation.Type == OperationType.DeviceUsersSubmitModelGUID
                    || operation.Type == OperationType.DeviceUsersSubmitModelToDevicesGUIDList || operation.Type == OperationType.DeviceUserCustomAttributeChange
                    || operation.Type == OperationType.DeviceUserAdAccountMapping || operation.Type == OperationType.DeviceUserAdAccountMappingGUIDList
                    || operation.Type == OperationType.DeviceUsersSubmitModel);
                    if (deviceUserstaskOperation != null && deviceUserstaskOperation.Any())
                    {
                        // One increment per task, not per operation: a task holding both a push
                        // operation and a submit-model operation adds 1.
                        deviceUsersUsedCount++;
                        var submitModelTask = deviceUserstaskOperation.Where(operation => operation.Type == OperationType.DeviceUsersSubmitModel);
                        if (submitModelTask != null && submitModelTask.Any())
                        {
                            // Only DeviceUsersSubmitModel parameters carry a preference, and only
                            // the first such operation is read, so Preferences may be shorter than
                            // the used count and can hold repeats.
                            var deviceUsers =
                                JsonConvert.DeserializeObject<SubmitModelParams>(submitModelTask.FirstOrDefault().Parameters);
                            if (deviceUsers != null)
                            {
                                deviceUsersInformation.Preferences.Add(deviceUsers.MergePreference);
                            }
                        }

                    }
                }
            }
            deviceUsersInformation.DeviceUsersUsedCount = deviceUsersUsedCount;
            model.CollectedInformation.Add(deviceUsersInformation);
            return model;
        }
    }
}

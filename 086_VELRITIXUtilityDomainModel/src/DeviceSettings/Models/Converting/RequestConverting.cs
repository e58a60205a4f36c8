/*
 * Builds scheduled task requests from UI task requests. The replication overloads share one helper
 * that names the task and adds a single ReplicateDeviceSettings operation carrying the request
 * parameters as JSON; each overload then attaches device or view targets. The other overloads take
 * the operation type, task type, parameter string and persistence from the caller. Every overload
 * replaces the Operations and Targets lists from the base conversion with new ones.
 */
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.TaskUi.Extension;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskUi;
using Newtonsoft.Json;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting
{
    public static class RequestConverting
    {
        /// <summary>
        /// Task name passed to the base UI conversion for every replication request.
        /// </summary>
        private static string scheduleTaskName = "SetDeviceSettings";

        //------------------------------------Device Settings Replication
        public static ScheduleTaskRequest Convert(this ScheduleTaskDeviceSettingsRequest request, string[] deviceIds)
        {
            ScheduleTaskRequest taskRequest = convert(request);

            // Each id becomes one Device target in array order; duplicates are not merged.
            foreach (var item in deviceIds)
                taskRequest.Targets.Add(new OperationTarget()
                {
                    Target = item,
                    TargetType = TargetType.Device
                });
            return taskRequest;
        }

        public static ScheduleTaskRequest Convert(this ScheduleTaskDeviceSettingsRequest request, int viewId)
        {
            ScheduleTaskRequest taskRequest = convert(request);

            // A view target carries the view id as its decimal text, so 7 becomes "7".
            taskRequest.Targets.Add(new OperationTarget()
            {
                Target = viewId.ToString(),
                TargetType = TargetType.View
            });
            return taskRequest;
        }
        private static ScheduleTaskRequest convert(ScheduleTaskDeviceSettingsRequest request)
        {
            var uiRequest = request as ScheduleTaskUiRequest;
            var taskRequest = uiRequest.Convert(scheduleTaskName);

            taskRequest.Persistent = true;
            taskRequest.TaskType = TaskType.SingleTask;
            // Fresh lists discard any operations or targets the base conversion produced, so
            // targets are added only after this helper returns.
            taskRequest.Operations = new List<Operation>();
            taskRequest.Targets = new List<OperationTarget>();

            // Must run before the serialization below so the JSON parameters carry the source
            // device id. This writes into the caller's Params object.
            request.Params.SourceDeviceId = request.ReplicateDeviceId;

            taskRequest.Operations.Add(new Operation()
            {
                Type = OperationType.ReplicateDeviceSettings,
                Parameters = JsonConvert.SerializeObject(request.Params)
            });

            taskRequest.SendNotification = uiRequest.IsNotified;

            return taskRequest;
        }

        //------------------------------------- Copy Device Settings Converting
        public static ScheduleTaskRequest Convert(this ScheduleTaskUiRequest request, IEnumerable<string> deviceIds, OperationType operationType, TaskType taskType, string operationParameters = null, bool isPersistent = true)
        {
            // Unlike the replication path, this call passes no task name.
            var taskRequest = request.Convert();

            // Persistent by default; callers pass false for a non-persistent task.
            taskRequest.Persistent = isPersistent;
            taskRequest.TaskType = taskType;
            taskRequest.Operations = new List<Operation>();
            taskRequest.Targets = new List<OperationTarget>();

            taskRequest.Operations.Add(new Operation()
            {
                Type = operationType,
                Parameters = operationParameters
            });

            foreach (var item in deviceIds)
                taskRequest.Targets.Add(new OperationTarget()
                {
                    Target = item,
                    TargetType = TargetType.Device
                });

            return taskRequest;
        }

        public static ScheduleTaskRequest Convert(this ScheduleTaskUiRequest request, int viewId, OperationType operationType, TaskType taskType, string operationParameters = null, bool isPersistent = true)
        {
            var taskRequest = request.Convert();

            taskRequest.Persistent = isPersistent;
            taskRequest.TaskType = taskType;
            taskRequest.Operations = new List<Operation>();
            // Adds a single View target, whereas the device overload above adds one target per id.
            taskRequest.Targets = new List<OperationTarget>{
                new OperationTarget()
                {
                    TargetType = TargetType.View,
                    Target = viewId.ToString()
                }
            };

            taskRequest.Operations.Add(new Operation()
            {
                Type = operationType,
                Parameters = operationParameters
            });

            return taskRequest;
        }
    }
}

using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.Common.Common
{
    /// <summary>
    /// Builds requests for tasks that run at once, without retries: one operation per operation
    /// type, each with the same parameters, named after the first operation type.
    /// </summary>
    public static class ScheduleTaskRequestHelper
    {
        /// <summary>
        /// A task on each of the devices.
        /// </summary>
        public static ScheduleTaskRequest CreateScheduleTaskRequest(IEnumerable<string> deviceIds, string createdByUserLogin,
            IEnumerable<OperationType> operationTypes, string parameters, bool persistent)
        {
            var targets = (deviceIds ?? Enumerable.Empty<string>())
                .Select(deviceId => new OperationTarget { Target = deviceId, TargetType = TargetType.Device });

            return Create(operationTypes, targets, parameters, TaskType.MassOperationOnDevices, createdByUserLogin, persistent);
        }

        /// <summary>
        /// A task on the devices of a view.
        /// </summary>
        public static ScheduleTaskRequest CreateScheduleTaskRequest(int viewId, string createdByUserLogin,
            IEnumerable<OperationType> operationTypes, string parameters, bool persistent)
        {
            var targets = new[] { new OperationTarget { Target = viewId.ToString(), TargetType = TargetType.View } };

            return Create(operationTypes, targets, parameters, TaskType.MassOperationOnDevices, createdByUserLogin, persistent);
        }

        /// <summary>
        /// A task of the given type on one target of the type with the given value (the Minezo import
        /// names its stored file so, which its worker reads as the operation's target).
        /// </summary>
        public static ScheduleTaskRequest CreateScheduleTaskRequest(IEnumerable<OperationType> operationTypes, TargetType targetType,
            string target, TaskType taskType, string createdByUserLogin, bool persistent)
        {
            var targets = new[] { new OperationTarget { Target = target, TargetType = targetType } };

            return Create(operationTypes, targets, null, taskType, createdByUserLogin, persistent);
        }

        private static ScheduleTaskRequest Create(IEnumerable<OperationType> operationTypes, IEnumerable<OperationTarget> targets,
            string parameters, TaskType taskType, string createdByUserLogin, bool persistent)
        {
            var operations = (operationTypes ?? Enumerable.Empty<OperationType>())
                .Select(type => new Operation { Type = type, Parameters = parameters })
                .ToList();

            return new ScheduleTaskRequest
            {
                TaskName = operations.FirstOrDefault()?.Type.ToString(),
                TaskType = taskType,
                Schedule = TaskTrigger.Immediately,
                Operations = operations,
                Targets = targets.ToList(),
                Persistent = persistent,
                CreatedBy = createdByUserLogin,
                Retries = 0,
                RetryInterval = 0
            };
        }
    }
}

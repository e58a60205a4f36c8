using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Utility.DomainModel.TaskUi.Extension
{
    /// <summary>
    /// Turns the scheduling part of a request from the UI into a task request for the task
    /// manager. Operations and targets start empty; the caller adds them.
    /// </summary>
    public static class ScheduleTaskUiRequestExtension
    {
        /// <summary>
        /// Copies name, description, schedule, retries, trigger, notification flag and creator.
        /// A given <paramref name="taskName"/> replaces the request's task name.
        /// </summary>
        public static ScheduleTaskRequest Convert(this ScheduleTaskUiRequest request, string taskName = null)
        {
            return new ScheduleTaskRequest
            {
                TaskName = taskName ?? request.TaskName,
                Description = request.Description,
                Schedule = request.Schedule,
                ScheduleTime = request.ScheduleTime,
                RecurringTaskSettings = request.RecurringTaskSettings,
                TriggerDefinition = request.TriggerDefinition,
                Retries = request.Retries,
                RetryInterval = request.RetryInterval,
                SendNotification = request.IsNotified,
                CreatedBy = request.CreatedBy,
                Operations = new List<Operation>(),
                Targets = new List<OperationTarget>(),
            };
        }
    }
}

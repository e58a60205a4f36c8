/*
 * Holds the scheduling fields a user interface sends for a task: name, description, trigger kind,
 * time, recurrence, trigger definition, retry settings, a notify flag and the creator. Unlike
 * ScheduleTaskRequest it has no task type, operations, targets or enabled flag, and no member has
 * an initializer, so every reference stays null until set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskUi
{
    /// <summary>
    /// Schedule task ui request.
    /// </summary>
    [DataContract(Name = "scheduleTaskUiRequest")]
    public class ScheduleTaskUiRequest
    {
        [DataMember(Name = "taskName")]
        public string TaskName { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "schedule")]
        public TaskTrigger Schedule { get; set; }

        [DataMember(Name = "scheduleTime")]
        public long? ScheduleTime { get; set; }

        [DataMember(Name = "recurringTaskSettings")]
        public RecurringTaskSettings RecurringTaskSettings { get; set; }

        [DataMember(Name = "triggerDefinition")]
        public TriggerDefinition TriggerDefinition { get; set; }

        [DataMember(Name = "retries")]
        public int Retries { get; set; }

        [DataMember(Name = "retryInterval")]
        public int RetryInterval { get; set; }

        /// <summary>
        /// Its key is "isNotified", where ScheduleTaskRequest uses "sendNotification".
        /// </summary>
        [DataMember(Name = "isNotified")]
        public bool IsNotified { get; set; }

        [DataMember(Name = "createdBy")]
        public string CreatedBy { get; set; }
    }
}

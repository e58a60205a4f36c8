/*
 * Describes one row of the task list: identity, type, creator, timing, progress, flags, trigger
 * event, targets and device ids. The times are longs and only FinishTime and StatusId are
 * nullable, so an unfinished task can have no finish time while its create, start and scheduled
 * times always hold a number, 0 if not set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Task list result.
    /// </summary>
    [DataContract(Name = "taskListResult")]
    public class TaskListResult
    {
        [DataMember(Name = "taskId")]
        public int TaskId { get; set; }

        [DataMember(Name = "taskName")]
        public string TaskName { get; set; }

        [DataMember(Name = "taskType")]
        public TaskType TaskType { get; set; }

        [DataMember(Name = "createdBy")]
        public string CreatedBy { get; set; }

        [DataMember(Name = "statusId")]
        public int? StatusId { get; set; }

        [DataMember(Name = "createTime")]
        public long CreateTime { get; set; }

        [DataMember(Name = "scheduledTime")]
        public long ScheduledTime { get; set; }

        [DataMember(Name = "startTime")]
        public long StartTime { get; set; }

        [DataMember(Name = "finishTime")]
        public long? FinishTime { get; set; }

        [DataMember(Name = "isEnabled")]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// An int with no range check here; nothing stops values outside 0 to 100.
        /// </summary>
        [DataMember(Name = "percentageDone")]
        public int PercentageDone { get; set; }

        [DataMember(Name = "isPersistent")]
        public bool IsPersistent { get; set; }

        [DataMember(Name = "viewName")]
        public string ViewName { get; set; }

        /// <summary>
        /// A plain enum, so a task with no trigger still reports AlertSeverity, the 0 member.
        /// </summary>
        [DataMember(Name = "triggerEvent")]
        public TriggerEventType TriggerEvent { get; set; }

        [DataMember(Name = "sendNotification")]
        public bool SendNotification { get; set; }

        [DataMember(Name = "targetTypeInfo")]
        public TargetTypeInfo TargetTypeInfo { get; set; }

        /// <summary>
        /// Raw text that this type never parses.
        /// </summary>
        [DataMember(Name = "jsonDefinitions")]
        public string JsonDefinitions { get; set; }

        [DataMember(Name = "targets")]
        public List<OperationTarget> Targets { get; set; }

        /// <summary>
        /// Lowercase property name matching its key, unlike the other members.
        /// </summary>
        [DataMember(Name = "deviceIds")]
        public List<string> deviceIds { get; set; }
    }
}

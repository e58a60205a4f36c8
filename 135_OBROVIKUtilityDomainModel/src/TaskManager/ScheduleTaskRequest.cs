/*
 * Describes a full request to schedule a task: name, type, trigger, timing, operations, targets,
 * retry and notification flags, optional automatic configuration sections and extra headers. The
 * collections start empty and IsEnabled starts true when the object is built with new; a
 * serializer that skips constructors, as DataContractSerializer does, leaves them null and false
 * when a key is missing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Schedule task request.
    /// </summary>
    [DataContract(Name = "scheduleTaskRequest")]
    public class ScheduleTaskRequest
    {
        [DataMember(Name = "taskName")]
        public string TaskName { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "taskType")]
        public TaskType TaskType { get; set; }

        [DataMember(Name = "schedule")]
        public TaskTrigger Schedule { get; set; }

        /// <summary>
        /// A nullable long, unlike the DateTime? in CreateTask; null means no time was given.
        /// </summary>
        [DataMember(Name = "scheduleTime")]
        public long? ScheduleTime { get; set; }

        [DataMember(Name = "recurringTaskSettings")]
        public RecurringTaskSettings RecurringTaskSettings { get; set; }

        [DataMember(Name = "triggerDefinition")]
        public TriggerDefinition TriggerDefinition { get; set; }

        [DataMember(Name = "operations")]
        public List<Operation> Operations { get; set; } = new List<Operation>();

        [DataMember(Name = "targets")]
        public List<OperationTarget> Targets { get; set; } = new List<OperationTarget>();

        [DataMember(Name = "persistent")]
        public bool Persistent { get; set; }

        [DataMember(Name = "isEnabled")]
        public bool IsEnabled { get; set; } = true;

        [DataMember(Name = "isSilent")]
        public bool IsSilent { get; set; }

        [DataMember(Name = "sendNotification")]
        public bool SendNotification { get; set; }

        [DataMember(Name = "createdBy")]
        public string CreatedBy { get; set; }

        /// <summary>
        /// Retries and RetryInterval are plain ints with no bounds checked here; both are 0 when
        /// not given.
        /// </summary>
        [DataMember(Name = "retries")]
        public int Retries { get; set; }

        [DataMember(Name = "retryInterval")]
        public int RetryInterval { get; set; }

        /// <summary>
        /// Feature configuration of an automatic configuration task.
        /// </summary>
        [DataMember(Name = "taskDefinition")]
        public TaskDefinition TaskDefinition { get; set; }

        /// <summary>
        /// Device settings of an automatic configuration task.
        /// </summary>
        [DataMember(Name = "deviceSettings")]
        public DeviceSettingsTaskDefinition DeviceSettings { get; set; }

        /// <summary>
        /// The default dictionary compares keys case-sensitively, so "Accept" and "accept" are two
        /// separate entries.
        /// </summary>
        [DataMember(Name = "headers")]
        public Dictionary<string, string> Headers { get; set; } = new Dictionary<string, string>();
    }
}

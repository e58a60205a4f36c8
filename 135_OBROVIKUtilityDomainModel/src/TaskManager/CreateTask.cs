/*
 * Describes a task to create or edit as a client posts it; property names are lowercase to match
 * their serialized keys, and the task body travels as a JSON string rather than as typed
 * operations.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// A task to create or edit: its definition as JSON, when it runs and who made it.
    /// </summary>
    [DataContract(Name = "createTask")]
    public class CreateTask
    {
        [DataMember(Name = "taskName")]
        public string taskName { get; set; }

        [DataMember(Name = "taskDescription")]
        public string taskDescription { get; set; }

        [DataMember(Name = "taskType")]
        public TaskType taskType { get; set; }

        [DataMember(Name = "isPersistent")]
        public bool isPersistent { get; set; }

        [DataMember(Name = "schedule")]
        public TaskTrigger schedule { get; set; }

        /// <summary>
        /// Nullable, so a task with no fixed time keeps null here instead of DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "scheduledTime")]
        public DateTime? scheduledTime { get; set; }

        [DataMember(Name = "isEnabled")]
        public bool isEnabled { get; set; }

        [DataMember(Name = "createdBy")]
        public string createdBy { get; set; }

        /// <summary>
        /// No initializer, so this list stays null unless the payload or the caller fills it.
        /// </summary>
        [DataMember(Name = "targets")]
        public List<OperationTarget> targets { get; set; }

        [DataMember(Name = "triggerDefinition")]
        public TriggerDefinition triggerDefinition { get; set; }

        /// <summary>
        /// Kept as raw text; nothing in this type parses or checks it.
        /// </summary>
        [DataMember(Name = "jsonDefinition")]
        public string jsonDefinition { get; set; }
    }
}

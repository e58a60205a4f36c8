/*
 * Pairs one task's list entry, a TaskListResult, with the per-device operation results of that
 * task.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Task details result.
    /// </summary>
    [DataContract(Name = "taskDetailsResult")]
    public class TaskDetailsResult
    {
        [DataMember(Name = "taskDetails")]
        public TaskListResult TaskDetails { get; set; }

        /// <summary>
        /// Null unless set, since there is no initializer.
        /// </summary>
        [DataMember(Name = "deviceOperations")]
        public List<DeviceOperationsDetails> DeviceOperations { get; set; }
    }
}

/*
 * Data contract for one task's summary in the analytics collection. The JSON member names match
 * the properties, the start and finish times may be missing, and the operations use their own
 * collector type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.DataAccess.Data.Task.Models
{
    /// <summary>
    /// General information of a task that the analytics data collector gathers.
    /// </summary>
    [DataContract(Name = "taskGeneralInfoCollector")]
    public class TaskGeneralInfoCollector
    {
        [DataMember(Name = "taskId")]
        public int taskId { get; set; }

        [DataMember(Name = "deviceCount")]
        public long deviceCount { get; set; }

        [DataMember(Name = "startTime")]
        public DateTime? startTime { get; set; }

        [DataMember(Name = "finishTime")]
        public DateTime? finishTime { get; set; }

        [DataMember(Name = "operation")]
        public List<OperationTypeCollector> operation { get; set; }
    }
}

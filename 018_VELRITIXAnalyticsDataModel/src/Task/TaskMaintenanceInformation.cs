/*
 * Counts tasks by how they were started: triggered and scheduled counts, plus created-task totals
 * split into immediate, scheduled and triggered.
 */
using VELRITIX.Analytics.DataModel.Task.Chunks;
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.Task
{
    [DataContract(Name = "taskMaintenanceInformation")]
    public class TaskMaintenanceInformation
    {
        [DataMember(Name = "triggeredTasksCount")]
        public long TriggeredTasksCount { get; set; }

        [DataMember(Name = "scheduledTasksCount")]
        public long ScheduledTasksCount { get; set; }

        /// <summary>
        /// Set independently, because nothing here checks that it equals the immediate, scheduled
        /// and triggered created counts added together. For example, 3, 2 and 1 need not give a
        /// total of 6.
        /// </summary>
        [DataMember(Name = "totalCreatedTasksCount")]
        public long TotalCreatedTasksCount { get; set; }

        [DataMember(Name = "immediateCreatedTasksCount")]
        public long ImmediateCreatedTasksCount { get; set; }

        [DataMember(Name = "scheduledCreatedTasksCount")]
        public long ScheduledCreatedTasksCount { get; set; }

        [DataMember(Name = "triggeredCreatedTasksCount")]
        public long TriggeredCreatedTasksCount { get; set; }
    }
}

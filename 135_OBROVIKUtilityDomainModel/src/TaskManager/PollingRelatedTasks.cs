using System;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// A polling task with its status and run times.
    /// </summary>
    public class PollingRelatedTasks
    {
        public int TaskId { get; set; }

        public string TaskName { get; set; }

        public int? StatusId { get; set; }

        public DateTime? StartTime { get; set; }

        public DateTime? FinishTime { get; set; }

        /// <summary>
        /// The type of the task's (polling) operation.
        /// </summary>
        public OperationType Operation { get; set; }
    }
}

using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Utility.Communication.Models
{
    /// <summary>
    /// A scheduled task together with the request that defines it.
    /// </summary>
    public class TaskRequestResult
    {
        /// <summary>The task id.</summary>
        public int TaskId { get; set; }

        /// <summary>The request the task was scheduled with.</summary>
        public ScheduleTaskRequest Result { get; set; }
    }
}

using System.Runtime.Serialization;

namespace OBROVIK.DataAccess.Data.Task.Models
{
    /// <summary>
    /// A task that runs on the same devices at the same time as another.
    /// </summary>
    [DataContract(Name = "conflictingTasks")]
    public class ConflictingTasks
    {
        [DataMember(Name = "taskId")]
        public int TaskId { get; set; }

        [DataMember(Name = "taskName")]
        public string TaskName { get; set; }

        [DataMember(Name = "statusId")]
        public int? StatusId { get; set; }

        [DataMember(Name = "scheduledTime")]
        public long ScheduledTime { get; set; }
    }
}

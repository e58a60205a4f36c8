using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// DiscoveryStatus: the state of a discovery task as the task manager reports it.
    /// </summary>
    [DataContract(Name = "discoveryStatus")]
    public class DiscoveryStatus
    {
        [DataMember(Name = "taskId")]
        public int TaskId { get; set; }

        /// <summary>
        /// The task's status id (a <c>Status</c> value); null when the task manager gave none.
        /// </summary>
        [DataMember(Name = "statusId")]
        public int? StatusId { get; set; }

        [DataMember(Name = "percentageDone")]
        public int PercentageDone { get; set; }
    }
}

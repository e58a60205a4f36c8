using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// A task whose posting to the cloud failed, with the JSON definition it was scheduled from.
    /// </summary>
    [DataContract(Name = "failedPostOperationTasks")]
    public class FailedPostOperationTasks
    {
        [DataMember(Name = "taskId")]
        public int taskId { get; set; }

        [DataMember(Name = "jsonDefinition")]
        public string jsonDefinition { get; set; }
    }
}

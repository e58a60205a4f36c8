/*
 * Summarizes one task run: device count, duration, overall completion status, and per-operation
 * records that each carry their own status. Operations starts as an empty list when the object is
 * built with new.
 */
using VELRITIX.Analytics.DataModel.Task.Chunks;
using VELRITIX.Analytics.DataModel.Task.Enums;
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.Task
{
    [DataContract(Name = "taskGeneralInformation")]
    public class TaskGeneralInformation
    {
        [DataMember(Name = "deviceCount")]
        public long DeviceCount { get; set; }

        [DataMember(Name = "taskDuration")]
        public long Duration { get; set; }

        /// <summary>
        /// The task-level status is stored on its own. The class does not derive it from the
        /// statuses in Operations.
        /// </summary>
        [DataMember(Name = "taskCompletionStatus")]
        public CompletionStatus CompletionStatus { get; set; }

        [DataMember(Name = "operations")]
        public System.Collections.Generic.IEnumerable<OperationGeneralInformation> Operations { get; set; } = new List<OperationGeneralInformation>();

        public TaskGeneralInformation()
        { }
    }
}

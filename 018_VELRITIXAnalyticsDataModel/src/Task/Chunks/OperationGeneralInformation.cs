/*
 * Describes one operation inside a task: its device error count, its kind as an OperationType, and
 * its own completion status. That status is stored apart from the task-level status in
 * TaskGeneralInformation.
 */
using VELRITIX.Analytics.DataModel.Task.Enums;
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.Task.Chunks
{
    [DataContract(Name = "operationGeneralInformation")]
    public class OperationGeneralInformation
    {
        [DataMember(Name = "deviceErrors")]
        public long DeviceErrors { get; set; }

        [DataMember(Name = "operationType")]
        public OperationType OperationType { get; set; }

        [DataMember(Name = "operationCompletionStatus")]
        public CompletionStatus CompletionStatus { get; set; }
    }
}

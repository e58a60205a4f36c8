using System.Runtime.Serialization;

namespace OBROVIK.DataAccess.Data.Task.Models
{
    /// <summary>
    /// An operation of a task as the task details download lists it.
    /// </summary>
    [DataContract(Name = "operationDetailsDownload")]
    public class OperationDetailsDownload
    {
        [DataMember(Name = "operation_type")]
        public int operation_type { get; set; }

        [DataMember(Name = "status")]
        public string status { get; set; }

        [DataMember(Name = "target")]
        public string target { get; set; }

        [DataMember(Name = "targetType")]
        public int targetType { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// An operation of a task on one target, as it is stored when the task runs.
    /// </summary>
    [DataContract(Name = "createOperation")]
    public class CreateOperation
    {
        [DataMember(Name = "taskId")]
        public int taskId { get; set; }

        [DataMember(Name = "operationType")]
        public OperationType operationType { get; set; }

        [DataMember(Name = "target")]
        public string target { get; set; }

        [DataMember(Name = "status")]
        public int status { get; set; }

        [DataMember(Name = "progress")]
        public int progress { get; set; }

        [DataMember(Name = "retryAttempts")]
        public int retryAttempts { get; set; }
    }
}

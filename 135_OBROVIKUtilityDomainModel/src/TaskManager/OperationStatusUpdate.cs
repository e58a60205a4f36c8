using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// The final status (and result) that a worker reports for an operation.
    /// </summary>
    [DataContract(Name = "operationStatusUpdate")]
    public class OperationStatusUpdate
    {
        [DataMember(Name = "operationId")]
        public int OperationId { get; set; }

        [DataMember(Name = "status")]
        public OperationStatus Status { get; set; }

        [DataMember(Name = "result")]
        public string Result { get; set; }
    }
}

/*
 * Names one operation to run, by its id, its type and a single OperationTarget, for the task
 * manager to hand to a worker.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// An operation that the task manager hands to a worker.
    /// </summary>
    [DataContract(Name = "assignOperationResult")]
    public class AssignOperationResult
    {
        /// <summary>
        /// A plain int, so an id missing from the payload reads as 0.
        /// </summary>
        [DataMember(Name = "operationId")]
        public int OperationId { get; set; }

        [DataMember(Name = "type")]
        public OperationType Type { get; set; }

        [DataMember(Name = "target")]
        public OperationTarget Target { get; set; }
    }
}

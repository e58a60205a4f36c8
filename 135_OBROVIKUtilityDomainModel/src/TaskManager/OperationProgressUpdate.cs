/*
 * Carries one progress report for an operation, keyed by operation id, with an OperationProgress
 * value, an OperationStatus and the result as JSON text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Progress that a worker reports for an operation.
    /// </summary>
    [DataContract(Name = "operationProgressUpdate")]
    public class OperationProgressUpdate
    {
        [DataMember(Name = "operationId")]
        public int OperationId { get; set; }

        [DataMember(Name = "progress")]
        public OperationProgress Progress { get; set; }

        /// <summary>
        /// Defaults to Failed, the 0 member, if the sender leaves it out.
        /// </summary>
        [DataMember(Name = "status")]
        public OperationStatus Status { get; set; }

        [DataMember(Name = "resultJson")]
        public string ResultJson { get; set; }
    }
}

/*
 * Records one operation's result: id, type, status, progress, retry count and the result as JSON
 * text; DeviceOperationsDetails lists these per device.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Operation result.
    /// </summary>
    [DataContract(Name = "operationResult")]
    public class OperationResult
    {
        [DataMember(Name = "operationId")]
        public int OperationId { get; set; }

        [DataMember(Name = "operationType")]
        public OperationType OperationType { get; set; }

        [DataMember(Name = "status")]
        public OperationStatus Status { get; set; }

        [DataMember(Name = "progress")]
        public OperationProgress Progress { get; set; }

        /// <summary>
        /// A plain int with no bound checked here; 0 when absent.
        /// </summary>
        [DataMember(Name = "retriesAttempted")]
        public int RetriesAttempted { get; set; }

        /// <summary>
        /// Raw text that this type never parses; may be null.
        /// </summary>
        [DataMember(Name = "resultJson")]
        public string ResultJson { get; set; }
    }
}

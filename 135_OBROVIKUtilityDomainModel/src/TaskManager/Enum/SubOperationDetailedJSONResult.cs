/*
 * Describes the outcome of one sub operation: its type, a name and value pair as strings, an
 * OperationStatus result and an OperationStatusInfo reason; it is a class even though it lives in
 * the Enum namespace.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// Sub operation detailed j s o n result.
    /// </summary>
    [DataContract(Name = "subOperationDetailedJSONResult")]
    public class SubOperationDetailedJSONResult
    {
        [DataMember(Name = "type")]
        public SubOperationType Type { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "value")]
        public string Value { get; set; }

        /// <summary>
        /// Defaults to Failed, the 0 member, when not set.
        /// </summary>
        [DataMember(Name = "result")]
        public OperationStatus Result { get; set; }

        [DataMember(Name = "reason")]
        public OperationStatusInfo Reason { get; set; }

    }
}

/*
 * Pairs an execution status with an error message string, serialized as "status" and
 * "errorMessage".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Common
{
    /// <summary>
    /// Operation result.
    /// </summary>
    [DataContract(Name = "operationResult")]
    public class OperationResult
    {
        [DataMember(Name = "status")]
        public ExecutionStatus Status { get; set; }

        [DataMember(Name = "errorMessage")]
        public string ErrorMessage { get; set; }
    }
}

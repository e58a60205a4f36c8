/*
 * Names one target of an operation, a target string paired with a TargetType, used singly in
 * AssignOperationResult and in lists elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Operation target.
    /// </summary>
    [DataContract(Name = "operationTarget")]
    public class OperationTarget
    {
        [DataMember(Name = "target")]
        public string Target { get; set; }

        [DataMember(Name = "targetType")]
        public TargetType TargetType { get; set; }
    }
}

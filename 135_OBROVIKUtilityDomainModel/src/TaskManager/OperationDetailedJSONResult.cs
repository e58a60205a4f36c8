using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Operation detailed j s o n result.
    /// </summary>
    [DataContract(Name = "operationDetailedJSONResult")]
    public class OperationDetailedJSONResult
    {
        [DataMember(Name = "subOperation")]
        public IEnumerable<SubOperationDetailedJSONResult> SubOperation { get; set; }

        [DataMember(Name = "additionalParams")]
        public Dictionary<string, string> AdditionalParams { get; set; }
    }
}

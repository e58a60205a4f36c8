using System;
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>
        /// The result stored for a sub operation: an additional parameter of its name, else the value
        /// of the sub operation of that type (where the workers' results, e.g. 087's and 088's exports,
        /// put it); false when the result holds neither.
        /// </summary>
        public bool TryGetResult(SubOperationType subOperationType, out string value)
        {
            if (AdditionalParams != null && AdditionalParams.TryGetValue(subOperationType.ToString(), out value))
                return true;
            var subOperation = SubOperation?.FirstOrDefault(s => s.Type == subOperationType);
            value = subOperation?.Value;
            return subOperation != null;
        }
    }
}

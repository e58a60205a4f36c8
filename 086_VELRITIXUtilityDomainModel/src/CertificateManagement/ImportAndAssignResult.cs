using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Data contract for the ImportAndAssignResult model
    /// </summary>
    [DataContract(Name = "importAndAssignResult")]
    public class ImportAndAssignResult
    {
        /// <summary>
        /// The assign protocols result
        /// </summary>
        [DataMember(Name = "assignProtocolsResult")]
        public OperationStatusInfo? AssignProtocolsResult { get; set; }

        /// <summary>
        /// The import operational results
        /// </summary>
        [DataMember(Name = "importResult")]
        public List<ImportOperationResult> ImportResult { get; set; }
    }
}

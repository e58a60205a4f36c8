/*
 * Reports a restore outcome with the same success flag, status info and description that
 * RestoreJobSettings carries, without its file and folder paths.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.BackupRestore
{
    /// <summary>
    /// Restore operation result.
    /// </summary>
    [DataContract(Name = "restoreOperationResult")]
    public class RestoreOperationResult
    {
        [DataMember(Name = "isRestoreSuccessful")]
        public bool IsRestoreSuccessful { get; set; }

        [DataMember(Name = "operationStatusInfo")]
        public OperationStatusInfo OperationStatusInfo { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }
    }
}

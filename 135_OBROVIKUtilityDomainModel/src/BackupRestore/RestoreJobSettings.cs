/*
 * Holds the source and target file and the user data folder for a restore, together with its
 * progress and outcome.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.BackupRestore
{
    /// <summary>
    /// Restore job settings.
    /// </summary>
    [DataContract(Name = "restoreJobSettings")]
    public class RestoreJobSettings
    {
        [DataMember(Name = "sourceFile")]
        public string SourceFile { get; set; }

        [DataMember(Name = "targetFile")]
        public string TargetFile { get; set; }

        [DataMember(Name = "userDataDir")]
        public string UserDataDir { get; set; }

        /// <summary>
        /// Launched and successful are separate flags, so a restore can be recorded as started
        /// without yet being marked as successful.
        /// </summary>
        [DataMember(Name = "isRestoreLaunched")]
        public bool IsRestoreLaunched { get; set; }

        [DataMember(Name = "isRestoreSuccessful")]
        public bool IsRestoreSuccessful { get; set; }

        /// <summary>
        /// The status type comes from the TaskManager.Enum namespace.
        /// </summary>
        [DataMember(Name = "operationStatusInfo")]
        public OperationStatusInfo OperationStatusInfo { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }
    }
}

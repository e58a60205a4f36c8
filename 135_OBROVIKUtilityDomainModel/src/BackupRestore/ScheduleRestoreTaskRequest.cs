/*
 * Adds the backup file name to the members inherited from ScheduleTaskBaseRequest.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.BackupRestore
{
    /// <summary>
    /// Schedule restore task request.
    /// </summary>
    [DataContract(Name = "scheduleRestoreTaskRequest")]
    public class ScheduleRestoreTaskRequest : ScheduleTaskBaseRequest
    {
        [DataMember(Name = "fileName")]
        public string FileName { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AuditLog
{
    /// <summary>
    /// Audit log settings.
    /// </summary>
    [DataContract(Name = "auditLogSettings")]
    public class AuditLogSettings
    {
        [DataMember(Name = "storagePeriod")]
        public LogStoragePeriod StoragePeriod { get; set; }

        [DataMember(Name = "exportLogBeforeCleanUp")]
        public bool ExportLogBeforeCleanUp { get; set; }

        /// <summary>
        /// Whether the daily audit log report is mailed.
        /// </summary>
        [DataMember(Name = "reportNotification")]
        public bool ReportNotification { get; set; }
    }
}

using System;
using System.Collections.Generic;
using OBROVIK.DataAccess.Data.AuditLog.Models;
using OBROVIK.Utility.DomainModel.AuditLog;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.DataAccess.Data.Abstract
{
    /// <summary>
    /// Stored audit log entries and the audit log settings.
    /// </summary>
    public interface IAuditLogDataAccess
    {
        AuditLogSettings GetAuditSettings();

        bool UpdateAuditLogSettings(AuditLogSettings settings);

        /// <summary>
        /// Stores one entry; true when it was written.
        /// </summary>
        bool AddAuditLog(AuditLogInfo auditLog);

        /// <summary>
        /// Entries older than <paramref name="beforeDate"/> (UTC), oldest first.
        /// </summary>
        List<AuditLogInfo> GetAuditLogs(DateTime beforeDate);

        /// <summary>
        /// Entries from <paramref name="startTime"/> up to, not including, <paramref name="endTime"/> (UTC).
        /// </summary>
        List<AuditLogInfo> GetAuditLogs(DateTime startTime, DateTime endTime);

        /// <summary>
        /// Deletes the entries older than <paramref name="beforeDate"/>; returns how many were deleted.
        /// </summary>
        int DeleteAuditLogs(DateTime beforeDate);

        /// <summary>
        /// Email settings the audit log mails are sent with.
        /// </summary>
        EmailSettings GetCachedEmailSettings();
    }
}

namespace VELRITIX.Service.AuditLog.Services.Abstract
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using OBROVIK.DataAccess.Data.AuditLog.Models;
    using OBROVIK.Utility.DomainModel.AuditLog;

    /// <summary>
    /// Implements the AuditLogService contracts
    /// </summary>
    public interface IAuditLogService
    {
        /// <summary>
        /// Updates the audit log settings.
        /// </summary>
        /// <param name="newSettings">The new settings. <see cref="AuditLogSettings"/></param>
        /// <returns>the result of the update operation. <see cref="bool"/></returns>
        bool UpdateAuditLogSettings(AuditLogSettings newSettings);

        /// <summary>
        /// Gets the audit log settings.
        /// </summary>
        /// <returns>the audit log settings. <see cref="AuditLogSettings"/></returns>
        AuditLogSettings GetAuditLogSettings();

        /// <summary>
        /// Downloads the logs.
        /// </summary>
        /// <returns>the list of logs (MonthYear Formatted). <see cref="IEnumerable{string}"/></returns>
        IEnumerable<string> DownloadLogs();

        /// <summary>
        /// Gets the audit logs.
        /// </summary>
        /// <param name="timeSpan">The time span.</param>
        /// <param name="delete">if set to <c>true</c> [delete].</param>
        /// <returns>the list of audit logs. <see cref="AuditLogInfo"/> </returns>
        List<AuditLogInfo> GetAuditLogs(TimeSpan timeSpan, bool delete = false);

        /// <summary>
        /// Constructs the audit logs file archive. <see cref="MemoryStream"/>
        /// </summary>
        /// <param name="results">The results<see cref="Dictionary{string, List{AuditLogInfo}}"/></param>
        /// <param name="culture">The culture<see cref="CultureInfo"/></param>
        /// <returns>the log file archive. <see cref="MemoryStream"/></returns>
        MemoryStream ConstructAuditLogsZipPackage(Dictionary<string, List<AuditLogInfo>> results, CultureInfo culture);

        /// <summary>
        /// Deletes the old logs by cleanup frequency.
        /// </summary>
        /// <param name="export">if set to <c>true</c> [export].</param>
        /// <param name="storagePeriod">The frequency.<see cref="LogStoragePeriod" /></param>
        /// <param name="user">The user.</param>
        void DeleteOldLogs(bool export, LogStoragePeriod storagePeriod, string user);
        /// <summary>
        /// Refreshes the stored list of administrator e-mail addresses. AuditLogController calls
        /// this when an UpdateAdministratorInfo event arrives.
        /// </summary>
        void CacheAdminEmails();
        /// <summary>
        /// Sends the audit log report e-mail. AuditLogController calls this on demand from its
        /// "test" route.
        /// </summary>
        void SendDailyReport();
    }
}

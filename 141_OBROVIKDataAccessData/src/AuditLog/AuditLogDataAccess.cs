/*
 * Reads, inserts and deletes audit entries in the audit table, and reads or stores the audit and
 * email settings as system configuration values. Every table method opens its own controller
 * through DatabaseFactory, runs one statement without a transaction and disposes the controller
 * before returning, so rows are read into lists while the connection is still open. Entries are
 * written from an AuditLogInfo and mapped back into one by ReadAuditLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.AuditLog.Models;
using OBROVIK.DataAccess.Data.AuditLog.Query;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.AuditLog;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.DataAccess.Data.AuditLog
{
    /// <summary>
    /// Audit log entries of the "AuditLog" table; the settings are kept in the system
    /// configuration.
    /// </summary>
    public class AuditLogDataAccess : BaseDataAccess, IAuditLogDataAccess
    {
        /// <summary>
        /// Configuration keys of the values kept by this class.
        /// </summary>
        public const string AuditLogSettingsKey = "auditLogSettings";
        public const string EmailSettingsKey = "emailSettings";

        /// <summary>
        /// Created with the same settings and connection string as the log methods use.
        /// </summary>
        private readonly ISystemConfigurationDataAccess configuration;

        public AuditLogDataAccess()
        {
            configuration = new System.SystemConfigurationDataAccess(Settings, ConnectionString);
        }

        public AuditLogSettings GetAuditSettings()
        {
            return configuration.GetValue<AuditLogSettings>(AuditLogSettingsKey);
        }

        /// <summary>
        /// The result is always true once SetValue returns.
        /// </summary>
        public bool UpdateAuditLogSettings(AuditLogSettings settings)
        {
            configuration.SetValue(AuditLogSettingsKey, settings);
            return true;
        }

        public bool AddAuditLog(AuditLogInfo auditLog)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // True only when exactly one row was inserted. Enums are cast to int before they
                // are passed, and a null user name or description is sent as DBNull.
                return controller.ExecuteNonQuery(
                    AuditLogQueries.Insert,
                    controller.CreateParameter("timestamp", auditLog.timeStamp),
                    controller.CreateParameter("eventType", (int)auditLog.eventType),
                    controller.CreateParameter("outcome", (int)auditLog.outcome),
                    controller.CreateParameter("userName", (object)auditLog.userName ?? DBNull.Value),
                    controller.CreateParameter("description", (object)auditLog.description ?? DBNull.Value)) == 1;
            }
        }

        public List<AuditLogInfo> GetAuditLogs(DateTime beforeDate)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Returns the entries strictly before beforeDate, oldest first.
                return controller.SelectMultiple(
                    AuditLogQueries.SelectBefore,
                    new[] { controller.CreateParameter("beforeDate", beforeDate) },
                    ReadAuditLog);
            }
        }

        public List<AuditLogInfo> GetAuditLogs(DateTime startTime, DateTime endTime)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The range is half-open: an entry at startTime is included and one at endTime is
                // not.
                return controller.SelectMultiple(
                    AuditLogQueries.SelectBetween,
                    new[] { controller.CreateParameter("startTime", startTime), controller.CreateParameter("endTime", endTime) },
                    ReadAuditLog);
            }
        }

        public int DeleteAuditLogs(DateTime beforeDate)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Returns the number of rows deleted.
                return controller.ExecuteNonQuery(AuditLogQueries.DeleteBefore, controller.CreateParameter("beforeDate", beforeDate));
            }
        }

        /// <summary>
        /// Reads the email settings from the same configuration store, under EmailSettingsKey.
        /// </summary>
        public EmailSettings GetCachedEmailSettings()
        {
            return configuration.GetValue<EmailSettings>(EmailSettingsKey);
        }

        private static AuditLogInfo ReadAuditLog(IDataReader reader)
        {
            // The stored time is labelled UTC without any conversion. A NULL time becomes
            // DateTime.MinValue, and a NULL event type or outcome becomes the enum's default.
            return new AuditLogInfo
            {
                timeStamp = DateTime.SpecifyKind(reader.GetDateTimeNullable("timestamp") ?? default(DateTime), DateTimeKind.Utc),
                eventType = reader.GetEnum<EventType>("event_type"),
                outcome = reader.GetEnum<Outcome>("outcome"),
                userName = reader.GetStringNullable("user_name"),
                description = reader.GetStringNullable("description"),
            };
        }
    }
}

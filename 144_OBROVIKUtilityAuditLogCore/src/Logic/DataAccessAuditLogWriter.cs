using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.AuditLog.Models;
using OBROVIK.Utility.AuditLogCore.Logic.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;

namespace OBROVIK.Utility.AuditLogCore.Logic
{
    /// <summary>
    /// Stores audit entries in the audit log table. An event type is stored as the stored event
    /// type of the same name (ignoring case and underscores), else by its number.
    /// </summary>
    public class DataAccessAuditLogWriter : IAuditLogWriter
    {
        private readonly IAuditLogDataAccess auditLogDataAccess;

        /// <summary>
        /// Creates a writer storing through <paramref name="auditLogDataAccess"/>.
        /// </summary>
        public DataAccessAuditLogWriter(IAuditLogDataAccess auditLogDataAccess)
        {
            this.auditLogDataAccess = auditLogDataAccess ?? throw new ArgumentNullException(nameof(auditLogDataAccess));
        }

        /// <inheritdoc />
        public bool Write(IReadOnlyCollection<AuditLogEntry> entries)
        {
            var stored = true;
            foreach (var entry in entries)
            {
                stored &= auditLogDataAccess.AddAuditLog(new AuditLogInfo
                {
                    timeStamp = entry.TimeStamp,
                    userName = entry.UserName,
                    eventType = ToStoredEnum<EventType>(entry.EventType.ToString(), (int)entry.EventType),
                    outcome = ToStoredEnum<Outcome>(entry.Outcome.ToString(), (int)entry.Outcome),
                    description = entry.Parameters == null ? string.Empty : string.Join(", ", entry.Parameters)
                });
            }
            return stored;
        }

        private static T ToStoredEnum<T>(string name, int value) where T : struct, Enum
        {
            var normalized = Normalize(name);
            foreach (var candidate in Enum.GetValues<T>())
            {
                if (Normalize(candidate.ToString()) == normalized)
                    return candidate;
            }
            return (T)Enum.ToObject(typeof(T), value);
        }

        private static string Normalize(string name)
        {
            return name.Replace("_", string.Empty).ToUpperInvariant();
        }
    }
}

using OBROVIK.Utility.AuditLogCore.Model;

namespace OBROVIK.Utility.AuditLogCore.Logic.Abstract
{
    /// <summary>
    /// Stores audit log entries.
    /// </summary>
    public interface IAuditLogWriter
    {
        /// <summary>Stores the entries; returns false when they could not be stored.</summary>
        bool Write(IReadOnlyCollection<AuditLogEntry> entries);
    }
}

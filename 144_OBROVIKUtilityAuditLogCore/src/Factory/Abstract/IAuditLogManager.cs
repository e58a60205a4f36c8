using OBROVIK.Utility.AuditLogCore.Model;

namespace OBROVIK.Utility.AuditLogCore.Factory.Abstract
{
    /// <summary>
    /// Writes events to the audit log.
    /// </summary>
    public interface IAuditLogManager
    {
        /// <summary>Writes one event of <paramref name="user"/>.</summary>
        void WriteEvent(string user, AuditEventType eventType, AuditOutcome outcome, params string[] parameters);

        /// <summary>Starts a session collecting several events of <paramref name="user"/>, stored when it is disposed.</summary>
        AuditLogSession CreateAuditLogSession(string user);
    }
}

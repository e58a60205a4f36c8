/*
 * Hands out audit log sessions that share the manager's data access, session logger and audit mail
 * sender. Each call builds a fresh session, so sessions hold nothing in common beyond these
 * services. A single event can be written through a throwaway session that is disposed right after
 * the write.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.AuditLogCore.Abstract;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;

namespace OBROVIK.Utility.AuditLogCore.Factory
{
    /// <summary>
    /// <see cref="IAuditLogManager"/> storing through the audit log data access.
    /// </summary>
    public class AuditLogManager : IAuditLogManager
    {
        private readonly IAuditLogDataAccess auditLogDataAccess;
        private readonly ILogger<AuditLogSession> sessionLogger;
        private readonly IAuditEmailSender emailSender;

        /// <summary>
        /// Creates the manager.
        /// </summary>
        public AuditLogManager(IAuditLogDataAccess auditLogDataAccess, ILogger<AuditLogSession> sessionLogger, IAuditEmailSender emailSender)
        {
            this.auditLogDataAccess = auditLogDataAccess;
            this.sessionLogger = sessionLogger;
            this.emailSender = emailSender;
        }

        /// <inheritdoc />
        public void WriteEvent(string user, AuditEventType eventType, AuditOutcome outcome, params string[] parameters)
        {
            // The using declaration disposes the session when the method returns, even if Write
            // throws.
            using var session = CreateAuditLogSession(user);
            session.Write(eventType, outcome, parameters);
        }

        /// <inheritdoc />
        public AuditLogSession CreateAuditLogSession(string user)
        {
            // The returned session is new on every call, and the caller must dispose it.
            return new AuditLogSession(user, auditLogDataAccess, sessionLogger, emailSender);
        }
    }
}

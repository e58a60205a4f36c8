using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.AuditLogCore.Abstract;
using OBROVIK.Utility.AuditLogCore.Logic;
using OBROVIK.Utility.AuditLogCore.Logic.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;

namespace OBROVIK.Utility.AuditLogCore
{
    /// <summary>
    /// Collects the audit events of one user action and stores them together when disposed.
    /// </summary>
    public class AuditLogSession : IDisposable
    {
        private readonly string user;
        private readonly IAuditLogWriter writer;
        private readonly ILogger<AuditLogSession> logger;
        private readonly List<AuditLogEntry> entries = new List<AuditLogEntry>();
        private readonly object sync = new object();
        private bool disposed;

        /// <summary>
        /// Creates a session of <paramref name="user"/> storing through the audit log data access.
        /// </summary>
        public AuditLogSession(string user, IAuditLogDataAccess auditLogDataAccess, ILogger<AuditLogSession> logger, IAuditEmailSender emailSender)
            : this(user, new DataAccessAuditLogWriter(auditLogDataAccess), logger)
        {
            EmailSender = emailSender;
        }

        /// <summary>
        /// Creates a session of <paramref name="user"/> storing through <paramref name="writer"/>.
        /// </summary>
        public AuditLogSession(string user, IAuditLogWriter writer, ILogger<AuditLogSession> logger)
        {
            this.user = user ?? string.Empty;
            this.writer = writer ?? throw new ArgumentNullException(nameof(writer));
            this.logger = logger;
        }

        /// <summary>The sender of audit mails available to this session's owner.</summary>
        public IAuditEmailSender EmailSender { get; }

        /// <summary>
        /// Adds an event of the session user.
        /// </summary>
        public void Write(AuditEventType eventType, AuditOutcome outcome, params string[] parameters)
        {
            lock (sync)
            {
                if (disposed)
                    throw new ObjectDisposedException(nameof(AuditLogSession));
                entries.Add(new AuditLogEntry
                {
                    TimeStamp = DateTime.UtcNow,
                    UserName = user,
                    EventType = eventType,
                    Outcome = outcome,
                    Parameters = parameters ?? Array.Empty<string>()
                });
            }
        }

        /// <summary>
        /// Stores the collected events.
        /// </summary>
        public void Dispose()
        {
            List<AuditLogEntry> toStore;
            lock (sync)
            {
                if (disposed)
                    return;
                disposed = true;
                toStore = new List<AuditLogEntry>(entries);
                entries.Clear();
            }

            if (toStore.Count == 0)
                return;
            try
            {
                if (!writer.Write(toStore))
                    logger?.LogError("AuditLogSession: {0} audit entries of user {1} could not be stored.", toStore.Count, user);
            }
            catch (Exception ex)
            {
                logger?.LogError(ex, "AuditLogSession: storing {0} audit entries of user {1} failed.", toStore.Count, user);
            }
        }
    }
}

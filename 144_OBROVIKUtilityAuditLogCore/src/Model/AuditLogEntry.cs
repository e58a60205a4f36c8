namespace OBROVIK.Utility.AuditLogCore.Model
{
    /// <summary>
    /// One event to write to the audit log.
    /// </summary>
    public class AuditLogEntry
    {
        /// <summary>When the event happened (UTC).</summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>Login of the user who caused the event.</summary>
        public string UserName { get; set; }

        /// <summary>The kind of event.</summary>
        public AuditEventType EventType { get; set; }

        /// <summary>Its outcome.</summary>
        public AuditOutcome Outcome { get; set; }

        /// <summary>What the event concerned (device ids, user logins, ...).</summary>
        public string[] Parameters { get; set; }
    }
}

using System;

namespace OBROVIK.DataAccess.Data.AuditLog.Models
{
    /// <summary>
    /// One stored audit log entry.
    /// </summary>
    public class AuditLogInfo
    {
        /// <summary>
        /// UTC time of the event.
        /// </summary>
        public DateTime timeStamp { get; set; }

        public EventType eventType { get; set; }

        public Outcome outcome { get; set; }

        public string userName { get; set; }

        public string description { get; set; }
    }
}

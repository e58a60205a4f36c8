using System;
using NetGW.Utility.DomainModel.Gateway;

namespace NetGW.DataAccess.Data.Gateway
{
    /// <summary>
    /// One "AuditLog" row as the gateway exports it.
    /// </summary>
    public class GWAuditLogs
    {
        public DateTime timeStamp { get; set; }

        public EventType eventType { get; set; }

        public Outcome outcome { get; set; }

        public string userName { get; set; }

        public string description { get; set; }
    }
}

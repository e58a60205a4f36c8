using System;

namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// One entry of the gateway audit log, as exported to CSV.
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

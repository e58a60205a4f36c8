namespace NetGW.DataAccess.Data.Gateway
{
    /// <summary>
    /// A stored task as the gateway task report shows it; times are milliseconds.
    /// </summary>
    public class GatewayTaskResult
    {
        public int TaskId { get; set; }

        public string TaskName { get; set; }

        public string TaskDescription { get; set; }

        public string CreatedBy { get; set; }

        public int? StatusId { get; set; }

        public long? StartTime { get; set; }

        public long? FinishTime { get; set; }

        public string JsonDefinitions { get; set; }
    }
}

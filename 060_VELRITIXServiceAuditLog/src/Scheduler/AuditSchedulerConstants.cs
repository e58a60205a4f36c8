namespace VELRITIX.Service.AuditLog.Scheduler
{
    /// <summary>
    /// Implements Scheduler Constants
    /// </summary>
    public class AuditSchedulerConstants
    {
        /// <summary>
        /// Storage Period
        /// </summary>
        public const string StoragePeriod = "storagePeriod";

        /// <summary>
        /// Export on Delete
        /// </summary>
        public const string ExportOnDelete = "export";
    }
}

namespace VELRITIX.Service.AuditLog.Scheduler.Abstract
{
    using OBROVIK.Utility.DomainModel.AuditLog;

    /// <summary>
    /// Defines the contract API for schedulers
    /// </summary>
    public interface IAuditLogScheduler
    {
        /// <summary>
        /// Schedules the audit job.
        /// </summary>
        /// <param name="settings">The settings.<see cref="AuditLogSettings"/> </param>
        void ScheduleAuditJob(AuditLogSettings settings);

        /// <summary>
        /// Removes the audit job.
        /// </summary>
        void RemoveAuditJob();

        /// <summary>
        /// Daily audit log email.
        /// </summary>
        void ScheduleDailyEmail();
    }
}

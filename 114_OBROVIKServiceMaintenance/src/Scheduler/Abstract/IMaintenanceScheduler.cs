using OBROVIK.Utility.DomainModel.Maintenance;

namespace OBROVIK.Service.Maintenance.Scheduler.Abstract
{
    /// <summary>
    /// Maintenance scheduler interface
    /// </summary>
    public interface IMaintenanceScheduler
    {
        /// <summary>
        /// Initializes maintenance jobs for different maintenance levels if they are not already present
        /// </summary>
        void InitializeMaintenanceJobs();

        /// <summary>
        /// Schedules a <see cref="MaintenanceJob"/>
        /// </summary>
        void ScheduleMaintenanceJob(MaintenanceLevel level);
    }
}

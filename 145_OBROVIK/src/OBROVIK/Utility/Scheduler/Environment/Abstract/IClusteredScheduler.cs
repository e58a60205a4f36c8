using OBROVIK.Utility.Scheduler.Environment.Models;
using Quartz;

namespace OBROVIK.Utility.Scheduler.Environment.Abstract
{
    /// <summary>
    /// Schedules jobs in the scheduler each job names.
    /// </summary>
    public interface IClusteredScheduler
    {
        /// <summary>Schedules a job of type <typeparamref name="T"/>; returns the job id.</summary>
        string ScheduleJob<T>(JobArguments arguments, JobSchedule schedule) where T : IClusteredJob;

        /// <summary>
        /// Schedules a job of type <typeparamref name="T"/>; a durable job stays stored (and can be
        /// run by <see cref="RunJob{T}"/>) after its schedule has no more runs. Returns the job id.
        /// </summary>
        string ScheduleJob<T>(JobArguments arguments, JobSchedule schedule, bool durable) where T : IClusteredJob;

        /// <summary>The ids of the stored jobs of type <typeparamref name="T"/>.</summary>
        IReadOnlyCollection<string> GetJobIds<T>() where T : IClusteredJob;

        /// <summary>The arguments a stored job was scheduled with; null when there is no such job.</summary>
        JobArguments GetJobArguments<T>(string jobId) where T : IClusteredJob;

        /// <summary>Removes a scheduled job.</summary>
        void UnscheduleJob<T>(string jobId) where T : IClusteredJob;

        /// <summary>Removes scheduled jobs.</summary>
        void UnscheduleJobs<T>(IEnumerable<string> jobIds) where T : IClusteredJob;

        /// <summary>Runs a scheduled job now, besides its schedule.</summary>
        void RunJob<T>(string jobId) where T : IClusteredJob;

        /// <summary>Starts the scheduler of every type, so the jobs stored before run.</summary>
        void Start();

        /// <summary>The triggers of a scheduled job.</summary>
        Task<IReadOnlyCollection<ITrigger>> GetTriggersForJob<T>(string jobId) where T : IClusteredJob;
    }
}

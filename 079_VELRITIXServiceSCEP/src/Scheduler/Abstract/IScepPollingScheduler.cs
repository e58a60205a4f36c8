namespace VELRITIX.Service.SCEP.Scheduler.Abstract
{
    public interface IScepPollingScheduler
    {
        /// <summary>
        /// interval is in minutes; returns the id of the scheduled job.
        /// </summary>
        string SchedulePollingJob(int interval);

        void CancelPollingJobs(string[] pollingJobId);
    }
}

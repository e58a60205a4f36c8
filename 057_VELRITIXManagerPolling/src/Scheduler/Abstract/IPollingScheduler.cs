/*
 * Schedules and cancels polling jobs. One-off, recurring and immediate scheduling each return a
 * job id string, and CancelPollingJobs takes such ids back in a batch.
 */
using VELRITIX.DataAccess.Data.Polling.Models;
using VELRITIX.Utility.DomainModel.Polling;
using System.Collections.Generic;

namespace VELRITIX.Manager.Polling.Scheduler.Abstract
{
    public interface IPollingScheduler
    {
        void CancelPollingJobs(string[] pollingJobId);

        string SchedulePollingJob(PollingInterval pollingJob);

        string ScheduleRecurringJob(AccCounterPollingSetting recurringSettings,PollingInterval pollingJob);

        string ScheduleImmediatePollingJob(PollingInterval pollingJob);

        /// <summary>
        /// Each tuple pairs a job id with a minute count; percentage defaults to 90.
        /// </summary>
        void RunAlmostRunningJob(IEnumerable<(string id, int minutes)> pollingJobs, int percentage = 90);
    }
}

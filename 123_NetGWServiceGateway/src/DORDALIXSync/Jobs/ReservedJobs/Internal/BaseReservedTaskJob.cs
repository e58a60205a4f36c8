using NetGW.DataAccess.Data.Abstract;
using NetGW.Service.Gateway.DORDALIXSync.Jobs.ReservedJobs.Helpers;
using NetGW.Utility.DomainModel.ReservedTasks;
using Newtonsoft.Json;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using Quartz;
using System.Threading.Tasks;

namespace NetGW.Service.Gateway.DORDALIXSync.Jobs.ReservedJobs.Internal
{
    /// <summary>
    /// A job scheduled for one reserved task. The task it was scheduled with travels in the job
    /// data map (<see cref="ReservedTaskKey"/>, as JSON); at run time the stored copy is read by
    /// its id: a task no longer stored is skipped, a task stored unchanged is handled, a task
    /// changed since it was scheduled goes to <see cref="HandleChangedReservedTask"/>.
    /// </summary>
    public abstract class BaseReservedTaskJob : IClusteredJob
    {
        /// <summary>
        /// The job data key of the scheduled task (JSON).
        /// </summary>
        public const string ReservedTaskKey = "ReservedTask";

        public ClusteredSchedulerType Scheduler =>
            ClusteredSchedulerType.Tasks;

        public abstract ReservedTaskJobType ReservedJobType { get; }

        public abstract Task HandleReservedTask(IJobExecutionContext context, ReservedTask task);

        public abstract Task HandleChangedReservedTask(IJobExecutionContext context, ReservedTask task, ReservedTask scheduledTask);

        public async Task Execute(IJobExecutionContext context)
        {
            var json = context.MergedJobDataMap.GetString(ReservedTaskKey);
            var scheduledTask = string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject<ReservedTask>(json);
            if (scheduledTask?.Id == null)
            {
                return;
            }

            var task = IoC.Instance().GetRequiredService<IReservedTaskDataAccess>().GetReservedTaskById(scheduledTask.Id);
            if (task == null)
            {
                return;
            }

            if (new ReservedTaskEqualityComparer().Equals(task, scheduledTask))
            {
                await HandleReservedTask(context, task);
            }
            else
            {
                await HandleChangedReservedTask(context, task, scheduledTask);
            }
        }
    }
}

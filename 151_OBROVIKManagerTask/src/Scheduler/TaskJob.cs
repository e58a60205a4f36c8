/*
 * Runs as a Quartz job on the clustered Tasks scheduler. It reads the task id from the job data
 * and asks the task service to start that task, resolving the service from the IoC container on
 * each run. Every path returns a completed Task, so failures are only logged.
 */
using System;
using Microsoft.Extensions.Logging;
using OBROVIK.Manager.Task.Constants;
using OBROVIK.Manager.Task.Service.Abstract;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;
using Quartz;

namespace OBROVIK.Manager.Task.Scheduler
{
    /// <summary>
    /// Quartz job starting the task whose id its job data holds.
    /// </summary>
    public class TaskJob : IClusteredJob
    {
        /// <inheritdoc />
        public ClusteredSchedulerType Scheduler => ClusteredSchedulerType.Tasks;

        /// <inheritdoc />
        public System.Threading.Tasks.Task Execute(IJobExecutionContext context)
        {
            var logger = IoC.Instance().Get<ILogger<TaskJob>>();
            var data = context?.JobDetail?.JobDataMap;
            // A job with no job data, or with no task id argument, only logs the job name and
            // ends.
            if (data == null || !data.ContainsKey(TaskManagerConstants.TaskIdArgument))
            {
                logger?.LogWarning("Execute(): job {0} has no task id.", context?.JobDetail?.Key?.Name);
                return System.Threading.Tasks.Task.CompletedTask;
            }

            int taskId = Convert.ToInt32(data.Get(TaskManagerConstants.TaskIdArgument));
            logger?.LogDebug("Execute(): starting task {0}.", taskId);
            // Exceptions thrown while starting the task are logged here and not passed on to
            // Quartz. The id conversion above lies outside this try.
            try
            {
                IoC.Instance().Get<ITaskService>().ExecuteTask(taskId);
            }
            catch (Exception ex)
            {
                logger?.LogError(ex, "Execute(): task {0} could not be started.", taskId);
            }
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}

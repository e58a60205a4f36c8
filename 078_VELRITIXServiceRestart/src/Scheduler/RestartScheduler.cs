/*
 * Forwards restart requests to the task manager client. It either schedules a new task or, for an
 * existing task id, picks between resubmitting and editing based on the task's current status.
 */
using System;
using System.Threading.Tasks;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.Restart.Scheduler
{
    public sealed class RestartScheduler
    {
        /// <summary>
        /// Resolved from the container on first access, not when the scheduler is constructed.
        /// </summary>
        private readonly Lazy<ITaskManagerClient> _taskManagerClient = IoC.Instance().GetLazy<ITaskManagerClient>();
        
        private ITaskManagerClient TaskManagerClient => _taskManagerClient.Value;

        public async Task<int> ScheduleRestart(ScheduleTaskRequest request)
        {
            // Overwrites any task type the caller set, so every request scheduled here is a plain
            // task.
            request.TaskType = TaskType.Task;
            return await TaskManagerClient.ScheduleTask(request);
        }

        public async Task<int> EditOrResubmitScheduledTask(int taskId, ScheduleTaskRequest request)
        {
            var taskDetails = await TaskManagerClient.GetTaskDetails(taskId);
            var taskDetailsStatusId = taskDetails.TaskDetails.StatusId;
            
            // The status is fetched fresh on each call, so the choice follows the task's state at
            // that moment.
            if (TaskManagerHelper.IsCompletedStatus((Status)taskDetailsStatusId.Value))
            {
                return await TaskManagerClient.ResubmitTask(taskId, request);   // task already completed -> do a resubmission with new parameters
            }
            else
            {
                return await TaskManagerClient.EditTaskParameters(taskId, request);  // task scheduled or pending -> edit task parameters
            }
        }
    }
}

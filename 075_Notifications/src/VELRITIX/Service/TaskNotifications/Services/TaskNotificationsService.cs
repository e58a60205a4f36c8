/*
 * Records a system notification for a finished task when the task asked for one. The task details
 * are fetched from the task manager client by id. If the details are missing or the flag is off,
 * the call only logs at debug level. Otherwise one notification row linked to the task id is
 * added.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.TaskNotifications.Services.Abstract;

namespace VELRITIX.Service.TaskNotifications.Services
{
    /// <summary>
    /// When a persisted task that asked for a notification (its SendNotification flag) has
    /// finished, stores a system notification linked to the task (the "TaskNotifications" row),
    /// titled with the task's name.
    /// </summary>
    public class TaskNotificationsService : ITaskNotificationsService
    {
        private readonly ITaskManagerClient _taskManagerClient;
        private readonly INotificationDataAccess _notificationDataAccess;
        private readonly ILogger<TaskNotificationsService> _logger;

        public TaskNotificationsService(ITaskManagerClient taskManagerClient, INotificationDataAccess notificationDataAccess,
            ILogger<TaskNotificationsService> logger)
        {
            _taskManagerClient = taskManagerClient;
            _notificationDataAccess = notificationDataAccess;
            _logger = logger;
        }

        public async Task NotifyUser(int taskId)
        {
            // ConfigureAwait(false) lets the rest of the method resume off the caller's context; a
            // null response is tolerated through the null-conditional access.
            var details = await _taskManagerClient.GetTaskDetails(taskId).ConfigureAwait(false);
            var task = details?.TaskDetails;
            // Missing details and a cleared SendNotification flag are handled the same way:
            // nothing is stored.
            if (task == null || !task.SendNotification)
            {
                _logger.LogDebug($"NotifyUser(): task {taskId} asks for no notification");
                return;
            }

            // The event type is always SUCCESS with Info importance, since the task's outcome is
            // not read here. The timestamp is taken in UTC at the time of the call.
            _notificationDataAccess.AddNotification(new SystemNotification
            {
                EventType = NotificationSystemType.SUCCESS,
                TaskId = taskId,
                Title = task.TaskName,
                Importance = NotificationImportance.Info,
                Timestamp = DateTime.UtcNow
            });
        }
    }
}

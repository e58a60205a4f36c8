/*
 * Sends one template notification to a device and reports the outcome as an operation status.
 */
using VELRITIX.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Worker.Notifications.Services
{
    public interface INotificationsWorkerService
    {
        OperationStatusInfo SendEmail(NotificationTemplateTaskData message, string deviceId);
    }
}

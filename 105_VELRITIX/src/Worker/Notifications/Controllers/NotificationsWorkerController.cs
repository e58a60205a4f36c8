/*
 * Runs notification operations handed to this worker by its base controller.
 * ExecuteRequestedOperation first checks the target, then accepts only the send-by-template
 * operation. ProcessNotification parses that operation's JSON parameters and passes them, with the
 * target, to the injected notification service. The status the service returns is then turned into
 * an ok or error result. The self-referencing type parameter lets each subclass supply its own
 * logger type to the base.
 */
using System;
using VELRITIX.Utility.DomainModel.Notifications;
using VELRITIX.Worker.Notifications.Services;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

namespace VELRITIX.Worker.Notifications.Controllers
{
    public abstract class NotificationsWorkerController<T> : WorkerDependendController<T> where T : NotificationsWorkerController<T>
    {
        /// <summary>
        /// Injected once and used for every request this controller processes.
        /// </summary>
        private readonly INotificationsWorkerService _notificationsWorkerService;

        protected NotificationsWorkerController(IRequestContainer requestContainer,
            INotificationsWorkerService notificationsWorkerService, ILogger<T> logger) : base(requestContainer, logger)
        {
            _notificationsWorkerService = notificationsWorkerService;
        }

        protected override OperationExecutionResult ExecuteRequestedOperation(
            OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            var operationType = operationDetails.OperationType;
            var deviceNetworkName = operationDetails.Target;

            // A missing or empty target is rejected before the operation type is looked at, so
            // even an unsupported operation with no target gets this invalid-data error, not the
            // invalid-operation result.
            if (deviceNetworkName == null || deviceNetworkName.Equals(string.Empty))
            {
                // Passes true as the last argument, whereas a failed send below passes false.
                return TaskResultHelper.GetErrorResult(SubOperationType.Unknown,
                    OperationStatusInfo.InvalidDataProvidedForTaskOperation, null, null, null, true);
            }

            switch (operationType)
            {
                // Only the send by template, which 075's service schedules, is handled; every other
                // operation type is reported as an invalid operation rather than an error.
                case OperationType.SendDeviceNotificationByTemplate:
                    return ProcessNotification(operationDetails.Parameters, deviceNetworkName);
                default:
                    logger.LogDebug($"No matching operation type found for OperationType = {operationType}");
                    return TaskResultHelper.GetInvalidOperationType();
            }
        }

        /// <summary>
        /// Returns ok only when the service reports SuccessfullyProcessed; any other status is
        /// carried unchanged into the error result.
        /// </summary>
        private OperationExecutionResult ProcessNotification(string parameters, string deviceNetworkName)
        {

            // The operation's Parameters string is read as JSON holding the template task data.
            var notificationTemplateTaskData = JsonHelpers.CreateFromJsonString<NotificationTemplateTaskData>(parameters);

            // The operation's target is what the service receives as its device id.
            OperationStatusInfo operationStatusInfo = _notificationsWorkerService.SendEmail(notificationTemplateTaskData, deviceNetworkName);

            if (operationStatusInfo != OperationStatusInfo.SuccessfullyProcessed)
            {
                return TaskResultHelper.GetErrorResult(SubOperationType.Unknown, operationStatusInfo, null, null, null, false);
            }

            return TaskResultHelper.GetOkResult(SubOperationType.Unknown, null);

            
        }
    }
}

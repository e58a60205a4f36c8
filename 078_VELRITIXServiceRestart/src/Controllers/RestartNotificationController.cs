/*
 * Serves restart notifications at the restart-service route. It reuses the inherited notification
 * controller for request handling and message building, and adds only an operation name and a
 * check that the result belongs to a task restart.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Notifications.Controllers;
using OBROVIK.Utility.Notifications.Models;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.Service;

namespace VELRITIX.Service.Restart.Controllers
{
    [UnhandledExceptionFilterAttribute(typeof(RestartNotificationController))]
    [Route("restart-service")]
    public class RestartNotificationController : NotificationController<RestartNotificationController>
    {
        protected override string OperationName => "MAILNOTIFY_TASK_RESTART";
        
        public RestartNotificationController(ILogger<RestartNotificationController> logger) : base(logger)
        {
        }

        protected override string BuildNotificationMessage(BuildMessageRequest request)
        {
            // Only task restart results are passed to the inherited builder. Any other operation
            // type throws, with the type's name as the exception message.
            if (request.OperationResult.OperationType == OperationType.TaskRestart)
            {
                return base.BuildNotificationMessage(request);
            }

            throw new InvalidOperationException(request.OperationResult.OperationType.ToString());
        }
    }
}

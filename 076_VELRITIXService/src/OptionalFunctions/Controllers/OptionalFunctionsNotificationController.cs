/*
 * Builds the mail notification text for optional-function tasks. The route attribute ties the
 * controller to the optional functions descriptor. Message building is handed to the base
 * notification controller for the one operation type it supports.
 */
using VELRITIX.Service.OptionalFunctions.Controllers;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.Notifications.Controllers;
using OBROVIK.Utility.Notifications.Models;

namespace VELRITIX.Service.OptionalFunctions.Controllers
{
    [ApplicationRoute(typeof(OptionalFunctionsDescriptor))]
    [UnhandledExceptionFilter(typeof(OptionalFunctionsNotificationController))]
    public class OptionalFunctionsNotificationController :
        NotificationController<OptionalFunctionsNotificationController>
    {
        protected override string OperationName => "MAILNOTIFY_TASK_OPTIONAL_FUNCTIONS";

        public OptionalFunctionsNotificationController(ILogger<OptionalFunctionsNotificationController> logger) : base(logger)
        {
           
        }

        protected override string BuildNotificationMessage(BuildMessageRequest request)
        {
            switch (request.OperationResult.OperationType)
            {
                case OBROVIK.Utility.DomainModel.Service.OperationType.OptionalFunctionsStatus:
                   return base.BuildNotificationMessage(request);
            }

            // Any operation type other than the status task falls through to this throw, with only
            // the type's name as the message, so each new notifiable type needs its own case
            // above.
            throw new System.InvalidOperationException(request.OperationResult.OperationType.ToString());
        }
    }
}

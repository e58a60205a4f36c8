/*
 * Builds notification messages for finished HyPAS tasks. It maps the result's operation type to a
 * message key, stores the key in OperationName, and then delegates to the base notification
 * controller to build the text. Install, upgrade, activate and deactivate are the only types
 * handled. Any other type throws.
 */
using System;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Notifications.Controllers;
using OBROVIK.Utility.Notifications.Models;

namespace VELRITIX.Service.HyPASManagement.Controllers
{
    /// <summary>
    /// The route is taken from the descriptor type passed to the attribute rather than from the
    /// controller name.
    /// </summary>
    [ApplicationRouteAttribute(typeof(HyPASManagementDescriptor))]
    [UnhandledExceptionFilterAttribute(typeof(HyPASManagementNotificationController))]
    public class HyPASManagementNotificationController : NotificationController<HyPASManagementNotificationController>
    {
        #region Constructor(s)

        public HyPASManagementNotificationController(ILogger<HyPASManagementNotificationController> logger)
            : base(logger)
        {
        }

        #endregion

        #region Protected Method(s)

        /// <summary>
        /// Each case sets OperationName before calling base. For example, an
        /// ActivateHypasApplication result sets MAILNOTIFY_TASK_HYPAS_ACTIVATE and then returns the
        /// base output.
        /// </summary>
        protected override string BuildNotificationMessage(BuildMessageRequest request)
        {
            switch (request.OperationResult.OperationType)
            {
                case OperationType.InstallHypasApplication:
                    OperationName = "MAILNOTIFY_TASK_HYPAS_INSTALL";
                    return base.BuildNotificationMessage(request);

                case OperationType.HypasApplicationUpgrade:
                    OperationName = "MAILNOTIFY_TASK_HYPAS_UPGRADE";
                    return base.BuildNotificationMessage(request);

                case OperationType.ActivateHypasApplication:
                    OperationName = "MAILNOTIFY_TASK_HYPAS_ACTIVATE";
                    return base.BuildNotificationMessage(request);

                case OperationType.DeactivateHypasApplication:
                    OperationName = "MAILNOTIFY_TASK_HYPAS_DEACTIVATE";
                    return base.BuildNotificationMessage(request);

                // An unmapped type throws with the enum name as its message, so any newly notified
                // HyPAS operation needs its own case here.
                default:
                    throw new InvalidOperationException(request.OperationResult.OperationType.ToString());
            }
        }
        #endregion
    }
}

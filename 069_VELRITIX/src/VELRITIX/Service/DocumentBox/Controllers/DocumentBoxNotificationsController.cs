/*
 * Picks the mail notification key for document box operations and hands message building to the
 * base NotificationController. The request's operation type decides the key, which is stored in
 * OperationName just before the base call. Only the send-from and add-to document box operations
 * are accepted, and any other type raises an exception.
 */
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.Notifications.Controllers;
using OBROVIK.Utility.Notifications.Models;
using System;

namespace VELRITIX.Service.DocumentBox.Controllers
{
    [ApplicationRoute(typeof(DocumentBoxServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(DocumentBoxNotificationsController))]
    public class DocumentBoxNotificationsController : NotificationController<DocumentBoxNotificationsController>
    {
        /// <summary>
        /// Instance state rather than a parameter: each accepted request overwrites it, so it holds
        /// the key of the most recent build.
        /// </summary>
        protected override string OperationName { get; set; }

        public DocumentBoxNotificationsController(ILogger<DocumentBoxNotificationsController> logger)
            : base(logger)
        {
        }

        protected override string BuildNotificationMessage(BuildMessageRequest request)
        {
            switch (request.OperationResult.OperationType)
            {
                // Each case assigns OperationName before calling base, so the key is in place when
                // the base builder runs.
                case OBROVIK.Utility.DomainModel.Service.OperationType.SendFromDocumentBox:
                    OperationName = "MAILNOTIFY_TASK_DOCUMENT_BOX_SUBMIT";
                    return base.BuildNotificationMessage(request);
                case OBROVIK.Utility.DomainModel.Service.OperationType.SendAddToDocumentBox:
                    OperationName = "MAILNOTIFY_TASK_DOCUMENT_BOX_ADD_ITEM";
                    return base.BuildNotificationMessage(request);
            }
            // The switch has no default, so every unmatched operation type reaches this line, and
            // the exception message is the enum name.
            throw new InvalidOperationException(request.OperationResult.OperationType.ToString());
        }
    }
}

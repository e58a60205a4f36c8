/*
 * Builds the notification message for a finished address book task. It maps the operation type to
 * a message-name key, stores that key in the inherited OperationName and then hands off to the
 * base notification builder. Upload and submit operations each have their own key.
 */
using System;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Notifications.Controllers;
using OBROVIK.Utility.Notifications.Models;

namespace VELRITIX.Service.AddressBook.Controllers
{
    [ApplicationRoute(typeof(AddressBookServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(AddressBookNotificationController))]
    public class AddressBookNotificationController : NotificationController<AddressBookNotificationController>
    {
        public AddressBookNotificationController(ILogger<AddressBookNotificationController> logger) : base(logger)
        {
        }

        protected override string BuildNotificationMessage(BuildMessageRequest request)
        {
            switch (request.OperationResult.OperationType)
            {
                case OperationType.UploadAddressBook:
                    OperationName = "MAILNOTIFY_TASK_ADDRESS_BOOK_ADD_ITEM";
                    return base.BuildNotificationMessage(request);

                case OperationType.SubmitAddressBook:
                    OperationName = "MAILNOTIFY_TASK_ADDRESS_BOOK_SUBMIT";
                    return base.BuildNotificationMessage(request);

                // Any other operation type is rejected with an InvalidOperationException whose
                // message is the type's name, and OperationName is left unchanged.
                default:
                    throw new InvalidOperationException(request.OperationResult.OperationType.ToString());
            }
        }
    }
}

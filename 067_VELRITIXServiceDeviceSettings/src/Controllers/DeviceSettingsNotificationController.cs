/*
 * Builds notification message text for device settings operations, choosing the builder from the
 * type of the finished operation. A set-settings result goes to its own builder, and a task panel
 * note uses the base builder under a fixed operation name. Any other type is rejected.
 */
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Notifications.Controllers;
using OBROVIK.Utility.Notifications.Helpers;
using OBROVIK.Utility.Notifications.Models;
using System;
using Microsoft.Extensions.Logging;

namespace VELRITIX.Service.DeviceSettings.Controllers
{
    [UnhandledExceptionFilter(typeof(DeviceSettingsNotificationController))]
    [ApplicationRoute(typeof(DeviceSettingsDescriptor))]
    public partial class DeviceSettingsNotificationController : NotificationController<DeviceSettingsNotificationController>
    {
        public DeviceSettingsNotificationController(ILogger<DeviceSettingsNotificationController> logger)
            : base(logger) { }

        protected override string BuildNotificationMessage(BuildMessageRequest buildMessageRequest)
        {
            switch (buildMessageRequest.OperationResult.OperationType)
            {
                case OperationType.SetDeviceSettings:
                    return GetSetDeviceSettingsNotificationMessage(buildMessageRequest);
                case OperationType.MailNotify_Task_Panel_Note:
                    // OperationName is assigned before delegating, so the base builder runs with
                    // this value in place. The value stays set on the controller instance
                    // afterwards.
                    OperationName = "MAILNOTIFY_TASK_PANEL_NOTE_SUBMIT";
                    return base.BuildNotificationMessage(buildMessageRequest);

                default:
                    // Unknown types throw instead of producing an empty message, and the enum name
                    // becomes the exception message.
                    throw new InvalidOperationException(buildMessageRequest.OperationResult.OperationType.ToString());
            }
        }

        protected override string OperationName { get; set; }

        /// <summary>
        /// Read once, when the type is first initialized, and shared by every controller instance.
        /// </summary>
        private static readonly string _messageTemplate = MessageUtils.LoadResource<DeviceSettingsNotificationController>("Resources.DeviceSettings.html");
    }
}

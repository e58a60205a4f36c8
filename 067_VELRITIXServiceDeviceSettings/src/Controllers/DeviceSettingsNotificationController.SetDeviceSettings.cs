using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Notifications.Helpers;
using OBROVIK.Utility.Notifications.Models;

namespace VELRITIX.Service.DeviceSettings.Controllers
{
    public partial class DeviceSettingsNotificationController
    {
        /// <summary>
        /// Fills this controller's own device-settings template: TASK_STATUS is the task's localized
        /// status, every other placeholder a localization key (as the base template is filled).
        /// Without that template the shared one is used under the device-settings task name.
        /// </summary>
        private string GetSetDeviceSettingsNotificationMessage(BuildMessageRequest buildMessageRequest)
        {
            if (string.IsNullOrEmpty(_messageTemplate))
            {
                OperationName = "MAILNOTIFY_TASK_DEVICE_SETTINGS";
                return base.BuildNotificationMessage(buildMessageRequest);
            }

            return _messageTemplate.TemplateReplace(key =>
            {
                switch (key)
                {
                    case "TASK_STATUS":
                        return Localizer.Localize(buildMessageRequest.OperationResult.Status.GetResultKey());
                    default:
                        return Localizer.Localize(key);
                }
            });
        }
    }
}

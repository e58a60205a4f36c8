/*
 * Builds the HTML notification body for a finished firmware-upgrade operation. Two templates are
 * loaded once into static fields and shared by every instance. BuildNotificationMessage accepts
 * only the firmware-upgrade operation type. It passes the request to FirmwareUpgradeMessage, which
 * reads the JSON operation parameters, pairs colon-separated versions with categories, and renders
 * one details fragment for each pair. Those fragments and the localized task status then fill the
 * main template.
 */
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Notifications.Controllers;
using OBROVIK.Utility.Notifications.Helpers;
using OBROVIK.Utility.Notifications.Models;
using System;
using System.Text;

namespace VELRITIX.Service.FirmwareUpgrade.Controllers
{
    [ApplicationRoute(typeof(FirmwareUpgradeServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(FirmwareUpgradeNotificationController))]
    public class FirmwareUpgradeNotificationController : NotificationController<FirmwareUpgradeNotificationController>
    {
        private static readonly string s_notificationResource = OBROVIK.Utility.Notifications.Helpers.MessageUtils.LoadResource<FirmwareUpgradeNotificationController>("Resources.FirmwareUpgrade.html");

        private static readonly string s_firmwareDetailsResource = OBROVIK.Utility.Notifications.Helpers.MessageUtils.LoadResource<FirmwareUpgradeNotificationController>("Resources.FirmwareDetails.html");

        #region Constructor(s)

        public FirmwareUpgradeNotificationController(ILogger<FirmwareUpgradeNotificationController> logger)
            : base(logger)
        {
        }

        #endregion

        #region Protected method(s)

        protected override string BuildNotificationMessage(BuildMessageRequest buildMessageRequest)
        {
            if (buildMessageRequest.OperationResult.OperationType == OperationType.FirmwareUpgrade)
            {
                return FirmwareUpgradeMessage(buildMessageRequest);
            }

            // Any other operation type throws, with the type's name as the exception message.
            throw new InvalidOperationException(buildMessageRequest.OperationResult.OperationType.ToString());
        }

        #endregion

        #region Private method(s)

        private string FirmwareUpgradeMessage(BuildMessageRequest buildMessageRequest)
        {
            var firmwareUpgradeTask = default(FirmwareUpgradeInfo);
            try
            {
                // If parsing fails, the error is logged and firmwareUpgradeTask stays null. A
                // message is still built, with an empty details section.
                firmwareUpgradeTask = JsonConvert.DeserializeObject<FirmwareUpgradeInfo>(buildMessageRequest.OperationParameters);
            }
            catch (Exception exception)
            {
                Logger.LogError("Cannot parse FirmwareUpgradeInfo model: {0}, exception: {1}", buildMessageRequest.OperationParameters, exception);
            }

            // Example: Version "1.2:3.4" with Category "A:B" gives the pairs (1.2, A) and (3.4,
            // B). If the counts differ, for example two versions and three categories, no details
            // are rendered at all.
            string[]? versions = firmwareUpgradeTask?.Version?.Split(':', StringSplitOptions.None);
            string[]? categories = firmwareUpgradeTask?.Category?.Split(':', StringSplitOptions.None);

            var firmwareDetailsBuilder = new StringBuilder();
            if (versions != null && categories != null && versions.Length == categories.Length)
            {
                for (int i = 0; i < versions.Length; i++)
                {
                    // In the details fragment, any placeholder other than the two firmware keys is
                    // treated as a localization key.
                    string firmwareDetailsPart = s_firmwareDetailsResource.TemplateReplace(key => key switch
                    {
                        "FIRMWARE_VERSION" => versions[i],
                        "FIRMWARE_CATEGORY" => categories[i],
                        _ => Localizer.Localize(key)
                    });
                    firmwareDetailsBuilder.Append(firmwareDetailsPart);
                }
            }

            // The status text is found through the result key for the operation's status and then
            // localized. Other placeholders are localized the same way as in the details fragment.
            return s_notificationResource.TemplateReplace(key => key switch
            {
                "TASK_STATUS" => Localizer.Localize(MessageUtils.GetResultKey(buildMessageRequest.OperationResult.Status)),
                "VERSION_AND_CATEGORY" => firmwareDetailsBuilder.ToString(),
                _ => Localizer.Localize(key)
            });
        }
        #endregion
    }
}

/*
 * Builds the mail body sent when a send-data task finishes. The base notification controller calls
 * BuildNotificationMessage with the operation result and its JSON parameters. Only the TCP
 * send-data operation type is accepted, and its parameters decide whether the mail uses the TCP or
 * the IPP wording. Placeholders in the embedded HTML template are filled with localized text.
 */
using VELRITIX.Utility.DomainModel.TcpSendData;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Notifications.Controllers;
using OBROVIK.Utility.Notifications.Helpers;
using OBROVIK.Utility.Notifications.Models;
using System;

namespace VELRITIX.Service.TCPSendData.Controllers
{
    [ApplicationRoute(typeof(TCPSendDataServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(SendDataNotificationController))]
    public class SendDataNotificationController : NotificationController<SendDataNotificationController>
    {
        public SendDataNotificationController(ILogger<SendDataNotificationController> logger)
            : base(logger)
        {
        }

        protected override string BuildNotificationMessage(BuildMessageRequest buildMessageRequest)
        {
            if (buildMessageRequest.OperationResult.OperationType == OperationType.VELRITIX_Service_TCP_SendData_Operation)
                return SendDataMail(buildMessageRequest);
            // Any other operation type is rejected, with the type's name as the exception message.
            throw new InvalidOperationException(buildMessageRequest.OperationResult.OperationType.ToString());
        }

        private string SendDataMail(BuildMessageRequest buildMessageRequest)
        {
            TcpSendDataInfo info = null;
            try
            {
                info = JsonConvert.DeserializeObject<TcpSendDataInfo>(buildMessageRequest.OperationParameters);
            }
            catch (Exception ex)
            {
                // Unparseable parameters are logged and not rethrown, so info stays null and the
                // mail falls back to the TCP wording.
                Logger.LogError("Cannot parse TcpSendDataInfo model: {0}, exception: {1}",
                    buildMessageRequest.OperationParameters, ex);
            }

            var actionType = "MAILNOTIFY_TASK_TCP_SEND_DATA";
            if (info != null && info.IsIppMessage)
            {
                actionType = "MAILNOTIFY_TASK_IPP_SEND_DATA";
            }

            // Each placeholder name in the template goes through this callback. SEND_DATA_TYPE
            // gets the TCP or IPP label, and TASK_STATUS gets the label for the result status. Any
            // other name is localized as its own key.
            return Utils.TemplateReplace(MailTemplate, s =>
            {
                switch (s)
                {
                    case "SEND_DATA_TYPE":
                        return Localizer.Localize(actionType);
                    case "TASK_STATUS":
                        return Localizer.Localize(MessageUtils.GetResultKey(
                            buildMessageRequest.OperationResult.Status));
                    default:
                        return Localizer.Localize(s);
                }
            });
        }

        /// <summary>
        /// Loaded from the embedded resource once, when the class is first initialized, and then
        /// shared by every message built.
        /// </summary>
        private static readonly string MailTemplate = MessageUtils.
            LoadResource<SendDataNotificationController>("Resources.SendData.html");
    }
}

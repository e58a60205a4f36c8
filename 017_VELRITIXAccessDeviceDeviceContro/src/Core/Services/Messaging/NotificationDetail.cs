/*
 * Carries the data of one notification: a numeric type, target addresses, an email subject and
 * body, and popup texts, all as settable properties. It has no behaviour of its own, and
 * GlobalEventManager.FireNotification accepts it as a parameter. Until set, the strings and the
 * Target array are null and NotificationType is zero. The one-argument constructor fills only
 * NotificationType.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Messaging
{
    /// <summary>
    /// Defines structure of a notification.
    /// </summary>
    public class NotificationDetail
    {
        /// <summary>
        /// Specifies the notification type
        /// </summary>
        public int NotificationType { get; set; }

        /// <summary>
        /// List of targeted email address
        /// </summary>
        public string[] Target { get; set; }

        /// <summary>
        /// Email subject
        /// </summary>
        public string EmailSubject { get; set; }

        /// <summary>
        /// Content of email
        /// </summary>
        public string EmailContent { get; set; }

        /// <summary>
        /// Popup message.
        /// </summary>
        public string PopupMessage { get; set; }

        /// <summary>
        /// Popup message with linked string.
        /// </summary>
        public string PopupLinkedMessage { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public NotificationDetail()
        {

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public NotificationDetail(int type)
        {
            NotificationType = type;
        }
    }
}

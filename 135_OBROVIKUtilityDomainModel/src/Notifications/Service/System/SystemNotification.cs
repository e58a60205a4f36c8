/*
 * A notification whose category is always set to System by its constructor, with an event type and
 * an optional task id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;

namespace OBROVIK.Utility.DomainModel.Notifications.Service.System
{
    /// <summary>
    /// System notification.
    /// </summary>
    [DataContract(Name = "systemNotification")]
    public class SystemNotification : Notification
    {
        public SystemNotification()
            : base(NotificationCategory.System)
        {
        }

        [DataMember(Name = "eventType")]
        public NotificationSystemType EventType { get; set; }

        /// <summary>
        /// Nullable, so a system notification without a task keeps it null.
        /// </summary>
        [DataMember(Name = "taskId")]
        public int? TaskId { get; set; }
    }
}

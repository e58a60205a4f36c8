/*
 * Builds the client-facing form of a system notification by adding its event type and task id to
 * what the base response takes from it.
 */
using OBROVIK.Utility.DomainModel.Notifications.Service.System;

namespace OBROVIK.Utility.DomainModel.Notifications
{
    /// <summary>
    /// A system notification as returned to the client.
    /// </summary>
    public class NotificationSystemResponse : NotificationResponse
    {
        /// <summary>
        /// A null argument throws.
        /// </summary>
        public NotificationSystemResponse(SystemNotification n)
            : base(n)
        {
            Type = n.EventType;
            TaskId = n.TaskId;
        }

        public NotificationSystemType Type { get; set; }
        public int? TaskId { get; set; }
    }
}

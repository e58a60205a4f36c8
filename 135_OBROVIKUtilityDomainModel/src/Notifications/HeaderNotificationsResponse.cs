using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.Notifications
{
    /// <summary>
    /// The latest unread notifications of the user and the count of all unread ones.
    /// </summary>
    public class HeaderNotificationsResponse
    {
        public int UnreadCount { get; set; }

        public List<NotificationResponse> Notifications { get; set; }
    }
}

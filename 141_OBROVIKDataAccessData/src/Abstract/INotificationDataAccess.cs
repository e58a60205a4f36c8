using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.Notifications.Service.User;

namespace OBROVIK.DataAccess.Data.Abstract
{
    /// <summary>
    /// Notifications and the inboxes of the users.
    /// </summary>
    public interface INotificationDataAccess
    {
        /// <summary>
        /// At most <paramref name="count"/> unread notifications of the user, newest first.
        /// </summary>
        IReadOnlyCollection<Notification> GetUnreadNotifications(int count, int userId);

        int GetUnreadNotificationsCount(int userId);

        /// <summary>
        /// The notification of the user's inbox with the id.
        /// </summary>
        Notification GetNotification(int id, int userId);

        IReadOnlyCollection<SystemNotification> GetSystemNotifications(int userId, NotificationFilter filter);

        IReadOnlyCollection<UserNotification> GetUserNotifications(int userId, NotificationFilter filter);

        /// <summary>
        /// Stores the notification and delivers it to the inboxes; returns its id.
        /// </summary>
        int AddNotification(Notification notification);

        /// <summary>
        /// Marks the notifications of the user's inbox read or unread and gives them the
        /// importance; a null value is left as it is. Returns the inbox rows changed.
        /// </summary>
        int UpdateInboxNotifications(int[] ids, int userId, bool? read, NotificationImportance? importance);

        /// <summary>
        /// Removes the notifications from the user's inbox; returns the inbox rows removed.
        /// </summary>
        int DeleteInboxNotifications(int[] ids, int userId);
    }
}

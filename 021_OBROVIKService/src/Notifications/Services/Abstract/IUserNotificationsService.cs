using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.Notifications.Service.User;

namespace OBROVIK.Service.Notifications.Services.Abstract
{
    /// <summary>
    /// The notifications of a user's inbox, localized to the caller's language; timezoneMinutes is
    /// the caller's offset from UTC in minutes, added to the stored UTC timestamps.
    /// </summary>
    public interface IUserNotificationsService
    {
        /// <summary>
        /// At most <paramref name="count"/> unread notifications of the user, newest first, and the
        /// count of all unread ones.
        /// </summary>
        NotificationsPage<Notification> GetLastUnreadNotifications(int count, int userId, string lang, int timezoneMinutes);

        /// <summary>
        /// The notification with the id from the user's inbox; throws NotificationNotFoundException.
        /// </summary>
        Notification GetNotification(int id, int userId, string lang, int timezoneMinutes);

        NotificationsPage<SystemNotification> GetSystemNotifications(int userId, NotificationFilter filter, string lang, int timezoneMinutes);

        NotificationsPage<UserNotification> GetUserNotifications(int userId, NotificationFilter filter);

        /// <summary>
        /// The notifications of one category as a response page; null for a category it does not serve.
        /// </summary>
        NotificationsPageResponse GetUserNotifications(NotificationCategory category, int userId, NotificationFilter filter, string lang, int timezoneMinutes);

        /// <summary>
        /// Stores a user notification created by the user, delivered to every user's inbox;
        /// returns its id.
        /// </summary>
        int CreateUserNotification(CreateUserNotificationRequest request, int userId);

        /// <summary>
        /// Marks notifications of the user's inbox read or unread and gives them the importance
        /// (what the request leaves null stays).
        /// </summary>
        void UpdateUserNotifications(UpdateUserNotificationRequest request, int userId);

        /// <summary>
        /// Removes notifications from the user's inbox.
        /// </summary>
        void DeleteUserNotifications(DeleteUserNotificationRequest request, int userId);
    }
}

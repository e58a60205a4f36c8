/*
 * Serves a user's notifications from the data access layer and changes the returned objects in
 * place through Localize before handing them back. Titles and messages go through the localizer
 * for the requested language, message arguments are filled in, and timestamps are shifted by the
 * caller's offset. Creation, update and deletion pass straight to data access with the user id.
 * Inbox (user) notifications are returned as stored, without localization or shift.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Service.Notifications.Services.Abstract;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.Notifications.Service.User;

namespace OBROVIK.Service.Notifications.Services
{
    /// <summary>
    /// Reads the user's notifications and localizes their title, message and message arguments.
    /// </summary>
    public class UserNotificationsService : IUserNotificationsService
    {
        private readonly INotificationDataAccess _dataAccess;
        private readonly ILocalizer _localizer;

        public UserNotificationsService(INotificationDataAccess dataAccess, ILocalizer localizer)
        {
            _dataAccess = dataAccess;
            _localizer = localizer;
        }

        public NotificationsPage<Notification> GetLastUnreadNotifications(int count, int userId, string lang, int timezoneMinutes)
        {
            // The page holds at most count items, but the total comes from a separate count of all
            // unread notifications, so it can exceed the page size.
            var notifications = _dataAccess.GetUnreadNotifications(count, userId);
            Localize(notifications, lang, timezoneMinutes);

            return new NotificationsPage<Notification>(notifications, _dataAccess.GetUnreadNotificationsCount(userId));
        }

        public Notification GetNotification(int id, int userId, string lang, int timezoneMinutes)
        {
            var notification = _dataAccess.GetNotification(id, userId);
            // A null notification passes through: Localize skips null entries and the null is
            // returned.
            Localize(new[] { notification }, lang, timezoneMinutes);

            return notification;
        }

        public NotificationsPage<SystemNotification> GetSystemNotifications(int userId, NotificationFilter filter, string lang, int timezoneMinutes)
        {
            var notifications = _dataAccess.GetSystemNotifications(userId, filter);
            Localize(notifications, lang, timezoneMinutes);

            // Here the total is just the size of the returned list, or 0 when data access returns
            // null.
            return new NotificationsPage<SystemNotification>(notifications, notifications?.Count ?? 0);
        }

        public NotificationsPage<UserNotification> GetUserNotifications(int userId, NotificationFilter filter)
        {
            var notifications = _dataAccess.GetUserNotifications(userId, filter);

            return new NotificationsPage<UserNotification>(notifications, notifications?.Count ?? 0);
        }

        public virtual NotificationsPageResponse GetUserNotifications(NotificationCategory category, int userId, NotificationFilter filter, string lang, int timezoneMinutes)
        {
            // Only the System and User categories are handled, and any other value gives null.
            // Each branch wraps every item in its response type and keeps the page's total.
            switch (category)
            {
                case NotificationCategory.System:
                    var systemNotifications = GetSystemNotifications(userId, filter, lang, timezoneMinutes);

                    return new NotificationsPageResponse
                    {
                        TotalCount = systemNotifications.TotalCount,
                        Notifications = systemNotifications.Notifications.Select(a => (NotificationResponse)new NotificationSystemResponse(a)).ToList()
                    };
                case NotificationCategory.User:
                    var userNotifications = GetUserNotifications(userId, filter);

                    return new NotificationsPageResponse
                    {
                        TotalCount = userNotifications.TotalCount,
                        Notifications = userNotifications.Notifications.Select(a => (NotificationResponse)new NotificationUserResponse(a)).ToList()
                    };
                default:
                    return null;
            }
        }

        public int CreateUserNotification(CreateUserNotificationRequest request, int userId)
        {
            // The subject becomes the title, and the timestamp is taken in UTC at creation. The
            // method returns whatever AddNotification gives back.
            return _dataAccess.AddNotification(new UserNotification
            {
                Title = request.Subject,
                Message = request.Message,
                Importance = request.Importance,
                CreatedByUserId = userId,
                Timestamp = DateTime.UtcNow
            });
        }

        public void UpdateUserNotifications(UpdateUserNotificationRequest request, int userId)
        {
            _dataAccess.UpdateInboxNotifications(request.NotificationIds, userId, request.Read, request.Importance);
        }

        public void DeleteUserNotifications(DeleteUserNotificationRequest request, int userId)
        {
            _dataAccess.DeleteInboxNotifications(request.NotificationIds, userId);
        }

        /// <summary>
        /// Title and message are resource keys; the message's placeholders take the arguments,
        /// localized where they are resource keys. Timestamps move from UTC by the offset.
        /// </summary>
        protected void Localize(IEnumerable<Notification> notifications, string lang, int timezoneMinutes)
        {
            if (notifications == null)
            {
                return;
            }

            var localizer = _localizer.Get(lang);

            foreach (var notification in notifications.Where(n => n != null))
            {
                // Arguments are worked out before the message. Null ones stay null, resource keys
                // are localized with the same localizer, and other values are used as given; a
                // missing argument list leaves args null.
                var args = notification.MessageArgs?
                    .Select(a => a == null ? null : a.IsResourceKey ? localizer.Localize(a.Value) : a.Value)
                    .ToArray<object>();

                if (!string.IsNullOrEmpty(notification.Title))
                {
                    notification.Title = localizer.Localize(notification.Title);
                }

                if (!string.IsNullOrEmpty(notification.Message))
                {
                    var message = localizer.Localize(notification.Message);
                    // Formatting runs only with at least one argument, so a message without
                    // arguments keeps its braces as written, e.g. {{ stays {{ rather than becoming
                    // {.
                    notification.Message = args != null && args.Length > 0 ? FormatMessage(message, args) : message;
                }

                // The shift applies on every call to the object it is given: with timezoneMinutes
                // 120, 10:00 UTC becomes 12:00, and a negative offset moves it back.
                notification.Timestamp = notification.Timestamp.AddMinutes(timezoneMinutes);
            }
        }

        private static string FormatMessage(string message, object[] args)
        {
            try
            {
                return string.Format(message, args);
            }
            catch (FormatException)
            {
                // A text whose placeholders do not match the arguments is shown as it is.
                return message;
            }
        }
    }
}

/*
 * Extends the shared user notifications service with device notifications. GetDeviceNotifications
 * reads them for a user and filter, localizes them for the given language and timezone offset, and
 * wraps them in a page. GetUserNotifications sends each category to this method or to the
 * inherited system and user queries, and maps each item to its response type.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Notifications.Services.Abstract;
using VELRITIX.Utility.DomainModel.Notifications;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using OBROVIK.Service.Notifications.Services;
using OBROVIK.Service.Notifications.Services.Abstract;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.Notifications.Service.User;
using System.Linq;

namespace VELRITIX.Service.Notifications.Services
{
    public class UserNotificationsService : OBROVIK.Service.Notifications.Services.UserNotificationsService, VELRITIX.Service.Notifications.Services.Abstract.IUserNotificationsService
    {
        private readonly INotificationDataAccess _dataAccess;

        /// <summary>
        /// Keeps its own reference to the data access for the device query; the same object is also
        /// passed to the base class.
        /// </summary>
        public UserNotificationsService(INotificationDataAccess dataAccess, ILocalizer localizer) : base(dataAccess, localizer) 
        {
            _dataAccess = dataAccess;
        }

        public NotificationsPage<DeviceNotification> GetDeviceNotifications(
            int userId,
            NotificationFilter filter,
            string lang,
            int timezoneMinutes)
        {
            var notifications = _dataAccess.GetDeviceNotifications(userId, filter);
            Localize(notifications, lang, timezoneMinutes);

            // The total is the count of items the query returned, or 0 when it returned null.
            var totalCount = notifications != null ? notifications.Count() : 0;

            return new NotificationsPage<DeviceNotification>(notifications, totalCount);
        }

        public override NotificationsPageResponse GetUserNotifications(
            NotificationCategory category,
            int userId,
            NotificationFilter filter,
            string lang,
            int timezoneMinutes)
        {
            // Each known category yields a page response of its own item type; an unknown category
            // returns null instead of throwing.
            switch (category)
            {
                case NotificationCategory.Device:

                    // Device results come back already localized by GetDeviceNotifications.
                    var deviceNotifications = GetDeviceNotifications(userId, filter, lang, timezoneMinutes);

                    return new NotificationsPageResponse
                    {
                        TotalCount = deviceNotifications.TotalCount,
                        Notifications = deviceNotifications.Notifications.Select(a => new NotificationDeviceResponse(a)).ToList()
                    };
                case NotificationCategory.System:

                    var systemNotifications = GetSystemNotifications(userId, filter, lang, timezoneMinutes);

                    return new NotificationsPageResponse
                    {
                        TotalCount = systemNotifications.TotalCount,
                        Notifications = systemNotifications.Notifications.Select(a => new NotificationSystemResponse(a)).ToList()
                    };
                case NotificationCategory.User:

                    // Calls the two-argument overload, not this method, so there is no recursion.
                    var userNotifications = GetUserNotifications(userId, filter);

                    return new NotificationsPageResponse
                    {
                        TotalCount = userNotifications.TotalCount,
                        Notifications = userNotifications.Notifications.Select(a => new NotificationUserResponse(a)).ToList()
                    };
                default:
                    return null;
            }
        }
    }
}

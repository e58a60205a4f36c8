using VELRITIX.Utility.DomainModel.Notifications;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.Abstract
{
    /// <summary>
    /// Extends the shared notification contract of the same name from the OBROVIK namespace, so an
    /// implementation must provide the inherited members as well as the device notification members
    /// declared below.
    /// </summary>
    public interface INotificationDataAccess : OBROVIK.DataAccess.Data.Abstract.INotificationDataAccess
    {
        /// <summary>
        /// Gets the number if notifications in the user's notification inbox
        /// </summary>
        /// <returns>The number if notifications in the user's notification inbox</returns>
        NotificationsCounts GetNotificationsCounts();

        /// <summary>
        /// Gets all of a user's device notifications - the notifications that are directly created
        /// based on changes detected in device properties and copies of system alerts
        /// </summary>
        /// <param name="userId">User id</param>
        /// <param name="filter">Notification filter settings</param>
        /// <returns>A collection of device notifications</returns>
        IReadOnlyCollection<DeviceNotification> GetDeviceNotifications(int userId, NotificationFilter filter);

        /// <summary>
        /// Adds a notification for a user by his/her UserId
        /// </summary>
        /// <param name="notification">A notification to insert in the USER_NOTIFICATION table of the DB</param>
        /// <returns>Returns the ID of the notification that has just been added</returns>
        int AddNotification(DeviceNotification notification);
    }
}

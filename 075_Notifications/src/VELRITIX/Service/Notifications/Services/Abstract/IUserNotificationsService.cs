/*
 * Extends the OBROVIK user-notifications contract with paged, filtered retrieval of device
 * notifications. The bootstrap registers UserNotificationsService under both interfaces.
 */
using OBROVIK.Utility.DomainModel.Notifications.Service;

using VELRITIX.Utility.DomainModel.Notifications.Device;

namespace VELRITIX.Service.Notifications.Services.Abstract
{
    public interface IUserNotificationsService : OBROVIK.Service.Notifications.Services.Abstract.IUserNotificationsService
    {
        NotificationsPage<DeviceNotification> GetDeviceNotifications(int userId, NotificationFilter filter, string lang, int timezoneMinutes);
    }
}

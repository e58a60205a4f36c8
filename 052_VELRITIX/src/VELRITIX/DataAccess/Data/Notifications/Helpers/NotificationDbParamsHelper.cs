/*
 * Creates the insert parameters for device notifications, extending the notification parameter
 * helper it derives from.
 */
using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.DbController.Controller;
using VELRITIX.Utility.DomainModel.Notifications.Device;

namespace VELRITIX.DataAccess.Data.Notifications.Helpers
{
    /// <summary>
    /// Helper for notifications DB parameters creation.
    /// </summary>
    internal class NotificationDbParamsHelper : OBROVIK.DataAccess.Data.Notifications.Helpers.NotificationDbParamsHelper
    {
        /// <summary>
        /// The method is an iterator, so the parameters are created only when the sequence is
        /// enumerated. The id is supplied by the caller, not generated here.
        /// </summary>
        public static IEnumerable<IDbDataParameter> CreateInsertDeviceNotificationParameters(IDbController controller, int id, DeviceNotification notification)
        {
            yield return controller.CreateParameter("id", id);
            yield return controller.CreateParameter("templateId", notification.TemplateId);
            yield return controller.CreateParameter("eventType", notification.EventType);
            yield return controller.CreateParameter("subEventType", notification.SubEventType);
            yield return controller.CreateParameter("deviceId", notification.DeviceId);
        }
    }
}

/*
 * Creates the five named parameters (id, templateId, eventType, subEventType and deviceId) that
 * fill the placeholders of InsertDeviceNotificationQuery, taking the id as an argument and the
 * rest from the notification.
 */
using VELRITIX.Utility.DomainModel.Notifications.Device;
using OBROVIK.DataAccess.DbController.Controller;
using System.Collections.Generic;
using System.Data;

namespace AccountQueries
{
    internal class NotificationParameters : OBROVIK.DataAccess.Data.Notifications.Helpers.NotificationDbParamsHelper
    {
        /// <summary>
        /// Yields lazily, so the controller creates nothing until the caller enumerates, and each
        /// enumeration creates new parameters.
        /// </summary>
        public static IEnumerable<IDbDataParameter> CreateDeviceNotificationParameters(IDbController database, int id, DeviceNotification notification)
        {
            yield return database.CreateParameter("id", id);
            yield return database.CreateParameter("templateId", notification.TemplateId);
            yield return database.CreateParameter("eventType", notification.EventType);
            yield return database.CreateParameter("subEventType", notification.SubEventType);
            yield return database.CreateParameter("deviceId", notification.DeviceId);
        }
    }
}

/*
 * Turns rows from the notification queries into domain objects. ReadNotification builds a device,
 * system or user notification chosen by the Category column, then fills the fields every
 * notification shares. ReadCount and ReadExists each pull a single integer, and
 * ReadNotificationsCounts consumes a whole result set. Except for ReadNotificationsCounts, the
 * methods read the current row and leave advancing the reader to the caller.
 */
using VELRITIX.Utility.DomainModel.Notifications.Device;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.Notifications.Service.User;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Newtonsoft.Json;
using System;
using System.Data;

namespace AccountQueries
{
    /// <summary>
    /// Help class that converts data received from notification datasource to notification objects.
    /// </summary>
    internal class NotificationReader
    {
        /// <summary>
        /// An empty, whitespace or NULL MessageArgs column gives null rather than an empty array.
        /// Any other text must be a JSON array of MessageArg, or Json.NET throws.
        /// </summary>
        private static MessageArg[] GetMessageArgs(IDataReader reader)
        {
            string argsJson = reader.GetStringNullable("MessageArgs");

            if (string.IsNullOrWhiteSpace(argsJson))
                return null;

            return JsonConvert.DeserializeObject<MessageArg[]>(argsJson);
        }
        /// <summary>
        /// Reads the Count column, the alias used by CountUnreadQuery.
        /// </summary>
        public static int ReadCount(IDataReader reader)
        {
            return reader.GetInt32(reader.GetOrdinal("Count"));
        }
        /// <summary>
        /// True only when Exists equals 1; a 0, a 2 or any other number gives false.
        /// </summary>
        public static bool ReadExists(IDataReader reader)
        {
            return reader.GetInt32(reader.GetOrdinal("Exists")) == 1;
        }

        /// <summary>
        /// Parse data from <see cref="IDataReader"/> received from notification datasource to notification object.
        /// </summary>
        /// <param name="reader">The data.</param>
        /// <returns>Notification object.</returns>
        /// <exception cref="InvalidOperationException">Thrown when notification has incorrect category.</exception>
        public static Notification ReadNotification(IDataReader reader)
        {

            var id = reader.GetInt32(reader.GetOrdinal("Id"));
            var category = reader.GetEnum<NotificationCategory>("Category");
            // The category decides which subtype is created and which columns are read. For
            // example, a System row reads only EventType and TaskId, so its device columns may be
            // NULL.
            Notification notification =
                category switch
                 {
                      NotificationCategory.Device => new DeviceNotification
                      {
                          DeviceId = reader.GetStringNullable("DeviceId"),
                          SerialNumber = reader.GetString(reader.GetOrdinal("SerialNumber")),
                          ModelName = reader.GetStringNullable("ModelName"),
                          DeviceIpAddress = reader.GetStringNullable("device_ip"),
                          EventType = reader.GetEnum<TriggerEventType>("EventType"),
                          SubEventType = reader.GetEnum<VELRITIX.Utility.DomainModel.Notifications.Device.Enum.DeviceNotificationConditionType>("SubEventType"),
                          TemplateId = reader.GetIntNullable("TemplateId")
                      },
                      NotificationCategory.System => new SystemNotification
                      {
                          EventType = reader.GetEnum<NotificationSystemType>("EventType"),
                          TaskId = reader.GetIntNullable("TaskId")
                      },
                      NotificationCategory.User => new UserNotification
                      {
                          CreatedByUserId = reader.GetIntNullable("CreatedByUserId"),
                          CreatedByUserLogin = reader.GetStringNullable("CreatedByUserLogin")
                      },
                      _ => throw new InvalidOperationException($"Notification with id = {id} has incorrect category.")
                  };
            // Shared fields are set after the switch, so they apply to every subtype. A category
            // outside the three throws before this point, with the id in its message.
            notification.Id = id;
            notification.Title = reader.GetString(reader.GetOrdinal("Title"));
            notification.Message = reader.GetStringNullable("Message");
            notification.MessageArgs = GetMessageArgs(reader);
            notification.IsReaden = reader.GetBoolean(reader.GetOrdinal("IsReaden"));
            notification.Importance = reader.GetEnum<NotificationImportance>("Importance");
            notification.Timestamp = reader.GetDateTime(reader.GetOrdinal("Timestamp"));

            return notification;
        }

        /// <summary>
        /// Reads the result of SelectNotificationsCountsQuery, calling Read itself until the rows
        /// run out. For example, rows (Device, 5) and (User, 2) set Device to 5 and User to 2,
        /// while System keeps the value the new object starts with. A category outside the three is
        /// ignored.
        /// </summary>
        public static VELRITIX.Utility.DomainModel.Notifications.NotificationsCounts ReadNotificationsCounts(IDataReader reader)
        {
            VELRITIX.Utility.DomainModel.Notifications.NotificationsCounts notificationsCounts = new VELRITIX.Utility.DomainModel.Notifications.NotificationsCounts();

            while (reader.Read())
            {
                var categoryOrdinal = reader.GetOrdinal("category");
                // GetByte requires the category column to come back as a single byte.
                var category = (NotificationCategory)reader.GetByte(categoryOrdinal);
                var countOrdinal = reader.GetOrdinal("cnt");
                var count = reader.GetInt32(countOrdinal);

                if (category == NotificationCategory.Device)
                    notificationsCounts.Device = count;
                if (category == NotificationCategory.System)
                    notificationsCounts.System = count;
                if (category == NotificationCategory.User)
                    notificationsCounts.User = count;
            }
            return notificationsCounts;
        }
    }
}

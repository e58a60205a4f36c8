/*
 * Converts reader rows into notification objects and counts. GetNotification reads the category
 * first, builds the matching subtype, and then fills the fields every notification shares.
 * GetNotificationsCounts drives the reader itself. GetNotification, GetCount and GetExists read
 * only the current row, so their caller advances the reader.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.Notifications;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using VELRITIX.Utility.DomainModel.Notifications;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using VELRITIX.Utility.DomainModel.Notifications.Device.Enum;
using OBROVIK.Utility.DomainModel.Notifications.Service.System;
using OBROVIK.Utility.DomainModel.Notifications.Service.User;

namespace VELRITIX.DataAccess.Data.Notifications.Converters
{
    /// <summary>
    /// Converter from reader to object or some primitive type.
    /// </summary>
    internal class NotificationConverter
    {
        private static MessageArg[] GetMessageArgs(IDataReader reader)
        {
            // A null, empty or whitespace-only MessageArgs column yields null, not an empty array.
            // Otherwise the JSON is deserialized as an array of MessageArg.
            var jsonString = reader.GetStringNullable("MessageArgs");

            if (string.IsNullOrWhiteSpace(jsonString))
            {
                return null;
            }

            return JsonConvert.DeserializeObject<MessageArg[]>(jsonString);
        }

        public static int GetCount(IDataReader reader)
        {
            return reader.GetInt32(reader.GetOrdinal("Count"));
        }

        public static bool GetExists(IDataReader reader)
        {
            // Only a value of exactly 1 counts as existing. Zero, 2 or any other number returns
            // false.
            return reader.GetInt32(reader.GetOrdinal("Exists")) == 1;
        }

        public static Notification GetNotification(IDataReader reader)
        {
            Notification result;
            // The id is read before the switch so the exception message for an unknown category
            // can include it.
            var id = reader.GetInt32(reader.GetOrdinal("Id"));

            // The same EventType column is read as a TriggerEventType for device notifications and
            // as a NotificationSystemType for system notifications. Its meaning therefore depends
            // on the category.
            switch (reader.GetEnum<NotificationCategory>("Category"))
            {
                case NotificationCategory.DeviceEvents:

                    result = new DeviceNotification
                    {
                        DeviceId = reader.GetStringNullable("DeviceId"),
                        SerialNumber = reader.GetString(reader.GetOrdinal("SerialNumber")),
                        ModelName = reader.GetStringNullable("ModelName"),
                        DeviceIpAddress = reader.GetStringNullable("device_ip"),
                        EventType = reader.GetEnum<OBROVIK.Utility.DomainModel.TaskManager.Enum.TriggerEventType>("EventType"),
                        SubEventType = reader.GetEnum<DeviceNotificationConditionType>("SubEventType"),
                        TemplateId = reader.GetIntNullable("TemplateId"),
                    };

                    break;
                case NotificationCategory.SystemEvents:

                    result = new SystemNotification
                    {
                        EventType = reader.GetEnum<NotificationSystemType>("EventType"),
                        TaskId = reader.GetIntNullable("TaskId"),
                    };
                    break;
                case NotificationCategory.UserEvents:

                    result = new UserNotification
                    {
                        CreatedByUserId = reader.GetIntNullable("CreatedByUserId"),
                        CreatedByUserLogin = reader.GetStringNullable("CreatedByUserLogin"),
                    };

                    break;

                default:
                    // A category outside the three handled ones throws, so no partly filled
                    // notification is returned.
                    throw new InvalidOperationException($"Notification with id = {id} has incorrect category.");
            }

            // These fields are common to every subtype. They are assigned after the switch so each
            // case only has to set its own members.
            result.Id = id;
            result.Title = reader.GetString(reader.GetOrdinal("Title"));
            result.Message = reader.GetStringNullable("Message");
            result.MessageArgs = GetMessageArgs(reader);
            result.IsReaden = reader.GetBoolean(reader.GetOrdinal("IsReaden"));
            result.Importance = reader.GetEnum<NotificationImportance>("Importance");
            result.Timestamp = reader.GetDateTime(reader.GetOrdinal("Timestamp"));

            return result;
        }

        public static NotificationsCounts GetNotificationsCounts(IDataReader reader)
        {
            var result = new NotificationsCounts();

            while (reader.Read())
            {
                var count = reader.GetInt32(reader.GetOrdinal("cnt"));

                // Each row carries one category and its count. For example, rows (5, DeviceEvents)
                // and (2, UserEvents) set Device to 5 and User to 2, and System keeps its initial
                // value. Categories not listed are ignored, and a repeated category keeps the last
                // count read.
                switch ((NotificationCategory)reader.GetByte(reader.GetOrdinal("category")))
                {
                    case NotificationCategory.DeviceEvents:

                        result.Device = count;
                        break;

                    case NotificationCategory.SystemEvents:

                        result.System = count;
                        break;

                    case NotificationCategory.UserEvents:

                        result.User = count;
                        break;
                }
            }

            return result;
        }
    }
}

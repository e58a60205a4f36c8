/*
 * Supplies the Firebird SQL for NotificationDataAccess by overriding QueryProvider's query
 * properties, and passes the paged device list to FirebirdNotificationQueries.BuildFilteredSql.
 * The statements use Firebird syntax: FIRST instead of TOP, COALESCE, and double-quoted
 * identifiers. The unread list and the unread count share the same unread and missing-device
 * filter.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.Utility.DomainModel.Notifications.Service;

using AccountQueries;

namespace VELRITIX.DataAccess.Data.Notifications.Query
{
    /// <summary>
    /// Extends QueryProvider with the Firebird form of each statement; each property returns a
    /// string literal.
    /// </summary>
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        /// <summary>
        /// FIRST takes the row limit from the count parameter; the NOT clause hides device
        /// notifications (category 2, NotificationCategory.Device) whose device row is missing, and the COALESCE falls back to the system
        /// notification's event type.
        /// </summary>
        public override string SelectTopNotifications => @"SELECT FIRST @count
                  n.""notification_id"" AS Id,
                  n.""title"" AS Title,
                  n.""message"" AS ""Message"",
                  n.""message_args"" AS MessageArgs,
                n.""category"" AS Category,
                n.""timestamp"" AS ""Timestamp"",
                inb.""is_readen"" AS IsReaden,
                inb.""importance"" AS Importance,
                dn.""device_notification_template_id"" AS TemplateId,
                dn.""device_id"" AS DeviceId,
                dn.""serial_number"" AS SerialNumber,
                dn.""model_name"" AS ModelName,
                  dn.""device_ip"",
                COALESCE(dn.""event_type"", sn.""event_type"") AS EventType,
                dn.""sub_event_type"" AS SubEventType,
                  dn.""device_notification_template_id"" AS TemplateId,
                tn.""task_id"" AS TaskId,
                un.""created_by_user_id"" AS CreatedByUserId,
                u.""login"" AS CreatedByUserLogin
              FROM 
                  ""InboxNotifications"" AS inb
                  INNER JOIN ""Notifications"" AS n
                      ON n.""notification_id"" = inb.""notification_id""
                  LEFT JOIN ""DeviceNotifications"" AS dn
                    ON dn.""notification_id"" = n.""notification_id""
                  LEFT JOIN ""SystemNotifications"" AS sn
                    ON sn.""notification_id"" = n.""notification_id""
                  LEFT JOIN ""TaskNotifications"" AS tn
                    ON tn.""notification_id"" = n.""notification_id""
                  LEFT JOIN ""UserNotifications"" AS un
                    ON un.""notification_id"" = n.""notification_id""
                  LEFT JOIN ""User"" AS u
                    ON u.""user_id"" = un.""created_by_user_id""
              WHERE
                  inb.""user_id"" = @userId AND inb.""is_readen""=0
                AND NOT(n.""category""=2 AND dn.""device_id"" IS NULL)
              ORDER BY
                  n.""timestamp"" DESC";
        public override string SelectTopNotificationsCount => @"SELECT COUNT(1) AS ""Count""
              FROM ""InboxNotifications"" inboxNotif
                  INNER JOIN ""Notifications"" AS n
                    ON n.""notification_id"" = inboxNotif.""notification_id""
                  LEFT JOIN ""DeviceNotifications"" AS dn
                    ON dn.""notification_id"" = n.""notification_id""
              WHERE inboxNotif.""user_id""=@userId AND inboxNotif.""is_readen""=0
                  AND NOT(n.""category""=2 AND dn.""device_id"" IS NULL)";
        /// <summary>
        /// Counts all Notifications per category, ignoring users and read state; categories without
        /// notifications are absent from the result.
        /// </summary>
        public override string SelectNotificationsCounts => @"SELECT ""category"", COUNT(*) AS cnt
              FROM ""Notifications""
              GROUP BY ""category"" ";
        public override string SelectNotification => @"SELECT
                  n.""notification_id"" AS Id,
                  n.""title"" AS Title,
                  n.""message"" AS ""Message"",
                  n.""message_args"" AS MessageArgs,
                  n.""category"" AS Category,
                  n.""timestamp"" AS ""Timestamp"",
                  inboxNotif.""is_readen"" AS IsReaden,
                  inboxNotif.""importance"" AS Importance,
                  dn.""device_notification_template_id"" AS TemplateId,
                  dn.""device_id"" AS DeviceId,
                  dn.""serial_number"" AS SerialNumber,
                  dn.""model_name"" AS ModelName,
                  dn.""device_ip"",
                COALESCE(dn.""event_type"", sn.""event_type"") AS EventType,
                dn.""sub_event_type"" AS SubEventType,
                  dn.""device_notification_template_id"" AS TemplateId,
                  tn.""task_id"" AS TaskId,
                  un.""created_by_user_id"" AS CreatedByUserId,
                  u.""login"" AS CreatedByUserLogin
              FROM ""InboxNotifications"" AS inboxNotif
              INNER JOIN ""Notifications"" AS n
                  ON n.""notification_id"" = inboxNotif.""notification_id""
              LEFT JOIN ""DeviceNotifications"" AS dn
                  ON dn.""notification_id"" = n.""notification_id""
              LEFT JOIN ""SystemNotifications"" AS sn
                  ON sn.""notification_id"" = n.""notification_id""
              LEFT JOIN ""TaskNotifications"" AS tn
                  ON tn.""notification_id"" = n.""notification_id""
              LEFT JOIN ""UserNotifications"" AS un
                  ON un.""notification_id"" = n.""notification_id""
              LEFT JOIN ""User"" AS u
                  ON u.""user_id"" = un.""created_by_user_id""
              WHERE
                  n.""notification_id"" = @id AND
                  inboxNotif.""user_id"" = @userId";

        public override string InsertDeviceNotification => @"INSERT INTO ""DeviceNotifications""
              (
                  ""notification_id"",
                  ""device_notification_template_id"",
                  ""event_type"",
                  ""sub_event_type"",
                  ""device_id"",
                  ""serial_number"",
                  ""device_ip"",
                  ""model_name""
              )
              SELECT FIRST 1
                  @id,
                  @templateId,
                  @eventType,
                  @subEventType,
                  ""DeviceBaseInfo"".""device_id"",
                  ""serial_number"",
                  ""DeviceNetworkInterfaces"".""ip_address"",
                  ""model_name""
              FROM ""DeviceBaseInfo""
              LEFT JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              WHERE ""DeviceBaseInfo"".""device_id"" = @deviceId";

        public override string GetSelectDeviceNotifications(NotificationFilter filter)
        {
            return FirebirdNotificationQueries.BuildFilteredSql(filter);
        }
    }
}

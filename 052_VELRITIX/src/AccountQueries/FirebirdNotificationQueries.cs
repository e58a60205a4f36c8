/*
 * Keeps the Firebird SQL for the notification inbox as string constants and builds the paged,
 * filtered device-notification query at run time. The per-user queries start from
 * InboxNotifications, so a user sees a notification only through an inbox row of their own. They
 * then LEFT JOIN the per-kind tables (device, system, task, user), whose columns stay NULL for
 * notifications of another kind. The insert copies device details from the device tables into
 * DeviceNotifications. FirebirdQueryProvider.GetSelectDeviceNotifications passes its filter to
 * BuildFilteredSql, and the data-access caller binds the @-named parameters.
 */
using OBROVIK.DataAccess.Data.Notifications.Queries;
using OBROVIK.Utility.DomainModel.Notifications.Service;

namespace AccountQueries
{
    /// <summary>
    /// Derives from the OBROVIK base Queries class, whose static GetOrderBy and GetSearchWhere
    /// supply SQL fragments; every member declared here is a constant or static, so no instance is
    /// needed.
    /// </summary>
    internal class FirebirdNotificationQueries : OBROVIK.DataAccess.Data.Notifications.Queries.Queries
    {
        /// <summary>
        /// COUNT(1) counts joined rows with is_readen=0, so read notifications are left out. The
        /// LEFT JOIN leaves dn.device_id NULL when there is no DeviceNotifications row, and the NOT
        /// clause drops such a row only if its category is 1. Example: three unread rows, one of
        /// them category 1 without a device row, give a Count of 2.
        /// </summary>
        public const string SelectTopNotificationsCountSql = @"SELECT COUNT(1) AS ""Count""
              FROM ""InboxNotifications"" inboxNotif
                  INNER JOIN ""Notifications"" AS n
                    ON n.""notification_id"" = inboxNotif.""notification_id""
                  LEFT JOIN ""DeviceNotifications"" AS dn
                    ON dn.""notification_id"" = n.""notification_id""
              WHERE inboxNotif.""user_id""=@userId AND inboxNotif.""is_readen""=0
                  AND NOT(n.""category""=1 AND dn.""device_id"" IS NULL)";

        /// <summary>
        /// Finds one notification by id, but only through the given user's inbox row, so an id that
        /// exists outside that user's inbox returns no rows. COALESCE gives the device event type,
        /// falling back to the system notification's. CreatedByUserLogin comes from the User row of
        /// the creator named in UserNotifications. dn.device_ip has no alias, so it comes back
        /// under its column name.
        /// </summary>
        public const string SelectNotificationSql = @"SELECT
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

        public const string SelectTopNotificationsSql = @"SELECT FIRST @count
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
                AND NOT(n.""category""=1 AND dn.""device_id"" IS NULL)
              ORDER BY
                  n.""timestamp"" DESC";

        public const string InsertDeviceNotificationSql = @"INSERT INTO ""DeviceNotifications""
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

        /// <summary>
        /// Counts Notifications rows per category across all users, with no inbox or read filter; a
        /// category with no notifications gets no row.
        /// </summary>
        internal const string NotificationsCountsSql = @"SELECT ""category"", COUNT(*) AS cnt
              FROM ""Notifications""
              GROUP BY ""category"" ";

        /// <summary>
        /// The ORDER BY and search WHERE come from the shared OBROVIK builders and are applied to the
        /// outer query, so they must refer to the inner column aliases.
        /// </summary>
        public static string BuildFilteredSql(NotificationFilter filter)
        {
            // The WHERE and ORDER BY fragments are pasted as text into the interpolated string;
            // {@where} is the C# local where, not an SQL parameter, and only the search column is
            // passed to GetSearchWhere. Unlike the unread queries, the inner INNER JOIN on
            // DeviceNotifications removes non-device notifications entirely, and read ones are
            // included because nothing tests is_readen.
            var orderBy = OBROVIK.DataAccess.Data.Notifications.Queries.Queries.GetOrderBy(filter.Sort);
            // Without a search there is no WHERE.
            var where = filter.Search == null ? string.Empty : OBROVIK.DataAccess.Data.Notifications.Queries.Queries.GetSearchWhere(filter.Search.Column);

            // @min and @max are 1-based inclusive row bounds: with min 21 and max 40, SKIP 20 and
            // FIRST 20 return rows 21 to 40 of all the user's device notifications (the INNER JOIN
            // on DeviceNotifications keeps only those).
            return $@"SELECT FIRST (@max-@min+1) SKIP (@min-1) *
                      FROM (
                          SELECT
                              n.""notification_id"" AS Id,
                              n.""category"" AS Category,
                              n.""title"" AS Title,
                              n.""message"" AS ""Message"",
                              n.""message_args"" AS MessageArgs,
                              n.""timestamp"" AS ""Timestamp"",
                              inb.""importance"" AS ""Importance"",
                              inb.""is_readen"" AS IsReaden,
                              dn.""device_id"" AS DeviceId,
                              dn.""model_name"" AS ModelName,
                              dn.""serial_number"" AS SerialNumber,
                              dn.""device_ip"",
                              dn.""event_type"" AS EventType,
                              dn.""sub_event_type"" AS SubEventType,
                              dn.""device_notification_template_id"" AS TemplateId
                          FROM ""InboxNotifications"" AS inb
                              INNER JOIN ""Notifications"" AS n
                                  ON n.""notification_id"" = inb.""notification_id""
                              INNER JOIN ""DeviceNotifications"" AS dn
                                  ON dn.""notification_id"" = n.""notification_id""
                          WHERE inb.""user_id"" = @userId
                      )
                      {@where}  {@orderBy}";
        }
    }
}

/*
 * Holds the Firebird versions of the notification inbox statements: counting and listing a user's
 * unread notifications, fetching one notification, storing device details for a new notification,
 * counting by category, and building paged, searchable lists of device notifications. The constant
 * statements take values only through parameters such as @userId, @id and @count. The two builder
 * methods also splice in the sort and search clauses produced by GetOrderBy and GetSearchWhere.
 * Double-quoted identifiers keep their exact case in Firebird, while unquoted aliases are folded
 * to upper case. The paging builders expect @min and @max in the inclusive, 1-based form made by
 * CreateSelectPageParams.
 */
using System;
using OBROVIK.DataAccess.Data.Notifications.Queries;
using OBROVIK.Utility.DomainModel.Notifications.Service;

namespace VELRITIX.DataAccess.Data.Notifications.Query
{
    class QueriesFirebird : Queries
    {

      /// <summary>
      /// Counts a user's unread inbox entries using the same filter as SelectTopNotifications, so
      /// the count matches the rows that query can return. Because of the LEFT JOIN, dn.device_id
      /// is NULL both when no DeviceNotifications row exists and when its device_id is NULL, so the
      /// NOT clause drops category 1 entries in either case. The alias is quoted so it keeps the
      /// mixed-case name Count.
      /// </summary>
      public const string SelectTopNotificationsCount =
          @"SELECT COUNT(1) AS ""Count""
              FROM ""InboxNotifications"" inboxNotif
                  INNER JOIN ""Notifications"" AS n
                    ON n.""notification_id"" = inboxNotif.""notification_id""
                  LEFT JOIN ""DeviceNotifications"" AS dn
                    ON dn.""notification_id"" = n.""notification_id""
              WHERE inboxNotif.""user_id""=@userId AND inboxNotif.""is_readen""=0
                  AND NOT(n.""category""=1 AND dn.""device_id"" IS NULL)";

      public const string SelectNotification =
            @"SELECT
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

      public const string SelectTopNotifications =
            @"SELECT FIRST @count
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

      public const string InsertDeviceNotification =
            @"INSERT INTO ""DeviceNotifications""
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
      /// Counts notifications per category over the whole table, with no user filter.
      /// </summary>
      internal const string SelectNotificationsCounts =
            @"SELECT ""category"", COUNT(*) AS cnt
              FROM ""Notifications""
              GROUP BY ""category"" ";

      public static string GetSelectDeviceNotifications(NotificationFilter filter)
      {
        // GetOrderBy and GetSearchWhere belong to the base class, and their strings are inserted
        // into the SQL text as they are.
        string orderBy = GetOrderBy(filter.Sort);
        string searchWhere = GetSearchWhere(filter.Search.Column);

        // The inner query caps the set at 1000 device notifications of the user, and the INNER
        // JOINs keep only notifications that have a DeviceNotifications row. Search and sort apply
        // to that capped set, and then SKIP (@min-1) FIRST (@max-@min+1) cuts the page. For
        // example, min 41 and max 60 skip 40 rows and take 20. The spliced clauses sit outside the
        // derived table, so they can refer only to its aliased columns.
        return
            $@"SELECT FIRST (@max-@min+1) SKIP (@min-1) *
                      FROM (
                          SELECT FIRST 1000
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
                      {searchWhere}  {orderBy}";
      }

      public static string GetSelectDeviceNotificationsCount(NotificationSearchFilter filter)
      {
        string searchWhere = GetSearchWhere(filter.Column);

        // Repeats the list query's 1000-row cap and search clause, so the total matches the rows
        // paging can reach. The derived table exposes only Title, so any column the search clause
        // names has to be visible here as well.
        return $@"SELECT COUNT(1) AS ""Count""
                      FROM(
                          SELECT FIRST 1000
                                  n.""title"" AS Title
                          FROM ""InboxNotifications"" AS inb
                              INNER JOIN ""Notifications"" AS n
                                  ON n.""notification_id"" = inb.""notification_id""
                              INNER JOIN ""DeviceNotifications"" AS dn
                                  ON dn.""notification_id"" = n.""notification_id""
                          WHERE inb.""user_id"" = @userId
                      )
                      {searchWhere}";
      }
    }
}

/*
 * Holds the SQL Server versions of the notification inbox statements, using the same column
 * aliases and parameters as the Firebird set. The dialect differences are TOP instead of FIRST,
 * ISNULL instead of COALESCE, square brackets instead of double quotes, and ROW_NUMBER paging
 * instead of SKIP. InboxNotifications is aliased as [in] in brackets because IN is a reserved
 * word. The builder methods splice in the sort and search clauses from GetOrderBy and
 * GetSearchWhere, and take @min and @max as inclusive, 1-based row numbers.
 */
using OBROVIK.DataAccess.Data.Notifications.Queries;
using OBROVIK.Utility.DomainModel.Notifications.Service;

namespace VELRITIX.DataAccess.Data.Notifications.Query
{
    class QueriesMsSql : Queries
    {

      /// <summary>
      /// Counts a user's unread inbox entries using the same filter as SelectTopNotifications. The
      /// NOT clause drops category 1 entries without a device id, which covers both a missing
      /// DeviceNotifications row and one whose device_id is NULL.
      /// </summary>
      internal const string SelectTopNotificationsCount =
            @"SELECT COUNT(1) AS Count
              FROM InboxNotifications [in]
                  INNER JOIN Notifications AS n
                    ON n.notification_id = [in].notification_id
                  LEFT JOIN DeviceNotifications AS dn
                    ON dn.notification_id = n.notification_id
              WHERE [in].[user_id]=@userId AND [in].is_readen=0
                  AND NOT(n.category=1 AND dn.device_id IS NULL)";

      internal const string SelectNotification =
            @"SELECT
                n.notification_id AS Id,
                n.title AS Title,
                n.[message] AS [Message],
                  n.[message_args] AS [MessageArgs],
                n.category AS Category,
                n.[timestamp] AS [Timestamp],
                [in].is_readen AS IsReaden,
                [in].importance AS Importance,
                dn.device_notification_template_id AS TemplateId,
                dn.device_id AS DeviceId,
                dn.serial_number AS SerialNumber,
                dn.model_name AS ModelName,
                  dn.device_ip,
                ISNULL(dn.event_type, sn.event_type) AS EventType,
                dn.sub_event_type AS SubEventType,
                  dn.device_notification_template_id AS TemplateId,
                tn.task_id AS TaskId,
                un.created_by_user_id AS CreatedByUserId,
                u.[login] AS CreatedByUserLogin
              FROM InboxNotifications AS [in]
              INNER JOIN Notifications AS n
                ON n.notification_id = [in].notification_id
              LEFT JOIN DeviceNotifications AS dn
                ON dn.notification_id = n.notification_id
              LEFT JOIN SystemNotifications AS sn
                ON sn.notification_id = n.notification_id
              LEFT JOIN TaskNotifications AS tn
                ON tn.notification_id = n.notification_id
              LEFT JOIN UserNotifications AS un
                ON un.notification_id = n.notification_id
              LEFT JOIN [User] AS u
                ON u.[user_id] = un.created_by_user_id
              WHERE
                n.notification_id = @id AND
                [in].[user_id] = @userId";

      internal const string SelectTopNotifications =
            @"SELECT TOP (@count)
                n.notification_id AS Id,
                n.title AS Title,
                n.[message] AS [Message],
                  n.[message_args] AS [MessageArgs],
                n.category AS Category,
                n.[timestamp] AS [Timestamp],
                [in].is_readen AS IsReaden,
                [in].importance AS Importance,
                dn.device_notification_template_id AS TemplateId,
                dn.device_id AS DeviceId,
                dn.serial_number AS SerialNumber,
                dn.model_name AS ModelName,
                  dn.device_ip,
                ISNULL(dn.event_type, sn.event_type) AS EventType,
                dn.sub_event_type AS SubEventType,
                  dn.device_notification_template_id AS TemplateId,
                tn.task_id AS TaskId,
                un.created_by_user_id AS CreatedByUserId,
                u.[login] AS CreatedByUserLogin
              FROM InboxNotifications AS [in]
              INNER JOIN Notifications AS n
                ON n.notification_id = [in].notification_id
              LEFT JOIN DeviceNotifications AS dn
                ON dn.notification_id = n.notification_id
              LEFT JOIN SystemNotifications AS sn
                ON sn.notification_id = n.notification_id
              LEFT JOIN TaskNotifications AS tn
                ON tn.notification_id = n.notification_id
              LEFT JOIN UserNotifications AS un
                ON un.notification_id = n.notification_id
              LEFT JOIN [User] AS u
                ON u.[user_id] = un.created_by_user_id
              WHERE
                [in].[user_id] = @userId AND is_readen=0
                AND NOT(n.category=1 AND dn.device_id IS NULL)
              ORDER BY 
                  n.[timestamp] DESC";

      public const string InsertDeviceNotification =
                @"INSERT INTO DeviceNotifications
              (
                notification_id,
                device_notification_template_id,
                event_type,
                sub_event_type,
                device_id,
                serial_number,
                  device_ip,
                model_name
              )
              SELECT TOP 1
                @id,
                @templateId,
                @eventType,
                @subEventType,
                DeviceBaseInfo.device_id,
                serial_number,
                ""DeviceNetworkInterfaces"".ip_address,
                model_name
              FROM DeviceBaseInfo
              LEFT JOIN ""Device"" ON ""DeviceBaseInfo"".""device_id"" = ""Device"".""device_id""
              LEFT JOIN ""DeviceNetworkInterfaces"" ON ""Device"".""device_id"" = ""DeviceNetworkInterfaces"".""device_id"" AND ""Device"".""ip_address"" = ""DeviceNetworkInterfaces"".""ip_address""
              WHERE DeviceBaseInfo.device_id = @deviceId";

      /// <summary>
      /// Returns one row per category over all notifications, not limited to a user.
      /// </summary>
      internal const string SelectNotificationsCounts =
            @"SELECT [category], COUNT(*) AS cnt
              FROM [Notifications]
              GROUP BY [category] ";

      public static string GetSelectDeviceNotifications(NotificationFilter filter)
      {
        // The order string goes inside OVER (...), so it must be a complete ORDER BY clause.
        string orderBy = GetOrderBy(filter.Sort);
        string searchWhere = GetSearchWhere(filter.Search.Column);

        // The innermost query caps the set at 1000 device notifications of the user, and the
        // search clause filters that capped set. ROW_NUMBER then numbers only the rows that
        // remain, in the requested order, and the outer WHERE keeps RowNumber @min through @max
        // inclusive, for example 41 to 60 for the third page of 20. The final ORDER BY r.RowNumber
        // returns the page in that same order.
        return
            $@"SELECT *
                      FROM
                        (
                          SELECT ROW_NUMBER() OVER ({orderBy}) AS RowNumber, t.*
                          FROM
                          (
                            SELECT TOP 1000
                              n.notification_id AS Id,
                                      n.category AS Category,
                              n.title AS Title,
                              n.[message] AS [Message],
                                      n.[message_args] AS [MessageArgs],
                              n.[timestamp] AS [Timestamp],
                              [in].importance AS [Importance],
                              [in].is_readen AS IsReaden,
                              dn.device_id AS DeviceId,
                              dn.model_name AS ModelName,
                              dn.serial_number AS SerialNumber,
                                      dn.device_ip,
                              dn.event_type AS EventType,
                              dn.sub_event_type AS SubEventType,
                              dn.device_notification_template_id AS TemplateId
                            FROM InboxNotifications AS [in]
                            INNER JOIN Notifications AS n
                              ON n.notification_id = [in].notification_id
                            INNER JOIN DeviceNotifications AS dn
                              ON dn.notification_id = n.notification_id
                            WHERE [in].[user_id] = @userId
                          ) AS t
                          {searchWhere}
                        ) AS r
                      WHERE
                        r.RowNumber >= @min AND
                        r.RowNumber <= @max
                      ORDER BY r.RowNumber";
      }

      public static string GetSelectDeviceNotificationsCount(NotificationSearchFilter filter)
      {
        string searchWhere = GetSearchWhere(filter.Column);

        // Uses the same capped, searched set as the list query, so the total agrees with what
        // paging can reach. The derived table exposes only Id, so the search clause can name only
        // columns that t makes available.
        return
           $@"SELECT COUNT(1) AS [Count]
                      FROM
                      (
                        SELECT TOP 1000
                          n.notification_id AS Id
                        FROM InboxNotifications AS [in]
                        INNER JOIN Notifications AS n
                          ON n.notification_id = [in].notification_id
                        INNER JOIN DeviceNotifications AS dn
                          ON dn.notification_id = n.notification_id
                        WHERE [in].[user_id] = @userId
                      ) AS t
                      {searchWhere}";
      }

    }
}

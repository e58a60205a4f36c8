/*
 * Holds the SQL for the notification inbox: counting a user's unread notifications, paging through
 * device notifications, fetching the newest unread ones or a single one, inserting a
 * notification's device details and counting notifications per category. Column aliases in the
 * selects match the names NotificationReader reads, such as Count, Id, Category, device_ip and
 * EventType. The insert's placeholders match the parameters built by NotificationParameters. Only
 * BuildPagedSelectQuery is assembled at run time, from GetOrderBy and GetSearchWhere of the
 * inherited Queries base.
 */
using OBROVIK.Utility.DomainModel.Notifications.Service;

namespace AccountQueries
{
    internal class NotificationQueries : OBROVIK.DataAccess.Data.Notifications.Queries.Queries
    {
        internal const string CountUnreadQuery = @"SELECT COUNT(1) AS Count
              FROM InboxNotifications [in]
                  INNER JOIN Notifications AS n
                    ON n.notification_id = [in].notification_id
                  LEFT JOIN DeviceNotifications AS dn
                    ON dn.notification_id = n.notification_id
              WHERE [in].[user_id]=@userId AND [in].is_readen=0
                  AND NOT(n.category=1 AND dn.device_id IS NULL)";

        public static string BuildPagedSelectQuery(NotificationFilter filter)
        {
            // The order text goes inside OVER(...), so it decides which row gets which RowNumber
            // and therefore which rows land on each page.
            var orderBy = GetOrderBy(filter.Sort);
            // With no Search the text is empty and every row of t is numbered. Otherwise the text
            // built from Search.Column is placed right after the derived table t, so it works on
            // t's aliased columns such as Title or DeviceId.
            var searchWhere = filter.Search == null ? string.Empty : GetSearchWhere(filter.Search.Column);

            // The @min..@max window is taken of all the searched rows. RowNumber starts at 1 and
            // both bounds are inclusive. For example, @min=11 and @max=20 return ten rows.
            return $@"SELECT *
                      FROM
                        (
                          SELECT ROW_NUMBER() OVER ({orderBy}) AS RowNumber, t.*
                          FROM
                          (
                            SELECT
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

        internal const string SelectTopNotificationsQuery = @"SELECT TOP (@count)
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


        internal const string SelectNotificationQuery = @"SELECT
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


        public const string InsertDeviceNotificationQuery = @"INSERT INTO DeviceNotifications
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
        /// Counts every notification per category over the whole table, not per user or inbox. The
        /// category and cnt columns are what ReadNotificationsCounts reads.
        /// </summary>
        internal const string SelectNotificationsCountsQuery = @"SELECT [category], COUNT(*) AS cnt
              FROM [Notifications]
              GROUP BY [category] ";
    }
}

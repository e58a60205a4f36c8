/*
 * Supplies the SQL Server versions of the same statements for NotificationDataAccess. They carry
 * the same column aliases and the same category 2 filter as the Firebird provider, but use TOP in
 * place of FIRST and ISNULL in place of COALESCE. Names such as [in], [User] and [login] are
 * bracketed.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.Utility.DomainModel.Notifications.Service;

using AccountQueries;

namespace VELRITIX.DataAccess.Data.Notifications.Query
{
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        public override string SelectTopNotifications => @"SELECT TOP (@count)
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
                AND NOT(n.category=2 AND dn.device_id IS NULL)
              ORDER BY 
                  n.[timestamp] DESC";

        /// <summary>
        /// Counts all of the user's unread rows under the same NOT filter as
        /// SelectTopNotifications, without the TOP limit.
        /// </summary>
        public override string SelectTopNotificationsCount => @"SELECT COUNT(1) AS Count
              FROM InboxNotifications [in]
                  INNER JOIN Notifications AS n
                    ON n.notification_id = [in].notification_id
                  LEFT JOIN DeviceNotifications AS dn
                    ON dn.notification_id = n.notification_id
              WHERE [in].[user_id]=@userId AND [in].is_readen=0
                  AND NOT(n.category=2 AND dn.device_id IS NULL)";
        /// <summary>
        /// Per-category totals over every notification, regardless of user or read state; an empty
        /// category has no row.
        /// </summary>
        public override string SelectNotificationsCounts => @"SELECT [category], COUNT(*) AS cnt
              FROM [Notifications]
              GROUP BY [category] ";
        public override string SelectNotification => @"SELECT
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

        public override string InsertDeviceNotification => @"INSERT INTO DeviceNotifications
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
        /// Paging and filtering SQL comes from the shared OBROVIK query builder.
        /// </summary>
        public override string GetSelectDeviceNotifications(NotificationFilter filter)
        {
            // Both dialects receive the parameters that
            // NotificationDbParamsHelper.CreateSelectNotificationsParams builds in
            // NotificationDataAccess.GetDeviceNotifications. The SQL returned here therefore has
            // to use the same parameter names as the Firebird paged query, such as @userId, @min
            // and @max.
            return NotificationQueries.BuildPagedSelectQuery(filter);
        }
    }
}

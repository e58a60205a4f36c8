using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Notifications.Service;

namespace OBROVIK.DataAccess.Data.Notifications.Queries
{
    /// <summary>
    /// Notification SQL shared by both dialects (quoted identifiers), and the ORDER BY and search
    /// WHERE builders of the paged queries. The builders refer to the column aliases of the inner
    /// select (Id, Title, Timestamp, ...), never to table columns.
    /// </summary>
    public class Queries
    {
        /// <summary>
        /// Sortable aliases; any other sort column falls back to the timestamp, so no client text
        /// reaches the SQL.
        /// </summary>
        private static readonly Dictionary<string, string> SortColumns = new Dictionary<string, string>(global::System.StringComparer.OrdinalIgnoreCase)
        {
            { "id", "Id" },
            { "title", "Title" },
            { "message", "\"Message\"" },
            { "timestamp", "\"Timestamp\"" },
            { "importance", "\"Importance\"" },
            { "isReaden", "IsReaden" },
            { "category", "Category" },
            { "eventType", "EventType" },
            { "modelName", "ModelName" },
            { "serialNumber", "SerialNumber" },
            { "createdByUserLogin", "CreatedByUserLogin" },
        };

        /// <summary>
        /// ORDER BY of the outer query; newest first when the filter names no known column.
        /// </summary>
        public static string GetOrderBy(NotificationSortFilter sort)
        {
            if (sort == null || string.IsNullOrEmpty(sort.Column) || !SortColumns.TryGetValue(sort.Column, out var column))
            {
                return "ORDER BY \"Timestamp\" DESC";
            }

            return $"ORDER BY {column} {(sort.IsDescending ? "DESC" : "ASC")}";
        }

        /// <summary>
        /// WHERE of the outer query for the searched column; the text travels as @searchText
        /// (see NotificationDbParamsHelper.CreateSelectNotificationsParams).
        /// </summary>
        public static string GetSearchWhere(NotificationSearchColumn column)
        {
            return column == NotificationSearchColumn.Username
                ? "WHERE COALESCE(CreatedByUserLogin, '') LIKE @searchText"
                : "WHERE COALESCE(Title, '') LIKE @searchText";
        }

        internal const string NotificationColumns = @"
                  n.""notification_id"" AS Id,
                  n.""title"" AS Title,
                  n.""message"" AS ""Message"",
                  n.""message_args"" AS MessageArgs,
                  n.""category"" AS Category,
                  n.""timestamp"" AS ""Timestamp"",
                  inb.""is_readen"" AS IsReaden,
                  inb.""importance"" AS ""Importance"",
                  sn.""event_type"" AS EventType,
                  tn.""task_id"" AS TaskId,
                  un.""created_by_user_id"" AS CreatedByUserId,
                  u.""login"" AS CreatedByUserLogin";

        internal const string NotificationJoins = @"
              FROM ""InboxNotifications"" AS inb
                  INNER JOIN ""Notifications"" AS n
                      ON n.""notification_id"" = inb.""notification_id""
                  LEFT JOIN ""SystemNotifications"" AS sn
                      ON sn.""notification_id"" = n.""notification_id""
                  LEFT JOIN ""TaskNotifications"" AS tn
                      ON tn.""notification_id"" = n.""notification_id""
                  LEFT JOIN ""UserNotifications"" AS un
                      ON un.""notification_id"" = n.""notification_id""
                  LEFT JOIN ""User"" AS u
                      ON u.""user_id"" = un.""created_by_user_id""";

        /// <summary>
        /// Unread notifications of the user except device ones (those need the device tables of
        /// the VELRITIX copy), newest first; @deviceCategory is NotificationCategory.Device.
        /// </summary>
        internal const string SelectUnreadNotifications = "SELECT" + NotificationColumns + NotificationJoins + @"
              WHERE inb.""user_id"" = @userId AND inb.""is_readen"" = 0 AND n.""category"" <> @deviceCategory
              ORDER BY n.""timestamp"" DESC";

        internal const string SelectUnreadNotificationsCount = @"SELECT COUNT(1) AS ""Count""
              FROM ""InboxNotifications"" AS inb
                  INNER JOIN ""Notifications"" AS n
                      ON n.""notification_id"" = inb.""notification_id""
              WHERE inb.""user_id"" = @userId AND inb.""is_readen"" = 0 AND n.""category"" <> @deviceCategory";

        internal const string SelectNotification = "SELECT" + NotificationColumns + NotificationJoins + @"
              WHERE n.""notification_id"" = @id AND inb.""user_id"" = @userId";

        /// <summary>
        /// All notifications of one category in the user's inbox; paged and filtered by the
        /// outer query (see NotificationDataAccess.BuildPagedQuery).
        /// </summary>
        internal const string SelectNotificationsOfCategory = "SELECT" + NotificationColumns + NotificationJoins + @"
              WHERE inb.""user_id"" = @userId AND n.""category"" = @category";

        internal const string InsertNotificationFirebird = @"INSERT INTO ""Notifications""
              (""title"", ""message"", ""message_args"", ""category"", ""timestamp"")
              VALUES (@title, @message, @messageArgs, @category, @timestamp)
              RETURNING ""notification_id""";

        internal const string InsertNotificationMsSql = @"INSERT INTO ""Notifications""
              (""title"", ""message"", ""message_args"", ""category"", ""timestamp"")
              OUTPUT INSERTED.""notification_id""
              VALUES (@title, @message, @messageArgs, @category, @timestamp)";

        /// <summary>
        /// Every user gets the notification in the inbox, unread.
        /// </summary>
        internal const string InsertInboxNotifications = @"INSERT INTO ""InboxNotifications""
              (""notification_id"", ""user_id"", ""is_readen"", ""importance"")
              SELECT @id, ""user_id"", 0, @importance FROM ""User""";

        internal const string InsertSystemNotification = @"INSERT INTO ""SystemNotifications""
              (""notification_id"", ""event_type"") VALUES (@id, @eventType)";

        internal const string InsertTaskNotification = @"INSERT INTO ""TaskNotifications""
              (""notification_id"", ""task_id"") VALUES (@id, @taskId)";

        internal const string InsertUserNotification = @"INSERT INTO ""UserNotifications""
              (""notification_id"", ""created_by_user_id"") VALUES (@id, @createdByUserId)";

        internal const string UpdateInboxNotificationRead = @"UPDATE ""InboxNotifications"" SET ""is_readen"" = @read
              WHERE ""notification_id"" = @id AND ""user_id"" = @userId";

        internal const string UpdateInboxNotificationImportance = @"UPDATE ""InboxNotifications"" SET ""importance"" = @importance
              WHERE ""notification_id"" = @id AND ""user_id"" = @userId";

        internal const string DeleteInboxNotification = @"DELETE FROM ""InboxNotifications""
              WHERE ""notification_id"" = @id AND ""user_id"" = @userId";
    }
}

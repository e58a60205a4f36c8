/*
 * Holds T-SQL statements for notification templates and their child rows: e-mail recipients,
 * reply-to addresses, device or view targets, and linked tasks. Child tables are keyed by
 * device_notification_template_id, which is bound as @id. The list, page and count queries return
 * only templates linked to at least one existing task, while SelectTemplate reads one template by
 * id without that filter. InsertTemplateWithDate creates the template and returns the id that the
 * child inserts then take.
 */
namespace VELRITIX.DataAccess.Data.NotificationTemplates.Query
{
    /// <summary>
    /// Provides static class for data access queries.
    /// </summary>
    public static class Queries
    {
        public const string SelectTemplatesPerPage =
            @"SELECT *
              FROM
              (
                SELECT
                  ROW_NUMBER()
                    OVER
                    (
                      ORDER BY dnt.create_time ASC
                    ) AS RowNumber,
                  dnt.device_notification_template_id AS Id,
                  dnt.name AS Name,
                  dt.isEnable AS IsEnabled,
                      dnt.template_trgt as SourceType,
                  dnt.is_sent_to_inbox AS IsSentToInbox,
                  (
                    SELECT COUNT(1)
                    FROM DeviceNotificationTmplEmail
                    WHERE device_notification_template_id = dnt.device_notification_template_id
                  ) AS RecipientsCount,
                    CASE dnt.template_trgt
                      WHEN 0 THEN (
                              SELECT COUNT(1)
                              FROM DeviceNotificationTmplTrg
                              WHERE device_notification_template_id = dnt.device_notification_template_id
                            )
                      WHEN 1 THEN (
                              SELECT COUNT(1)
                              FROM ViewNotificationTmplTrg
                              WHERE device_notification_template_id = dnt.device_notification_template_id
                            )
                  END AS TargetsCount
                FROM DeviceNotificationTemplates AS dnt
                LEFT JOIN
                (
                  SELECT DISTINCT
                    dntt.device_notification_template_id,
                    t.isEnable
                  FROM DeviceNotificationTemplateTasks AS dntt
                  INNER JOIN Tasks AS t
                    ON t.task_id = dntt.task_id
                ) AS dt
                  ON dt.device_notification_template_id = dnt.device_notification_template_id
                WHERE dt.device_notification_template_id IS NOT NULL
              ) AS r
              WHERE
                r.RowNumber >= @min AND
                r.RowNumber <= @max
              ORDER BY r.RowNumber";

        /// <summary>
        /// Same columns as the paged query plus IsPredefined, with no window. TargetsCount follows
        /// template_trgt: 0 counts device targets in DeviceNotificationTmplTrg, 1 counts view
        /// targets in ViewNotificationTmplTrg, and any other value matches no WHEN and, with no
        /// ELSE, yields NULL.
        /// </summary>
        public const string SelectTemplates =
            @"SELECT
                dnt.device_notification_template_id AS Id,
                dnt.name AS Name,
                dt.isEnable AS IsEnabled,
                  dnt.template_trgt as SourceType,
                dnt.is_sent_to_inbox AS IsSentToInbox,
                  dnt.is_predifined AS IsPredefined,
                (
                  SELECT COUNT(1)
                  FROM DeviceNotificationTmplEmail
                  WHERE device_notification_template_id = dnt.device_notification_template_id
                ) AS RecipientsCount,
                  CASE dnt.template_trgt
                  WHEN 0 THEN (
                          SELECT COUNT(1)
                          FROM DeviceNotificationTmplTrg
                          WHERE device_notification_template_id = dnt.device_notification_template_id
                        )
                  WHEN 1 THEN (
                          SELECT COUNT(1)
                          FROM ViewNotificationTmplTrg
                          WHERE device_notification_template_id = dnt.device_notification_template_id
                        )
                  END AS TargetsCount
              FROM DeviceNotificationTemplates AS dnt
              LEFT JOIN
                (
                  SELECT DISTINCT
                    dntt.device_notification_template_id,
                    t.isEnable
                  FROM DeviceNotificationTemplateTasks AS dntt
                  INNER JOIN Tasks AS t
                    ON t.task_id = dntt.task_id
                ) AS dt
                  ON dt.device_notification_template_id = dnt.device_notification_template_id
              WHERE dt.device_notification_template_id IS NOT NULL
              ORDER BY dnt.create_time";

        /// <summary>
        /// Counts templates under the same task filter as the list queries, giving the total for
        /// paging. The inner DISTINCT is on the template id alone, so a template with several tasks
        /// is counted once. Count is bracketed because COUNT is a reserved word.
        /// </summary>
        public const string SelectTemplatesCount =
            @"SELECT COUNT(1) AS [Count]
              FROM DeviceNotificationTemplates AS dnt
              LEFT JOIN
                (
                  SELECT DISTINCT dntt.device_notification_template_id
                  FROM DeviceNotificationTemplateTasks AS dntt
                  INNER JOIN Tasks AS t
                    ON t.task_id = dntt.task_id
                ) AS dt
                  ON dt.device_notification_template_id = dnt.device_notification_template_id
              WHERE dt.device_notification_template_id IS NOT NULL";

        /// <summary>
        /// IsEnabled is the isEnable of whichever linked task TOP 1 returns, as the subquery has no
        /// ORDER BY, and is NULL for a template with no tasks. Unlike the list queries, it also
        /// returns CreateTime and DeviceProperties.
        /// </summary>
        public const string SelectTemplate =
            @"SELECT
                dnt.device_notification_template_id AS Id,
                  dnt.template_trgt as SourceType,
                dnt.name AS Name,
                (
                  SELECT TOP 1 t.isEnable
                  FROM DeviceNotificationTemplateTasks AS dntt
                  INNER JOIN Tasks AS t
                    ON t.task_id = dntt.task_id
                  WHERE dntt.device_notification_template_id = dnt.device_notification_template_id
                ) AS IsEnabled,
                  dnt.is_sent_to_inbox AS IsSentToInbox,
                  dnt.create_time AS CreateTime,
                  dnt.device_properties AS DeviceProperties
              FROM DeviceNotificationTemplates AS dnt
              WHERE dnt.device_notification_template_id = @id";

        /// <summary>
        /// The INNER JOIN drops link rows whose task_id has no row in Tasks; Definition holds the
        /// task's JSON definition.
        /// </summary>
        public const string SelectDeviceTemplateTasks =
            @"SELECT
                t.task_id AS TaskId,
                t.isEnable AS IsEnabled,
                t.taskJsonDefinition AS [Definition]
              FROM DeviceNotificationTemplateTasks AS dntt
              INNER JOIN Tasks AS t
                ON t.task_id = dntt.task_id
              WHERE dntt.device_notification_template_id = @id";

        public const string SelectTemplateEmailRecipients =
            @"SELECT recipient AS Recipient
              FROM DeviceNotificationTmplEmail
              WHERE device_notification_template_id = @id";

        public const string SelectTemplateEmailReplyTo =
            @"SELECT address as ReplyTo
              FROM DeviceNotificationTmplReplyTo
              WHERE device_notification_template_id = @id";

        /// <summary>
        /// Device and view targets are both aliased Target, so either query's rows read into the
        /// same shape.
        /// </summary>
        public const string SelectDeviceTemplateTargets =
            @"SELECT device_id AS Target
              FROM DeviceNotificationTmplTrg
              WHERE device_notification_template_id = @id";

        public const string SelectViewTemplateTargets =
            @"SELECT ""view_id"" AS Target
              FROM ""ViewNotificationTmplTrg""
              WHERE ""device_notification_template_id"" = @id";

        public const string SelectTemplateCreateTime =
            @"SELECT create_time AS CreateTime
              FROM DeviceNotificationTemplates
              WHERE device_notification_template_id = @id";

        /// <summary>
        /// SCOPE_IDENTITY returns the identity created by the INSERT in this same scope, so an
        /// identity created by a trigger does not replace it, and CONVERT turns its numeric result
        /// into int.
        /// </summary>
        public const string InsertTemplateWithDate =
            @"INSERT INTO DeviceNotificationTemplates (name, is_sent_to_inbox, create_time, template_trgt, device_properties)
              VALUES (@name, @isSentToInbox, @createTime, @templateTrgt, @deviceProperties);
              SELECT CONVERT(int, SCOPE_IDENTITY())";

        public const string InsertTemplateEmailRecipient =
            @"INSERT INTO DeviceNotificationTmplEmail (device_notification_template_id, recipient)
              VALUES (@id, @recipient)";

        public const string InsertTemplateEmailReplyTo =
            @"INSERT INTO DeviceNotificationTmplReplyTo (device_notification_template_id, address)
              VALUES (@id, @address)";

        /// <summary>
        /// These rows are what TargetsCount counts when template_trgt is 0; view targets are
        /// counted when it is 1.
        /// </summary>
        public const string InsertDeviceTemplateTarget =
            @"INSERT INTO DeviceNotificationTmplTrg (device_notification_template_id, device_id)
              VALUES (@id, @deviceId)";

        public const string InsertViewTemplateTarget =
            @"INSERT INTO ViewNotificationTmplTrg (device_notification_template_id, view_id)
              VALUES (@id, @viewId)";

        /// <summary>
        /// A template needs at least one such link to appear in SelectTemplates,
        /// SelectTemplatesPerPage and SelectTemplatesCount.
        /// </summary>
        public const string InsertTemplateTask =
            @"INSERT INTO DeviceNotificationTemplateTasks (device_notification_template_id, task_id)
              VALUES (@id, @taskId)";

        public const string DeleteTemplate =
            @"DELETE FROM DeviceNotificationTemplates
              WHERE device_notification_template_id = @id";

        public const string UpdateNotificationTemplateName =
            @"UPDATE [DeviceNotificationTemplates]
              SET [name] = @templateName
              WHERE [device_notification_template_id] = @templateId";

        /// <summary>
        /// The columns carry no aliases, so rows come back as device_notification_template_id and
        /// name.
        /// </summary>
        public const string SelectDeviceNotificationTemplateNames =
            @"SELECT [device_notification_template_id], [name]
              FROM [DeviceNotificationTemplates]
              WHERE [device_notification_template_id] IN (@templateIds)";
    }
}

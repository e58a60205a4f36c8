/*
 * Holds Firebird SQL for notification templates and their recipient, reply-to, target and task
 * rows, keyed by device_notification_template_id and bound as @id. Table and column names are
 * double-quoted because Firebird treats quoted identifiers as case-sensitive, so names such as
 * isEnable must be written exactly as stored, while unquoted result aliases are folded to upper
 * case. The list, page and count queries return only templates linked to at least one existing
 * task; SelectTemplate reads any template by @id.
 */
namespace VELRITIX.DataAccess.Data.NotificationTemplates.Query
{
    /// <summary>
    /// Provides static class for data access queries.
    /// </summary>
    public static class QueriesFirebird
    {
        public const string SelectTemplatesPerPage =
            @"SELECT FIRST (@max-@min+1) SKIP (@min-1)
                  dnt.""device_notification_template_id"" AS Id,
                  dnt.""name"" AS Name,
                  dt.""isEnable"" AS IsEnabled,
                  dnt.""template_trgt"" as SourceType,
                  dnt.""is_sent_to_inbox"" AS IsSentToInbox,
                  (
                      SELECT COUNT(1)
                      FROM ""DeviceNotificationTmplEmail""
                      WHERE ""device_notification_template_id"" = dnt.""device_notification_template_id""
                  ) AS RecipientsCount,
                  	CASE dnt.""template_trgt""
              		WHEN 0 THEN (
              						SELECT COUNT(1)
              						FROM ""DeviceNotificationTmplTrg""
              						WHERE ""device_notification_template_id"" = dnt.""device_notification_template_id""
              					)
              		WHEN 1 THEN (
              						SELECT COUNT(1)
              						FROM ""ViewNotificationTmplTrg""
              						WHERE ""device_notification_template_id"" = dnt.""device_notification_template_id""
              					)
              		END AS TargetsCount
              FROM ""DeviceNotificationTemplates"" AS dnt
              LEFT JOIN
              (
                  SELECT DISTINCT
                      dntt.""device_notification_template_id"",
                      t.""isEnable""
                  FROM ""DeviceNotificationTemplateTasks"" AS dntt
                  INNER JOIN ""Tasks"" AS t
                      ON t.""task_id"" = dntt.""task_id""
              ) AS dt ON dt.""device_notification_template_id"" = dnt.""device_notification_template_id""
              WHERE dt.""device_notification_template_id"" IS NOT NULL
              ORDER BY dnt.""create_time""";

        /// <summary>
        /// Same columns as the paged query plus IsPredefined, with no limit. TargetsCount follows
        /// template_trgt: 0 counts device targets, 1 counts view targets, and any other value falls
        /// through the CASE without an ELSE and yields NULL.
        /// </summary>
        public const string SelectTemplates =
            @"SELECT
                  dnt.""device_notification_template_id"" AS Id,
                  dnt.""name"" AS Name,
                  dt.""isEnable"" AS IsEnabled,
                  dnt.""template_trgt"" as SourceType,
                  dnt.""is_sent_to_inbox"" AS IsSentToInbox,
                  dnt.""is_predifined"" AS IsPredefined,
                  (
                      SELECT COUNT(1)
                      FROM ""DeviceNotificationTmplEmail""
                      WHERE ""device_notification_template_id"" = dnt.""device_notification_template_id""
                  ) AS RecipientsCount,
                  	CASE dnt.""template_trgt""
              		WHEN 0 THEN (
              						SELECT COUNT(1)
              						FROM ""DeviceNotificationTmplTrg""
              						WHERE ""device_notification_template_id"" = dnt.""device_notification_template_id""
              					)
              		WHEN 1 THEN (
              						SELECT COUNT(1)
              						FROM ""ViewNotificationTmplTrg""
              						WHERE ""device_notification_template_id"" = dnt.""device_notification_template_id""
              					)
              		END AS TargetsCount
              FROM ""DeviceNotificationTemplates"" AS dnt
              LEFT JOIN
                  (
                      SELECT DISTINCT
                          dntt.""device_notification_template_id"",
                          t.""isEnable""
                      FROM ""DeviceNotificationTemplateTasks"" AS dntt
                      INNER JOIN ""Tasks"" AS t
                          ON t.""task_id"" = dntt.""task_id""
                  ) AS dt
                      ON dt.""device_notification_template_id"" = dnt.""device_notification_template_id""
              WHERE dt.""device_notification_template_id"" IS NOT NULL
              ORDER BY dnt.""create_time""";

        /// <summary>
        /// Gives the total for paging under the same task filter. The inner DISTINCT is on the
        /// template id alone, so a template with several tasks is counted once. The alias is quoted
        /// because COUNT is a reserved word.
        /// </summary>
        public const string SelectTemplatesCount =
            @"SELECT COUNT(1) AS ""Count""
              FROM ""DeviceNotificationTemplates"" AS dnt
              LEFT JOIN
                  (
                      SELECT DISTINCT dntt.""device_notification_template_id""
                      FROM ""DeviceNotificationTemplateTasks"" AS dntt
                      INNER JOIN ""Tasks"" AS t
                          ON t.""task_id"" = dntt.""task_id""
                  ) AS dt
                      ON dt.""device_notification_template_id"" = dnt.""device_notification_template_id""
              WHERE dt.""device_notification_template_id"" IS NOT NULL";

        /// <summary>
        /// MINVALUE(1, n) caps the number of enabled linked tasks at 1, so IsEnabled is 1 if any
        /// linked task has isEnable = 1 and 0 otherwise. Three enabled tasks give MINVALUE(1, 3) =
        /// 1, and a template with no tasks or only disabled ones gives 0, never NULL, because COUNT
        /// returns 0 on no rows. Unlike the list queries, it also returns CreateTime and
        /// DeviceProperties.
        /// </summary>
        public const string SelectTemplate =
            @"SELECT
                  dnt.""device_notification_template_id"" AS Id,
                  dnt.""template_trgt"" as SourceType,
                  dnt.""name"" AS Name,
                  MINVALUE(1,
                      (SELECT count(*)
                      FROM ""DeviceNotificationTemplateTasks"" AS dntt
                      INNER JOIN ""Tasks"" AS t
                          ON t.""task_id"" = dntt.""task_id""
                      WHERE dntt.""device_notification_template_id"" = dnt.""device_notification_template_id""
                          AND t.""isEnable"" = 1)
                  ) AS IsEnabled,
                  dnt.""is_sent_to_inbox"" AS IsSentToInbox,
                  dnt.""create_time"" AS CreateTime,
                  dnt.""device_properties"" AS DeviceProperties
              FROM ""DeviceNotificationTemplates"" AS dnt
              WHERE dnt.""device_notification_template_id"" = @id";

        /// <summary>
        /// The INNER JOIN drops link rows whose task_id has no row in Tasks; Definition holds the
        /// task's JSON definition.
        /// </summary>
        public const string SelectTemplateTasks =
            @"SELECT
                  t.""task_id"" AS TaskId,
                  t.""isEnable"" AS IsEnabled,
                  t.""taskJsonDefinition"" AS Definition
              FROM ""DeviceNotificationTemplateTasks"" AS dntt
              INNER JOIN ""Tasks"" AS t
                  ON t.""task_id"" = dntt.""task_id""
              WHERE dntt.""device_notification_template_id"" = @id";

        public const string SelectTemplateEmailRecipients =
            @"SELECT ""recipient"" AS Recipient
              FROM ""DeviceNotificationTmplEmail""
              WHERE ""device_notification_template_id"" = @id";

        public const string SelectTemplateEmailReplyTo =
            @"SELECT ""address"" as ReplyTo
              FROM ""DeviceNotificationTmplReplyTo""
              WHERE ""device_notification_template_id"" = @id";

        /// <summary>
        /// Device and view targets are both aliased Target, so either query's rows read into the
        /// same shape.
        /// </summary>
        public const string SelectDeviceTemplateTargets =
            @"SELECT ""device_id"" AS Target
              FROM ""DeviceNotificationTmplTrg""
              WHERE ""device_notification_template_id"" = @id";

        public const string SelectViewTemplateTargets =
            @"SELECT ""view_id"" AS Target
              FROM ""ViewNotificationTmplTrg""
              WHERE ""device_notification_template_id"" = @id";

        public const string SelectTemplateCreateTime =
            @"SELECT ""create_time"" AS CreateTime
              FROM ""DeviceNotificationTemplates""
              WHERE ""device_notification_template_id"" = @id";

        public const string InsertTemplateWithDate =
            @"INSERT INTO ""DeviceNotificationTemplates"" (""name"", ""is_sent_to_inbox"", ""create_time"", ""template_trgt"", ""device_properties"")
              VALUES (@name, @isSentToInbox, @createTime, @templateTrgt, @deviceProperties)
              RETURNING ""device_notification_template_id"" ";

        public const string InsertTemplateEmailRecipient =
            @"INSERT INTO ""DeviceNotificationTmplEmail"" (""device_notification_template_id"", ""recipient"")
              VALUES (@id, @recipient)";

        public const string InsertTemplateEmailReplyTo =
            @"INSERT INTO ""DeviceNotificationTmplReplyTo"" (""device_notification_template_id"", ""address"")
              VALUES (@id, @address)";

        /// <summary>
        /// These rows are what TargetsCount counts when template_trgt is 0; ViewNotificationTmplTrg
        /// rows are counted when it is 1.
        /// </summary>
        public const string InsertDeviceTemplateTarget =
            @"INSERT INTO ""DeviceNotificationTmplTrg"" (""device_notification_template_id"", ""device_id"")
              VALUES (@id, @deviceId)";

        public const string InsertViewTemplateTarget =
            @"INSERT INTO ""ViewNotificationTmplTrg"" (""device_notification_template_id"", ""view_id"")
              VALUES (@id, @viewId)";

        /// <summary>
        /// A template needs at least one such link to appear in SelectTemplates,
        /// SelectTemplatesPerPage and SelectTemplatesCount.
        /// </summary>
        public const string InsertTemplateTask =
            @"INSERT INTO ""DeviceNotificationTemplateTasks"" (""device_notification_template_id"", ""task_id"")
              VALUES (@id, @taskId)";

        public const string DeleteTemplate =
            @"DELETE FROM ""DeviceNotificationTemplates""
              WHERE ""device_notification_template_id"" = @id";

        public const string UpdateNotificationTemplateName =
            @"UPDATE ""DeviceNotificationTemplates""
              SET ""name"" = @templateName
              WHERE ""device_notification_template_id"" = @templateId";

        /// <summary>
        /// The selected columns keep their quoted lowercase names, since no alias is given.
        /// </summary>
        public const string SelectDeviceNotificationTemplateNames =
            @"SELECT ""device_notification_template_id"", ""name""
              FROM ""DeviceNotificationTemplates""
              WHERE ""device_notification_template_id"" IN (@templateIds)";
    }
}

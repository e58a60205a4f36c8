/*
 * Supplies the Firebird form of every notification template statement, as text with named
 * placeholders that the caller binds. Identifiers are double-quoted, paging uses FIRST and SKIP,
 * and the new template id comes back through RETURNING. The list, page and count queries keep only
 * templates with at least one linked task, because the LEFT JOIN is followed by IS NOT NULL on the
 * joined id. A template's child rows (email recipients, reply-to addresses, device or view targets
 * and task links) are written by separate inserts keyed on @id once the template id is known.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.NotificationTemplates.Query;

/// <summary>
/// Its aliases must match the MS SQL provider's, because both are read by the same mapper methods.
/// </summary>
public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
{
    public override string SelectTemplatesPerPage
    {
        get
        {
            // Rows come from FIRST/SKIP, so @min and @max are 1-based inclusive positions; min 11,
            // max 20 skips 10 rows and returns 10. Rows are ordered by create_time, as in the full
            // list, so pages follow that order.
            return @"SELECT FIRST (@max-@min+1) SKIP (@min-1)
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
                  	CASE
              		WHEN dnt.""template_trgt"" <> 2 THEN (
              						SELECT COUNT(1)
              						FROM ""DeviceNotificationTmplTrg""
              						WHERE ""device_notification_template_id"" = dnt.""device_notification_template_id""
              					)
              		ELSE (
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
        }
    }

    /// <summary>
    /// Returns one row per distinct pair of template and task isEnable, so a template whose tasks
    /// disagree on isEnable shows up twice. TargetsCount counts ViewNotificationTmplTrg rows when
    /// template_trgt is 2 and DeviceNotificationTmplTrg rows otherwise; for example, a template
    /// with template_trgt 2 and three views linked gets 3. Unlike the page query, this one also
    /// returns IsPredefined from is_predifined.
    /// </summary>
    public override string SelectTemplates
    {
        get
        {
            return @"SELECT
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
                  	CASE
              		WHEN dnt.""template_trgt"" <> 2 THEN (
              						SELECT COUNT(1)
              						FROM ""DeviceNotificationTmplTrg""
              						WHERE ""device_notification_template_id"" = dnt.""device_notification_template_id""
              					)
              		ELSE (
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
        }
    }

    /// <summary>
    /// Counts distinct template ids that have at least one task link whose Tasks row exists, so
    /// isEnable plays no part; the column is aliased Count, the name ReadCount reads.
    /// </summary>
    public override string SelectTemplatesCount
    {
        get
        {
            return @"SELECT COUNT(1) AS ""Count""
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
        }
    }

    /// <summary>
    /// MINVALUE caps the number of enabled linked tasks at 1, turning it into a flag: three enabled
    /// tasks give MINVALUE(1, 3) = 1, and none give 0. Unlike the list queries, this one returns
    /// the template even when no task is linked.
    /// </summary>
    public override string SelectTemplate
    {
        get
        {
            return @"SELECT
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
        }
    }

    /// <summary>
    /// Returns one row per task linked to the template; Definition is the task's JSON, which
    /// ReadTemplateTask parses for its trigger.
    /// </summary>
    public override string SelectTemplateTasks
    {
        get
        {
            return @"SELECT
                  t.""task_id"" AS TaskId,
                  t.""isEnable"" AS IsEnabled,
                  t.""taskJsonDefinition"" AS Definition
              FROM ""DeviceNotificationTemplateTasks"" AS dntt
              INNER JOIN ""Tasks"" AS t
                  ON t.""task_id"" = dntt.""task_id""
              WHERE dntt.""device_notification_template_id"" = @id";
        }
    }

    /// <summary>
    /// A template has any number of recipients, one row each, read with ReadRecipient.
    /// </summary>
    public override string SelectTemplateEmailRecipients
    {
        get
        {
            return @"SELECT ""recipient"" AS Recipient
              FROM ""DeviceNotificationTmplEmail""
              WHERE ""device_notification_template_id"" = @id";
        }
    }

    /// <summary>
    /// Reply-to addresses live in their own table, one row per address, read by ReadReplyTo.
    /// </summary>
    public override string SelectTemplateEmailReplyTo
    {
        get
        {
            return @"SELECT ""address"" as ReplyTo
              FROM ""DeviceNotificationTmplReplyTo""
              WHERE ""device_notification_template_id"" = @id";
        }
    }

    /// <summary>
    /// Device targets are returned as device_id under the Target alias shared with the view query,
    /// so one reader shape serves both.
    /// </summary>
    public override string SelectDeviceTemplateTargets
    {
        get
        {
            return @"SELECT ""device_id"" AS Target
              FROM ""DeviceNotificationTmplTrg""
              WHERE ""device_notification_template_id"" = @id";
        }
    }

    /// <summary>
    /// Read by ReadCreateTime; yields no row when the id does not exist.
    /// </summary>
    public override string SelectTemplateCreateTime
    {
        get
        {
            return @"SELECT ""create_time"" AS CreateTime
              FROM ""DeviceNotificationTemplates""
              WHERE ""device_notification_template_id"" = @id";
        }
    }

    public override string InsertTemplateWithDate
    {
        get { 
            return @"INSERT INTO ""DeviceNotificationTemplates"" (""name"", ""is_sent_to_inbox"", ""create_time"", ""template_trgt"", ""device_properties"")
              VALUES (@name, @isSentToInbox, @createTime, @templateTrgt, @deviceProperties)
              RETURNING ""device_notification_template_id"" ";
        }
    }

    public override string InsertTemplateEmailRecipient
    {
        get
        {
            return @"INSERT INTO ""DeviceNotificationTmplEmail"" (""device_notification_template_id"", ""recipient"")
              VALUES (@id, @recipient)";
        }
    }

    public override string InsertTemplateEmailReplyTo
    {
        get
        {
            return @"INSERT INTO ""DeviceNotificationTmplReplyTo"" (""device_notification_template_id"", ""address"")
              VALUES (@id, @address)";
        }
    }

    public override string InsertDeviceTemplateTarget
    {
        get
        {
            return @"INSERT INTO ""DeviceNotificationTmplTrg"" (""device_notification_template_id"", ""device_id"")
              VALUES (@id, @deviceId)";
        }
    }

    /// <summary>
    /// Links a task row already stored in Tasks to the template.
    /// </summary>
    public override string InsertTemplateTask
    {
        get
        {
            return @"INSERT INTO ""DeviceNotificationTemplateTasks"" (""device_notification_template_id"", ""task_id"")
              VALUES (@id, @taskId)";
        }
    }

    /// <summary>
    /// Removes only the DeviceNotificationTemplates row; this statement names none of the
    /// recipient, reply-to, target or task-link tables.
    /// </summary>
    public override string DeleteTemplate
    {
        get
        {
            return @"DELETE FROM ""DeviceNotificationTemplates""
              WHERE ""device_notification_template_id"" = @id";
        }
    }

    /// <summary>
    /// View targets go with template_trgt 2, the value for which the list queries count
    /// ViewNotificationTmplTrg rows.
    /// </summary>
    public override string InsertViewTemplateTarget
    {
        get
        {
            return @"INSERT INTO ""ViewNotificationTmplTrg"" (""device_notification_template_id"", ""view_id"")
              VALUES (@id, @viewId)";
        }
    }

    /// <summary>
    /// Returns view_id under the same Target alias as the device target query.
    /// </summary>
    public override string SelectViewTemplateTargets
    {
        get
        {
            return @"SELECT ""view_id"" AS Target
              FROM ""ViewNotificationTmplTrg""
              WHERE ""device_notification_template_id"" = @id";
        }
    }

    public override string UpdateNotificationTemplateName
    {
        get
        {
            return @"UPDATE ""DeviceNotificationTemplates""
              SET ""name"" = @templateName
              WHERE ""device_notification_template_id"" = @templateId";
        }
    }

    public override string SelectDeviceNotificationTemplateNames
    {
        get
        {
            return @"SELECT ""device_notification_template_id"", ""name""
              FROM ""DeviceNotificationTemplates""
              WHERE ""device_notification_template_id"" IN (@templateIds)";
        }
    }
}

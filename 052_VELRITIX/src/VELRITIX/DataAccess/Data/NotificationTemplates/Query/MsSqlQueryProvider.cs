/*
 * Supplies the SQL Server form of every notification template statement, keeping the same aliases
 * and placeholders as the Firebird provider so the same mapper methods read both. Paging numbers
 * rows with ROW_NUMBER in a derived table and filters on that number. An insert returns the new
 * template id through SCOPE_IDENTITY in a second statement of the same batch. The list, page and
 * count queries keep only templates with at least one linked task, because the LEFT JOIN is
 * followed by IS NOT NULL on the joined id.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.NotificationTemplates.Query;

public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
{
    public override string SelectTemplatesPerPage
    {
        get
        {
            return @"SELECT *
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
                    CASE
                      WHEN dnt.template_trgt <> 2 THEN (
                              SELECT COUNT(1)
                              FROM DeviceNotificationTmplTrg
                              WHERE device_notification_template_id = dnt.device_notification_template_id
                            )
                      ELSE (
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
        }
    }

    /// <summary>
    /// Same shape as the page query, without RowNumber but with IsPredefined. DISTINCT runs over
    /// template id and isEnable together, so a template whose tasks differ in isEnable yields one
    /// row per value. TargetsCount reads view targets when template_trgt is 2 and device targets
    /// otherwise.
    /// </summary>
    public override string SelectTemplates
    {
        get
        {
            return @"SELECT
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
                  CASE
                  WHEN dnt.template_trgt <> 2 THEN (
                          SELECT COUNT(1)
                          FROM DeviceNotificationTmplTrg
                          WHERE device_notification_template_id = dnt.device_notification_template_id
                        )
                  ELSE (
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
        }
    }

    /// <summary>
    /// Counts templates with at least one task link that joins to Tasks, and isEnable plays no
    /// part; the bracketed alias Count is the name ReadCount looks up.
    /// </summary>
    public override string SelectTemplatesCount
    {
        get
        {
            return @"SELECT COUNT(1) AS [Count]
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
        }
    }

    /// <summary>
    /// Returns the template even when no task is linked, in which case the IsEnabled subquery
    /// yields NULL. DeviceProperties is the JSON text that ReadTemplate turns into an int array.
    /// </summary>
    public override string SelectTemplate
    {
        get
        {
            // IsEnabled takes the isEnable of one task row of this template, with no
            // ORDER BY.
            return @"SELECT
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
        }
    }

    /// <summary>
    /// Each row is one linked task, and Definition carries the task JSON that ReadTemplateTask
    /// parses for its trigger.
    /// </summary>
    public override string SelectTemplateTasks
    {
        get
        {
            return @"SELECT
                t.task_id AS TaskId,
                t.isEnable AS IsEnabled,
                t.taskJsonDefinition AS [Definition]
              FROM DeviceNotificationTemplateTasks AS dntt
              INNER JOIN Tasks AS t
                ON t.task_id = dntt.task_id
              WHERE dntt.device_notification_template_id = @id";
        }
    }

    /// <summary>
    /// Returns one row per recipient address stored for the template.
    /// </summary>
    public override string SelectTemplateEmailRecipients
    {
        get
        {
            return @"SELECT recipient AS Recipient
              FROM DeviceNotificationTmplEmail
              WHERE device_notification_template_id = @id";
        }
    }

    /// <summary>
    /// Returns one row per reply-to address, read by ReadReplyTo.
    /// </summary>
    public override string SelectTemplateEmailReplyTo
    {
        get
        {
            return @"SELECT address as ReplyTo
              FROM DeviceNotificationTmplReplyTo
              WHERE device_notification_template_id = @id";
        }
    }
    /// <summary>
    /// device_id is returned under Target, the alias shared with SelectViewTemplateTargets.
    /// </summary>
    public override string SelectDeviceTemplateTargets
    {
        get
        {
            return @"SELECT device_id AS Target
              FROM DeviceNotificationTmplTrg
              WHERE device_notification_template_id = @id";
        }
    }

    /// <summary>
    /// Returns no row for an unknown id.
    /// </summary>
    public override string SelectTemplateCreateTime
    {
        get
        {
            return @"SELECT create_time AS CreateTime
              FROM DeviceNotificationTemplates
              WHERE device_notification_template_id = @id";
        }
    }

    /// <summary>
    /// The insert and the SELECT run as one batch, so SCOPE_IDENTITY returns the identity generated
    /// by this insert in this scope. Its numeric result is converted to int so the caller reads the
    /// new id as an int scalar.
    /// </summary>
    public override string InsertTemplateWithDate
    {
        get
        {
            return @"INSERT INTO DeviceNotificationTemplates (name, is_sent_to_inbox, create_time, template_trgt, device_properties)
              VALUES (@name, @isSentToInbox, @createTime, @templateTrgt, @deviceProperties);
              SELECT CONVERT(int, SCOPE_IDENTITY())";
        }
    }

    public override string InsertTemplateEmailRecipient
    {
        get
        {
            return @"INSERT INTO DeviceNotificationTmplEmail (device_notification_template_id, recipient)
              VALUES (@id, @recipient)";
        }
    }

    public override string InsertTemplateEmailReplyTo
    {
        get
        {
            return @"INSERT INTO DeviceNotificationTmplReplyTo (device_notification_template_id, address)
              VALUES (@id, @address)";
        }
    }

    /// <summary>
    /// Device targets belong to templates whose template_trgt is not 2, per the TargetsCount CASE
    /// in the list queries.
    /// </summary>
    public override string InsertDeviceTemplateTarget
    {
        get
        {
            return @"INSERT INTO DeviceNotificationTmplTrg (device_notification_template_id, device_id)
              VALUES (@id, @deviceId)";
        }
    }

    /// <summary>
    /// Links a task already stored in Tasks to the template.
    /// </summary>
    public override string InsertTemplateTask
    {
        get
        {
            return @"INSERT INTO DeviceNotificationTemplateTasks (device_notification_template_id, task_id)
              VALUES (@id, @taskId)";
        }
    }

    /// <summary>
    /// Deletes only the DeviceNotificationTemplates row; no other table appears in the statement.
    /// </summary>
    public override string DeleteTemplate
    {
        get
        {
            return @"DELETE FROM DeviceNotificationTemplates
              WHERE device_notification_template_id = @id";
        }
    }

    /// <summary>
    /// View targets go with template_trgt 2.
    /// </summary>
    public override string InsertViewTemplateTarget
    {
        get
        {
            return @"INSERT INTO ViewNotificationTmplTrg (device_notification_template_id, view_id)
              VALUES (@id, @viewId)";
        }
    }

    /// <summary>
    /// Returns view_id under the Target alias shared with the device target query.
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

    /// <summary>
    /// Bound by CreateTemplateParameters, which supplies templateId and templateName.
    /// </summary>
    public override string UpdateNotificationTemplateName
    {
        get
        {
            return @"UPDATE [DeviceNotificationTemplates]
              SET [name] = @templateName
              WHERE [device_notification_template_id] = @templateId";
        }
    }

    public override string SelectDeviceNotificationTemplateNames
    {
        get
        {
            return @"SELECT [device_notification_template_id], [name]
              FROM [DeviceNotificationTemplates]
              WHERE [device_notification_template_id] IN (@templateIds)";
        }
    }
}

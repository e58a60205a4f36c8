/*
 * Declares every notification template SQL statement as an abstract string property, so code
 * holding a QueryProvider gets dialect-specific text from whichever subclass, Firebird or MS SQL,
 * it was given. Subclasses must keep matching column aliases and placeholders, because one set of
 * mapper methods reads the results of both.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.NotificationTemplates.Query;

public abstract class QueryProvider : IQueryProviderType
{
    public abstract string SelectTemplatesPerPage { get; }
    public abstract string SelectTemplates { get; }
    public abstract string SelectTemplatesCount { get; }
    public abstract string SelectTemplate { get; }
    public abstract string SelectTemplateTasks { get; }
    public abstract string SelectTemplateEmailRecipients { get; }
    public abstract string SelectTemplateEmailReplyTo { get; }
    public abstract string SelectDeviceTemplateTargets { get; }
    public abstract string SelectViewTemplateTargets { get; }
    public abstract string SelectTemplateCreateTime { get; }
    /// <summary>
    /// Must return the new template id as a scalar result.
    /// </summary>
    public abstract string InsertTemplateWithDate { get; }
    public abstract string InsertTemplateEmailRecipient { get; }
    public abstract string InsertTemplateEmailReplyTo { get; }
    public abstract string InsertDeviceTemplateTarget { get; }

    public abstract string InsertViewTemplateTarget { get; }
    public abstract string InsertTemplateTask { get; }
    public abstract string DeleteTemplate { get; }
    public abstract string UpdateNotificationTemplateName { get; }
    public abstract string SelectDeviceNotificationTemplateNames { get; }
}

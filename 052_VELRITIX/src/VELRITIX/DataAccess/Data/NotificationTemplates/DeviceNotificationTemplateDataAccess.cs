/*
 * Reads and writes device notification templates and their child lists: email recipients, reply-to
 * addresses, source targets and tasks. The query provider is picked once per instance for SQL
 * Server or Firebird. Each public method opens its own controller in a using block, so no
 * connection or transaction outlives a call. Writes that span several rows run in one transaction
 * and call Commit only after the last statement, so an exception skips Commit.
 * NotificationTemplateMapper builds parameters and maps rows, while this class decides which
 * queries run and in what order.
 */
using AccountQueries;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.NotificationTemplates.Query;
using VELRITIX.Utility.DomainModel.Notifications;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using VELRITIX.Utility.DomainModel.Notifications.Device.Enum;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace VELRITIX.DataAccess.Data.NotificationTemplates
{
    public class DeviceNotificationTemplateDataAccess : BaseDataAccess, IDeviceNotificationTemplateDataAccess
    {
        /// <summary>
        /// Picked by the factory from Settings; the type arguments are the base type followed by
        /// the SQL Server and Firebird implementations.
        /// </summary>
        private readonly QueryProvider _queryProvider;

        public DeviceNotificationTemplateDataAccess() : base()
        {
            _queryProvider = DatabaseFactory.CreateQueryProvider
                <QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        public IReadOnlyCollection<DeviceNotificationTemplateListItem> GetTemplates(NotificationPageFilter filter)
        {
            using (var db = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The mapper turns the filter into paging parameters, and ToArray materialises
                // them for the array-taking overload.
                var parameters = NotificationTemplateMapper.CreatePageParameters(db, filter).ToArray();
                return db.SelectMultiple(_queryProvider.SelectTemplatesPerPage, parameters,
                    NotificationTemplateMapper.ReadTemplateListItem);
            }
        }

        /// <summary>
        /// Unpaged variant that returns every template the list query yields, with no parameters.
        /// </summary>
        public IReadOnlyCollection<DeviceNotificationTemplateListItem> GetTemplates()
        {
            using (var db = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return db.SelectMultiple(_queryProvider.SelectTemplates,
                    NotificationTemplateMapper.ReadTemplateListItem);
            }
        }

        public int GetTemplatesCount()
        {
            using (var db = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // First expects the count query to return at least one row and throws if it
                // returns none.
                return db.SelectMultiple(_queryProvider.SelectTemplatesCount,
                    NotificationTemplateMapper.ReadCount).First();
            }
        }

        /// <summary>
        /// Loads one template, then fills each child list with its own query. All of these queries
        /// bind the same id parameter array.
        /// </summary>
        public DeviceNotificationTemplate GetTemplate(int id)
        {
            using (var db = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = new[] {db.CreateParameter("id", id)};
                
                var templates = db.SelectMultiple(_queryProvider.SelectTemplate, parameters,
                    NotificationTemplateMapper.ReadTemplate);

                // Children are loaded for every row returned, even though only a single row is
                // accepted further down.
                foreach (var template in templates)
                {
                    template.EmailRecipients = db.SelectMultiple(_queryProvider.SelectTemplateEmailRecipients,
                        parameters, NotificationTemplateMapper.ReadRecipient).ToArray();
                    
                    template.ReplyTo = db.SelectMultiple(_queryProvider.SelectTemplateEmailReplyTo, parameters,
                        NotificationTemplateMapper.ReadReplyTo).ToArray();
                    
                    // Device and DeviceTemplate sources are read through the device target query,
                    // and ViewTemplate through the view target query with a different mapper. Any
                    // other source type leaves SourceIds as the template reader set it.
                    switch (template.SourceType)
                    {
                        case SourceType.Device:
                        case SourceType.DeviceTemplate:
                            template.SourceIds = db.SelectMultiple(_queryProvider.SelectDeviceTemplateTargets,
                                parameters, NotificationTemplateMapper.ReadTargetName).ToArray();
                            break;
                        case SourceType.ViewTemplate:
                            template.SourceIds = db.SelectMultiple(_queryProvider.SelectViewTemplateTargets,
                                parameters, NotificationTemplateMapper.ReadTargetId).ToArray();
                            break;
                    }

                    template.Tasks = db.SelectMultiple(_queryProvider.SelectTemplateTasks, parameters, 
                        NotificationTemplateMapper.ReadTemplateTask).ToArray();
                }

                // Count is checked first and short-circuits, so an empty result never reaches
                // templates[0]. Zero rows, several rows, or a single template with no tasks all
                // count as not found; a template with its row but no task rows is therefore
                // reported missing.
                if (templates.Count != 1 || templates[0].Tasks.Length == 0)
                {
                    throw new NotificationTemplateNotFoundException();
                }

                return templates[0];
            }
        }

        /// <summary>
        /// Inserts the template row, then its recipients, reply-to addresses, targets and tasks,
        /// all in one transaction, and returns the new id.
        /// </summary>
        public int AddTemplate(DeviceNotificationTemplate template)
        {
            // A CreateTime supplied by the caller is kept, and only a null one becomes the current
            // UTC time. The value is written back onto the template object, so the caller sees it
            // too.
            template.CreateTime = template.CreateTime != null ? template.CreateTime : DateTime.UtcNow;

            using (var db = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                db.BeginTransaction();

                var mainParameters = new List<IDbDataParameter>
                {
                    db.CreateParameter("name", template.Name),
                    db.CreateParameter("isSentToInbox", template.IsSentToInbox),
                    db.CreateParameter("createTime", template.CreateTime),
                    db.CreateParameter("templateTrgt", (int)template.SourceType)
                };

                // A null or empty DeviceProperties array is stored as SQL NULL, so both cases read
                // back the same way.
                if (template.DeviceProperties != null && template.DeviceProperties.Length > 0)
                {
                    mainParameters.Add(db.CreateParameter("deviceProperties", template.DeviceProperties.Serialize()));
                }
                else
                {
                    mainParameters.Add(db.CreateParameter("deviceProperties", DBNull.Value));
                }

                // The insert returns the new key as a scalar. Convert.ToInt32 accepts whichever
                // numeric type the provider hands back, and this id keys every child insert below.
                var templateId = Convert.ToInt32(db.ExecuteScalar(_queryProvider.InsertTemplateWithDate, mainParameters.ToArray()));

                // Each child list gets one command with a fixed id parameter and one value
                // parameter that is reassigned for each item. For example, three recipients run
                // the same command three times with three different values.
                var mailRecipientParameter = db.CreateParameter($"recipient", DBNull.Value);
                var insertEmailRecipientsCommand = db.CreateCommand(_queryProvider.InsertTemplateEmailRecipient, 
                    new IDbDataParameter[]
                    {
                        db.CreateParameter("id", templateId),
                        mailRecipientParameter,
                    });

                // EmailRecipients, SourceIds and Tasks are enumerated with no null check, so each
                // must be set, even if empty; a template without reply-to addresses has none.
                foreach (var email in template.EmailRecipients)
                {
                    mailRecipientParameter.Value = email;
                    insertEmailRecipientsCommand.ExecuteNonQuery();
                }

                var replyToParameter = db.CreateParameter($"address", DBNull.Value);
                var insertEmailReplyToCommand = db.CreateCommand(_queryProvider.InsertTemplateEmailReplyTo,
                    new IDbDataParameter[]
                    {
                        db.CreateParameter("id", templateId),
                        replyToParameter,
                    });

                foreach (var email in template.ReplyTo ?? Array.Empty<string>())
                {
                    replyToParameter.Value = email;
                    insertEmailReplyToCommand.ExecuteNonQuery();
                }

                // Every source type other than ViewTemplate is written as a device target.
                if (template.SourceType != SourceType.ViewTemplate)
                {
                    var insertTemplateTargetParameter = db.CreateParameter($"deviceId", DBNull.Value);
                    var insertTemplateTargetCommand = db.CreateCommand(_queryProvider.InsertDeviceTemplateTarget,
                        new IDbDataParameter[]
                        {
                            db.CreateParameter("id", templateId),
                            insertTemplateTargetParameter,
                        });

                    foreach (var targetId in template.SourceIds)
                    {
                        insertTemplateTargetParameter.Value = targetId;
                        insertTemplateTargetCommand.ExecuteNonQuery();
                    }
                }
                else
                {
                    // View targets use their own insert query and a viewId parameter in place of
                    // deviceId.
                    var insertTemplateTargetParameter = db.CreateParameter($"viewId", DBNull.Value);
                    var insertTemplateTargetCommand = db.CreateCommand(_queryProvider.InsertViewTemplateTarget,
                        new IDbDataParameter[]
                        {
                            db.CreateParameter("id", templateId),
                            insertTemplateTargetParameter,
                        });

                    foreach (var targetId in template.SourceIds)
                    {
                        insertTemplateTargetParameter.Value = targetId;
                        insertTemplateTargetCommand.ExecuteNonQuery();
                    }
                }

                // Only each task's Id is written; the task details are not stored by this method.
                var insertTemplateTaskParameter = db.CreateParameter($"taskId", DBNull.Value);
                var insertTemplateTaskCommand = db.CreateCommand(_queryProvider.InsertTemplateTask,
                    new IDbDataParameter[]
                    {
                        db.CreateParameter("id", templateId),
                        insertTemplateTaskParameter,
                    });

                foreach (var task in template.Tasks)
                {
                    insertTemplateTaskParameter.Value = task.Id;
                    insertTemplateTaskCommand.ExecuteNonQuery();
                }

                // Commit is reached only after every insert has succeeded, and the new id is
                // returned only after the commit.
                db.Commit();
                return templateId;
            }
        }

        /// <summary>
        /// Deletes each id with one reused command inside a single transaction. An empty collection
        /// opens and commits a transaction that holds no statements.
        /// </summary>
        public void DeleteTemplates(IReadOnlyCollection<int> templateIds)
        {
            using (var db = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                db.BeginTransaction();

                var idParameter = db.CreateParameter($"id", DBNull.Value);
                var deleteTemplateCommand = db.CreateCommand(_queryProvider.DeleteTemplate,
                    new IDbDataParameter[]
                    {
                        idParameter
                    });

                // A duplicate id simply runs the delete a second time.
                foreach (var id in templateIds)
                {
                    idParameter.Value = id;
                    deleteTemplateCommand.ExecuteNonQuery();
                }

                db.Commit();
            }
        }

        /// <summary>
        /// Runs the same task query that GetTemplate uses, but with no not-found check, so an
        /// unknown id is not reported as an error.
        /// </summary>
        public IReadOnlyCollection<DeviceNotificationTask> GetTasks(int id)
        {
            using (var db = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = new[]{ db.CreateParameter("id", id) };

                return db.SelectMultiple(_queryProvider.SelectTemplateTasks, parameters, 
                    NotificationTemplateMapper.ReadTemplateTask);
            }
        }

        public DateTime GetCreateTime(int id)
        {
            using (var db = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = new[] { db.CreateParameter("id", id) };

                var result = db.SelectMultiple(_queryProvider.SelectTemplateCreateTime, parameters, 
                    NotificationTemplateMapper.ReadCreateTime);

                // Anything other than exactly one row, including no row, is reported as not found.
                if (result.Count != 1)
                {
                    throw new NotificationTemplateNotFoundException();
                }

                return result[0];
            }
        }

        public void UpdateNotificationTemplateNames(IDictionary<int, string> notificationTemplateNames)
        {
            // Null or empty input returns before any connection is opened.
            if (notificationTemplateNames is null || !notificationTemplateNames.Any())
            {
                return;
            }
            
            using (var db = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                db.BeginTransaction();
                
                // Runs one UPDATE per entry, and Commit is called only after every entry has been
                // updated.
                foreach (var notificationTemplateName in notificationTemplateNames)
                {
                    var parameters = NotificationTemplateMapper.CreateTemplateParameters(db,
                        notificationTemplateName.Key, notificationTemplateName.Value);
                    db.ExecuteNonQuery(_queryProvider.UpdateNotificationTemplateName, parameters);
                }

                db.Commit();
            }
        }

        public IDictionary<int, string> GetDeviceNotificationTemplateNames(IEnumerable<int> templateIds)
        {
            using (var db = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The mapper receives the base query and returns the final text together with its
                // parameters, so the statement sent depends on the ids passed. Select then maps
                // the rows into a dictionary.
                var parameters = NotificationTemplateMapper.CreateTemplateIdParameters(db, templateIds, _queryProvider.SelectDeviceNotificationTemplateNames);

                return db.Select(parameters.Query, parameters.ParametersArray, NotificationTemplateMapper.ReadTemplateNames);
            }
        }
    }
}

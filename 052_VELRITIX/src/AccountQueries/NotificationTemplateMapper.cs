/*
 * Turns rows from the notification template queries into domain objects and builds the parameters
 * those queries take. Each Read method reads only the reader's current row by column alias, except
 * ReadTemplateNames, which advances the reader itself. Callers therefore call Read before the
 * single-row readers, and hand ReadTemplateNames a reader not yet advanced. Column and parameter
 * names here must match the aliases and placeholders in the query providers.
 */
using System.Data;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using VELRITIX.Utility.DomainModel.Notifications.Device.Enum;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace AccountQueries
{
    /// <summary>
    /// Holds only static helpers; it derives from BaseDbParamsHelper to reach CreateListParams.
    /// </summary>
    internal class NotificationTemplateMapper : BaseDbParamsHelper
    {
        public static int ReadCount(IDataReader reader)
        {
            return reader.GetInt32(reader.GetOrdinal("Count"));
        }

        public static IEnumerable<IDbDataParameter> CreatePageParameters(IDbController controller,
            NotificationPageFilter filter)
        {
            // Number is a 1-based page number and Items is the page size. With Number 2 and Items
            // 10, max is 20 and min is 11, the inclusive row positions that both providers' paging
            // queries filter on. Because this is an iterator, the parameters are created anew on
            // each enumeration.
            var max = filter.Number * filter.Items;
            var min = max - filter.Items + 1;

            yield return controller.CreateParameter("min", min);
            yield return controller.CreateParameter("max", max);
        }

        public static DeviceNotificationTemplateListItem ReadTemplateListItem(IDataReader reader)
        {
            // Reads the aliases produced by SelectTemplates. SourceType is the stored
            // template_trgt integer cast to the enum, and TargetsCount was counted from view or
            // device targets depending on that value.
            var item = new DeviceNotificationTemplateListItem
            {
                Id = reader.GetInt32(reader.GetOrdinal("Id")),
                Name = reader.GetString(reader.GetOrdinal("Name")),
                IsEnabled = reader.GetBoolean(reader.GetOrdinal("IsEnabled")),
                IsSentToInbox = reader.GetBoolean(reader.GetOrdinal("IsSentToInbox")),
                RecipientsCount = reader.GetInt32(reader.GetOrdinal("RecipientsCount")),
                TargetsCount = reader.GetInt32(reader.GetOrdinal("TargetsCount")),
                SourceType = (SourceType)reader.GetInt32(reader.GetOrdinal("SourceType")),
                IsPredefined = reader.GetBoolean(reader.GetOrdinal("IsPredefined"))
            };

            return item;
        }

        public static DeviceNotificationTemplate ReadTemplate(IDataReader reader)
        {
            // DeviceProperties is stored as JSON text of an int array; a database NULL stays null
            // rather than becoming an empty array.
            var template = new DeviceNotificationTemplate
            {
                Id = reader.GetInt32(reader.GetOrdinal("Id")),
                Name = reader.GetString(reader.GetOrdinal("Name")),
                IsSentToInbox = reader.GetBoolean(reader.GetOrdinal("IsSentToInbox")),
                CreateTime = reader.GetDateTime(reader.GetOrdinal("CreateTime")),
                 SourceType = (SourceType)reader.GetInt32(reader.GetOrdinal("SourceType")),
                DeviceProperties = reader.IsDBNull(reader.GetOrdinal("DeviceProperties")) ? null : JsonHelpers.CreateFromJsonString<int[]>(reader.GetString(reader.GetOrdinal("DeviceProperties")))
            };

            return template;
        }

        public static DeviceNotificationTask ReadTemplateTask(IDataReader reader)
        {
            // Definition holds a serialized ScheduleTaskRequest, and only its TriggerDefinition is
            // kept on the task.
            var triggerDefinition = JsonHelpers.CreateFromJsonString<ScheduleTaskRequest>(reader.GetString(reader.GetOrdinal("Definition"))).TriggerDefinition;
            var task = new DeviceNotificationTask
            {
                Id = reader.GetInt32(reader.GetOrdinal("TaskId")),
                IsEnabled = reader.GetBoolean(reader.GetOrdinal("IsEnabled")),
                Trigger = triggerDefinition
            };

            return task;
        }

        public static string ReadRecipient(IDataReader reader)
        {
            return reader.GetString(reader.GetOrdinal("Recipient"));
        }

        public static string ReadReplyTo(IDataReader reader)
        {
            return reader.GetString(reader.GetOrdinal("ReplyTo"));
        }

        public static string ReadTargetName(IDataReader reader)
        {
            return reader.GetString(reader.GetOrdinal("Target"));
        }

        /// <summary>
        /// Reads the same Target column as ReadTargetName, but as an integer turned to text; pick
        /// between the two by the column type the target query returns.
        /// </summary>
        public static string ReadTargetId(IDataReader reader)
        {
            return reader.GetInt32(reader.GetOrdinal("Target")).ToString();
        }

        public static DateTime ReadCreateTime(IDataReader reader)
        {
            return reader.GetDateTime(reader.GetOrdinal("CreateTime"));
        }

        public static IDbDataParameter[] CreateTemplateParameters(IDbController controller,
            int templateId, string templateName)
        {
            // The names templateId and templateName pair with the @templateId and @templateName
            // placeholders of UpdateNotificationTemplateName.
            var parameters = new List<IDbDataParameter>
            {
                controller.CreateParameter("templateId",templateId),
                controller.CreateParameter("templateName",templateName),
            }.ToArray();
            
            return parameters;
        }

        internal static IDbDataParameterForList CreateTemplateIdParameters(IDbController controller, IEnumerable<int> templateIds, string parameterName)
        {
            // Each id is boxed to object for CreateListParams, and "@templateIds" is the
            // placeholder inside IN (@templateIds) of SelectDeviceNotificationTemplateNames.
            var parameters = BaseDbParamsHelper.CreateListParams(controller, templateIds.Select(id => (object)id).ToArray(),
                "@templateIds", parameterName);
            return parameters;
        }

        public static Dictionary<int, string> ReadTemplateNames(IDataReader reader)
        {
            var names = new Dictionary<int, string>();
            // Consumes every remaining row, using the raw column names because that query sets no
            // aliases. A repeated id makes Dictionary.Add throw, and no rows yield an empty
            // dictionary.
            while (reader.Read())
            {
                var id = reader.GetInt32(reader.GetOrdinal("device_notification_template_id"));
                var name = reader.GetString(reader.GetOrdinal("name"));

                names.Add(id, name);
            }

            return names;
        }
    }
}

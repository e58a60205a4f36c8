/*
 * Maps rows from device notification template queries into domain objects, and builds the
 * parameters those queries take. The row mappers read only the reader's current row, so the caller
 * must call Read first. GetDeviceNotificationTemplateNames is the exception: it walks the whole
 * reader itself. The parameter builders pass values to the controller's CreateParameter under
 * fixed names, and those names must match the placeholders in the SQL text that runs with them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using VELRITIX.DataAccess.Data;
using OBROVIK.DataAccess.DbController.Controller;
using VELRITIX.Utility.DomainModel.Notifications.Device;
using VELRITIX.Utility.DomainModel.Notifications.Device.Enum;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.DomainModel.Notifications.Service;

namespace VELRITIX.DataAccess.Data.NotificationTemplates.Converters
{
    class DeviceNotificationTemplateConverter:BaseDbParamsHelper
    {

      public static int GetCount(IDataReader reader)
      {
        // Reads the column named Count, which is the alias the count queries in this document give
        // to COUNT(1). If the result has no such column, GetOrdinal throws.
        return reader.GetInt32(reader.GetOrdinal("Count"));
      }

      public static IEnumerable<IDbDataParameter> CreateSelectPageParams(IDbController controller, NotificationPageFilter filter)
      {
        // The page number is 1-based and both bounds are inclusive. For example, Number 3 with
        // Items 20 gives max 60 and min 41. A SKIP/FIRST query turns that into skip 40, take 20,
        // and a ROW_NUMBER query into rows 41 to 60.
        int max = filter.Number * filter.Items;
        int min = max - filter.Items + 1;

        // Because this is an iterator, the parameters are created only when the result is
        // enumerated, and each new enumeration creates a fresh pair.
        yield return controller.CreateParameter("min", min);
        yield return controller.CreateParameter("max", max);
      }

      public static DeviceNotificationTemplateListItem GetTemplates(IDataReader reader)
      {
        // Name is read with GetString, so a NULL name throws. The SourceType cast does not check
        // the number, so a value outside the enum passes through as an unnamed enum value rather
        // than an error.
        DeviceNotificationTemplateListItem devices = new DeviceNotificationTemplateListItem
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

        return devices;
      }

      public static DeviceNotificationTemplate GetTemplate(IDataReader reader)
      {
        // DeviceProperties is the only column here that is checked for NULL: NULL gives a null
        // array, and any other value is parsed as a JSON array of ints.
        DeviceNotificationTemplate devices = new DeviceNotificationTemplate
        {
          Id = reader.GetInt32(reader.GetOrdinal("Id")),
          Name = reader.GetString(reader.GetOrdinal("Name")),
          IsSentToInbox = reader.GetBoolean(reader.GetOrdinal("IsSentToInbox")),
          CreateTime = reader.GetDateTime(reader.GetOrdinal("CreateTime")),
          SourceType = (SourceType)reader.GetInt32(reader.GetOrdinal("SourceType")),
          DeviceProperties = reader.IsDBNull(reader.GetOrdinal("DeviceProperties")) ?
          null : reader.GetString(reader.GetOrdinal("DeviceProperties")).CreateFromJsonString<int[]>()
        };

        return devices;
      }

      public static DeviceNotificationTask GetTasks(IDataReader reader)
      {
        // The Definition column holds a ScheduleTaskRequest as JSON, and only its
        // TriggerDefinition is kept. The task id and enabled flag come from the TaskId and
        // IsEnabled columns of the same row.
        var request = reader.GetString(reader.GetOrdinal("Definition")).CreateFromJsonString<ScheduleTaskRequest>();

        var devices = new DeviceNotificationTask
        {
          Id = reader.GetInt32(reader.GetOrdinal("TaskId")),
          IsEnabled = reader.GetBoolean(reader.GetOrdinal("IsEnabled")),
          Trigger = request.TriggerDefinition
        };

        return devices;
      }

      public static string GetEmailRecipients(IDataReader reader)
      {
        // Each of these single-value readers takes one column from the current row, and a NULL
        // value there makes the typed getter throw.
        return reader.GetString(reader.GetOrdinal("Recipient"));
      }

      public static string GetEmailReplyTo(IDataReader reader)
      {
        return reader.GetString(reader.GetOrdinal("ReplyTo"));
      }

      public static string GetDeviceTargets(IDataReader reader)
      {
        return reader.GetString(reader.GetOrdinal("Target"));
      }

      public static string GetViewTargets(IDataReader reader)
      {
        // Target is read as an integer here, unlike in GetDeviceTargets, and is turned into text
        // so that both methods return strings.
        return reader.GetInt32(reader.GetOrdinal("Target")).ToString();
      }

      public static DateTime GetCreateTime(IDataReader reader)
      {
        return reader.GetDateTime(reader.GetOrdinal("CreateTime"));
      }
      #region Name

      public static IDbDataParameter[] CreateUpdateNotificationTemplateName(IDbController controller,
        int templateId, string templateName)
      {
        // The names templateId and templateName must match the placeholders of the update
        // statement run with these parameters.
        var parameters = new List<IDbDataParameter>
        {
          controller.CreateParameter("templateId", templateId),
          controller.CreateParameter("templateName", templateName)
        }
        .ToArray();
        return parameters;
      }

      #endregion Name
      #region Types

      internal static IDbDataParameterForList CreateGetDeviceNotificationTemplateNames(IDbController controller,
        IEnumerable<int> templateIds, string query)
      {
        // The ids are boxed into an object array and passed to CreateListParams together with the
        // placeholder name @templateIds, the query text and null as the last argument. A null
        // templateIds throws from Select before any parameter is made.
        return CreateListParams(controller,
          templateIds.Select(id => (object)id).ToArray(),
          "@templateIds", query, null);
      }

      public static Dictionary<int, string> GetDeviceNotificationTemplateNames(IDataReader reader)
      {
        var ids = new Dictionary<int, string>();

        // Consumes every remaining row. An empty result gives an empty dictionary, and a repeated
        // template id makes Add throw ArgumentException.
        while (reader.Read())
        {
          Int32 typeId = reader.GetInt32(reader.GetOrdinal("device_notification_template_id"));
          String typeName = reader.GetString(reader.GetOrdinal("name"));
          ids.Add(typeId, typeName);
        }

        return ids;
      }
      #endregion Types
    }
}

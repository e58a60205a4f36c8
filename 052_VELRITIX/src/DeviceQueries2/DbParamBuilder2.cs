/*
 * Builds the parameter arrays that device-settings and message-board queries bind to. Each method
 * has the supplied IDbController create every parameter, so the controller decides the concrete
 * parameter type. Names are given without a prefix and must match the placeholders in the SQL they
 * are used with. The list variants hand their values to the inherited CreateListParams together
 * with a fixed token and the caller's parameter name.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;

// ReSharper disable once CheckNamespace
namespace DeviceQueries2;

// Create db parameter for queries
internal class DbParamBuilder2 : BaseDbParamsHelper
{
    internal static IDbDataParameter[] CreateDeviceIdParams(IDbController controller, string deviceId)
    {
        IDbDataParameter[] dbParameters =
        {
            controller.CreateParameter("device_id", deviceId)
        };
        return dbParameters;
    }

    internal static IDbDataParameterForList CreateDeviceIdsListParams(IDbController controller, string[] deviceIds, string paramName)
    {
        return CreateListParams(controller, deviceIds, "@deviceIds", paramName);
    }

    internal static IDbDataParameter[] CreateDeviceValueParams(IDbController controller, string deviceId, string values)
    {
        IDbDataParameter[] dbParameters =
        {
            controller.CreateParameter("device_id", deviceId),
            controller.CreateParameter("values", values),
        };
        return dbParameters;
    }

    /// <summary>
    /// enabled stays nullable, so a null is handed to the controller as-is rather than being turned
    /// into false.
    /// </summary>
    internal static IDbDataParameter[] CreateEnabledParams(IDbController controller, string deviceId, bool? enabled)
    {
        IDbDataParameter[] dbParameters =
        {
            controller.CreateParameter("device_id", deviceId),
            controller.CreateParameter("enabled", enabled)
        };
        return dbParameters;
    }

    /// <summary>
    /// The parameter names match the column names that DataReaderMapper2 reads back for
    /// message-board items, including last_update. The three enum properties are passed as enum
    /// values, which leaves any conversion to CreateParameter.
    /// </summary>
    internal static IDbDataParameter[] CreateMessageBoardItemParams(IDbController controller, string deviceId, MessageBoardItem messageBoardItem)
    {
      IDbDataParameter[] dbParameters =
      {
        controller.CreateParameter("device_id", deviceId),
        controller.CreateParameter("id", messageBoardItem.Id),
        controller.CreateParameter("title", messageBoardItem.Title),
        controller.CreateParameter("body", messageBoardItem.Body),
        controller.CreateParameter("priority", messageBoardItem.Priority),
        controller.CreateParameter("device_to_show", messageBoardItem.DeviceToShow),
        controller.CreateParameter("message_type", messageBoardItem.MessageType),
        controller.CreateParameter("place_to_show", messageBoardItem.PlaceToShow),
        controller.CreateParameter("priority_show", messageBoardItem.PriorityShow),
        controller.CreateParameter("last_update", messageBoardItem.LastUpdate)
      };
      return dbParameters;
    }

    /// <summary>
    /// Only title, body and insert_date are bound. SendTime maps to the insert_date column that
    /// ReadMessageBoardHistory reads back.
    /// </summary>
    internal static IDbDataParameter[] CreateMessageBoardHistoryParams(IDbController controller, MessageBoardHistoryItem messageBoardHistoryItem)
    {
      IDbDataParameter[] dbParameters =
      {
        controller.CreateParameter("title", messageBoardHistoryItem.Title),
        controller.CreateParameter("body", messageBoardHistoryItem.Body),
        controller.CreateParameter("insert_date", messageBoardHistoryItem.SendTime)
      };
      return dbParameters;
    }

    internal static IDbDataParameterForList CreateIdsListParams(IDbController controller, IEnumerable<int> ids, string paramName)
    {
      // The ids become strings so they can use the same string-based list helper as the device
      // ids; for example, ids 3 and 17 become "3" and "17".
      string[] stringIds = (from historyId in ids select historyId.ToString()).ToArray();
      return CreateListParams(controller, stringIds, "@ids", paramName);
    }
}

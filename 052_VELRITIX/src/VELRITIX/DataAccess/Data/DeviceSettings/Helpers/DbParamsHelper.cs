/*
 * Builds the parameter arrays that go with the statement texts of the query providers, naming each
 * parameter after a placeholder in those texts, such as device_id for @device_id. Each method
 * takes the IDbController that creates the parameters, so the same call serves whichever database
 * that controller talks to. The two list methods instead hand a list, its placeholder and the
 * query text to CreateListParams from the base class.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace VELRITIX.DataAccess.Data.DeviceSettings.Helpers
{
    /// <summary>
    /// Db parameters.
    /// </summary>
    internal class DbParamsHelper : BaseDbParamsHelper
    {
        /// <summary>
        /// Binds only device_id, which is the single placeholder used by the per-device selects and
        /// deletes and by the Device row lock.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceIdDbParams(IDbController dbController, string deviceId) => new[]
        {
            dbController.CreateParameter("device_id", deviceId),
        };

        internal static IDbDataParameterForList CreateSelectDevicesParams(IDbController dbController, string[] deviceIds, string query) =>
            CreateListParams(dbController, deviceIds, "@deviceIds", query);

        /// <summary>
        /// Binds device_id and values, the two placeholders that both InsertOrUpdateDeviceSettings
        /// and InsertOrUpdateAdvancedDeviceSettings use, so this array fits either statement.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertOrUpdateDeviceSettingsDbParams(IDbController dbController, string deviceId, string json)
            => new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("values", json),
            };

        /// <summary>
        /// The enabled value is a bool? and is passed to CreateParameter as it stands, null
        /// included.
        /// </summary>
        internal static IDbDataParameter[] InsertOrUpdateDeviceMessageBoard(IDbController dbController, string deviceId, bool? enabled)
            => new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("enabled", enabled)
            };

        /// <summary>
        /// Creates ten parameters, one for each placeholder of the InsertMessageBoardItem
        /// statement. The message must not be null, since each of its properties is read here.
        /// </summary>
        internal static IDbDataParameter[] InsertMessageBoardItem(IDbController dbController, string deviceId, MessageBoardItem message)
            => new[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("id", message.Id),
                dbController.CreateParameter("title", message.Title),
                dbController.CreateParameter("body", message.Body),
                dbController.CreateParameter("priority", message.Priority),
                dbController.CreateParameter("device_to_show", message.DeviceToShow),
                dbController.CreateParameter("message_type", message.MessageType),
                dbController.CreateParameter("place_to_show", message.PlaceToShow),
                dbController.CreateParameter("priority_show", message.PriorityShow),
                dbController.CreateParameter("last_update", message.LastUpdate),
            };

        /// <summary>
        /// SendTime is bound as insert_date, the column that SelectMessageHistory sorts by.
        /// </summary>
        internal static IDbDataParameter[] CreateMessageHistoryDbParams(IDbController dbController, MessageBoardHistoryItem message)
            => new[]
            {
                dbController.CreateParameter("title", message.Title),
                dbController.CreateParameter("body", message.Body),
                dbController.CreateParameter("insert_date", message.SendTime),
            };

        internal static IDbDataParameterForList CreateGetItemsParams(IDbController dbController, IEnumerable<int> ids, string query)
        {
            // The ints are turned into strings so that the string-based list helper can be used.
            // For example, ids {3, 17} become {"3", "17"}, and ToArray reads the sequence only
            // once.
            var stringIds = ids.Select(id => id.ToString()).ToArray();

            return CreateListParams(dbController, stringIds, "@ids", query);
        }
    }
}

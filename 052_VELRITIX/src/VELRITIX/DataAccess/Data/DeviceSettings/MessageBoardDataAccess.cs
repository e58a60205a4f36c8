/*
 * Reads and writes a device's message board settings and the shared message history through
 * IDbController, using SQL from the dialect provider picked when the object is built. Each public
 * method opens its own controller in a using block. Writes run inside one transaction that is
 * committed at the end; they return false when any counted statement affected a row count other
 * than one. Reads map rows through DataReaderMapper2. Saving a device's settings first locks its
 * Device row, then upserts the enabled flag and replaces all of its items.
 */
using DeviceQueries;
using DeviceQueries2;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.DataAccess.Data.DeviceSettings
{
    public sealed class MessageBoardDataAccess : BaseDataAccess, IMessageBoardDataAccess
    {
        /// <summary>
        /// Resolved from the IoC container only on first use; GetItems is the only method here that
        /// writes to the log.
        /// </summary>
        protected readonly Lazy<ILogger<MessageBoardDataAccess>> lazyLogger = IoC.Instance().GetLazy<ILogger<MessageBoardDataAccess>>();
        protected ILogger<MessageBoardDataAccess> logger => lazyLogger.Value;
        private readonly QueryProviderBase2 queryProvider;

        public MessageBoardDataAccess()
        {
            // Both concrete providers and Settings go to DatabaseFactory, so the SQL dialect
            // follows the configured database type.
            queryProvider = DatabaseFactory.CreateQueryProvider<QueryProviderBase2, MsSqlQueryProvider3, FirebirdQueryProvider2>(Settings);
        }

        public bool InsertOrUpdateMessageBoardSettings(string deviceId, MessageBoardSettings settings)
        {
            var result = true;
            using (IDbController controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                #region Check device id is exist
                // The transaction must start before the lock query so that the Device row lock
                // lasts until Commit. A concurrent save for the same device then waits, and the
                // scalar that the query returns is discarded.
                controller.BeginTransaction();
                var @params = DbParamBuilder2.CreateDeviceIdParams(controller, deviceId);
                controller.ExecuteScalar(queryProvider.LockDeviceSql(), @params);
                #endregion

                #region Insert/update message board settings
                @params = DbParamBuilder2.CreateEnabledParams(controller, deviceId, settings.MessageBoardEnabled);
                var ret = controller.ExecuteNonQuery(queryProvider.UpsertMessageBoardSql(), @params);
                // result starts true and turns false if any counted statement misses exactly one
                // row. The transaction is still committed, so a false return does not undo the
                // other writes.
                result &= ret == 1;
                #endregion

                #region Delete old messages
                @params = DbParamBuilder2.CreateDeviceIdParams(controller, deviceId);
                // The delete count is not checked, because a device saved for the first time has
                // no items to delete.
                controller.ExecuteNonQuery(queryProvider.DeleteMessageItemsSql(), @params);
                #endregion

                #region Insert messages
                // Example: with three items, if one insert reports 0 rows, the method returns
                // false while the other two items stay stored.
                foreach (var msgitem in settings.MessageBoardItems)
                {
                    @params = DbParamBuilder2.CreateMessageBoardItemParams(controller, deviceId, msgitem);
                    ret = controller.ExecuteNonQuery(queryProvider.InsertMessageItemSql(), @params);
                    result &= ret == 1;
                }
                #endregion

                controller.Commit();
            }

            return result;
        }

        public MessageBoardSettings SelectMessageBoardSettings(string deviceId)
        {
            var result = new MessageBoardSettings();
            using (IDbController controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var @params = DbParamBuilder2.CreateDeviceIdParams(controller, deviceId);
                // Both selects reuse the same @params without a transaction, so the flag and the
                // items are read as two separate statements.
                result.MessageBoardEnabled = controller.Select(queryProvider.SelectMessageBoardEnabledSql(), @params, DataReaderMapper2.ReadEnabled);
                result.MessageBoardItems = controller.Select(queryProvider.SelectMessageItemsSql(), @params, DataReaderMapper2.ReadMessageBoardItems);
            }
            return result;
        }

        /// <summary>
        /// Replaces the whole global history: deletes every row, then inserts the given messages.
        /// Both steps run in one transaction, so a failure part way leaves the old history in
        /// place. An empty sequence just clears the history.
        /// </summary>
        public bool UpdateMessageHistory(IEnumerable<MessageBoardHistoryItem> messages)
        {
            var result = true;

            using (IDbController controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                #region Delete messages

                controller.BeginTransaction();
                controller.ExecuteNonQuery(queryProvider.DeleteMessageHistorySql());

                #endregion

                #region Insert messages
                // An empty sequence skips the loop and leaves result true.
                foreach (MessageBoardHistoryItem item in messages)
                {
                    var @params = DbParamBuilder2.CreateMessageBoardHistoryParams(controller, item);
                    var ret = controller.ExecuteNonQuery(queryProvider.InsertMessageHistorySql(), @params);
                    result &= ret == 1;
                }
                #endregion

                controller.Commit();
            }
            return result;
        }

        public IEnumerable<MessageBoardHistoryItem> GetMessageHistory()
        {
            var messages = new List<MessageBoardHistoryItem>();

            using (IDbController controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                messages = controller.Select(queryProvider.SelectMessageHistorySql(), DataReaderMapper2.ReadMessageBoardHistory);
            }

            return messages;
        }

        public IEnumerable<MessageBoardItem> GetItems(IEnumerable<int> ids)
        {
            // A null id list returns null instead of an empty list.
            if (ids == null)
            {
                return null;
            }
            IEnumerable<MessageBoardItem> result = new List<MessageBoardItem>();
            using (IDbController controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                logger.LogDebug($"Get message board modified items. Create parameters for database {Settings.DatabaseType}");
                // The builder gets the IN (@ids) text plus the ids and returns both the query to
                // run and its parameter array; its Query replaces the provider's text.
                IDbDataParameterForList paramForList = DbParamBuilder2.CreateIdsListParams(controller, ids, queryProvider.SelectItemsByIdsSql());
                result = controller.Select<IEnumerable<MessageBoardItem>>(paramForList.Query,
                                     paramForList.ParametersArray,
                                     DataReaderMapper2.ReadMessageBoardItemsBasic);



            }
            return result;
        }
    }
}

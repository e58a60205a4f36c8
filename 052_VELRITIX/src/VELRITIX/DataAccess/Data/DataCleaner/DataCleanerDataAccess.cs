/*
 * Runs retention cleanup against the database: most public methods compute a UTC cutoff from a
 * storage period, execute statements from DataCleanerCommands, and map the affected-row count to a
 * success, partial-success or failure status. Each delete runs on its own controller that is
 * created and disposed per call, with the configured command timeout applied when it is positive.
 * SQL timeouts (SqlException number -2) are retried after a 100 ms pause for up to four attempts,
 * and any other exception reaches the caller. On Postgresql, finished tasks are first selected by
 * id and then deleted in batches, and a batch that times out is split in half on each retry.
 */
using VELRITIX.DataAccess.Data.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.AuditLog;
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.DataAccess.Data.DataCleaner.Helper;
using DeviceQueries2;

namespace VELRITIX.DataAccess.Data.DataCleaner
{
    public class DataCleanerDataAccess : BaseDataAccess, IDataCleanerDataAccess

    {
        protected ILogger<DataCleanerDataAccess> _logger;
        /// <summary>
        /// This retry limit is shared by all three retry helpers, not only the Quartz one. Counting
        /// starts at 0 and the check is triesCount &gt; 3, so an operation runs at most four times.
        /// </summary>
        const int MaxTriesToDeleteQuartzJobs = 3;

        #region Constuctors
        public DataCleanerDataAccess(ILogger<DataCleanerDataAccess> logger)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        #endregion

        public OperationStatusInfo DeleteAlerts(LogStoragePeriod period)
        {
            _logger.LogDebug($"DeleteAlerts(): Storage period = {period.ToString()}");

            // A count of 0 still counts as success; only a negative count, which TryDeleteData
            // returns once its retries run out, yields Fail.
            return TryDeleteData(DataCleanerCommands.DeleteAlertsSql, period) >= 0 ?
                       OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Successfull :
                       OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Fail;
        }

        public OperationStatusInfo DeleteAuditLogs(LogStoragePeriod period)
        {
            _logger.LogDebug($"DeleteAuditLogs(): Storage period = {period.ToString()}");

            return TryDeleteData(DataCleanerCommands.DeleteAuditLogsSql, period) >= 0 ?
                       OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Successfull :
                       OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Fail;
        }

        public OperationStatusInfo DeleteCounters(LogStoragePeriod period)
        {
            _logger.LogDebug($"DeleteCounters(): Storage period = {period.ToString()}");

            return TryDeleteData(DataCleanerCommands.DeleteCountersSql, period) >= 0 ?
                       OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Successfull :
                       OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Fail;
        }

        public OperationStatusInfo DeleteNotifications(LogStoragePeriod period)
        {
            _logger.LogDebug($"DeleteNotifications(): Storage period = {period.ToString()}");

            return TryDeleteData(DataCleanerCommands.DeleteNotificationsSql, period) >= 0 ?
                       OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Successfull :
                       OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Fail;
        }

        public OperationStatusInfo DeleteReports(LogStoragePeriod period)
        {
            _logger.LogDebug($"DeleteReports(): Storage period = {period.ToString()}");

            return TryDeleteData(DataCleanerCommands.DeleteReportsSql, period) >= 0 ?
                       OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Successfull :
                       OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Fail;
        }

        public OperationStatusInfo DeleteToners(LogStoragePeriod period)
        {
            _logger.LogDebug($"DeleteToners(): Storage period = {period.ToString()}");

            return TryDeleteData(DataCleanerCommands.DeleteTonersSql, period) >= 0 ?
                       OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Successfull :
                       OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Fail;
        }

        /// <summary>
        /// Takes no period because the Quartz cleanup statement has no date filter.
        /// </summary>
        public OperationStatusInfo ClearQuartzJobs()
        {
            _logger.LogDebug("ClearQuartzJobs(): Started");

            return TryDeleteQuartzJobs() >= 0 ?
                OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Successfull :
                OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Fail;
        }

        public OperationStatusInfo DeleteFinishedTasks(LogStoragePeriod period)
        {
            _logger.LogDebug($"DeleteFinishedTasks(): Storage period = {period}");

            List<int> tasks = new();
            DateTime date = GetDate(period);
            bool tasksDeleted = true;
            // On Postgresql the ids are read first and deleted in chunks, so a timeout affects
            // only one chunk; other databases use a single DELETE with the same filter.
            if (Settings.DatabaseType == OBROVIK.Utility.DomainModel.SystemConfiguration.Enums.DatabaseType.Postgresql)
            {
                using (var ctrl = DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    var parameter = DataCleanerParamHelper.CreateDateParams(ctrl, date);
                    tasks = ctrl.Select(DataCleanerCommands.SelectFinishedTaskIdsSql, parameter, ResultReaders.ReadTaskIds);
                }

                if (tasks != null && tasks.Count > 0)
                {
                    var tasksForDeleting = tasks;
                    // Ceiling division: 250 ids give 250/100 = 2, plus 1 for the remainder, so
                    // three batches of 100, 100 and 50.
                    int batchSize = 100;
                    var iterations = tasksForDeleting.Count / batchSize;
                    if (tasksForDeleting.Count % batchSize != 0)
                        iterations++;

                    for (int i = 0; i < iterations; i++)
                    {
                        tasksForDeleting = tasks.Skip(i * batchSize).Take(batchSize).ToList();
                        _logger.LogDebug($"DeleteFinishedTasks(). batch: {i + 1}/{iterations}.");

                        // The &= keeps the overall flag false once any batch fails, while later
                        // batches still run.
                        tasksDeleted &= TryDeleteTasks(tasksForDeleting);
                    }
                }
            }
            else
            {
                tasksDeleted = TryDeleteData(DataCleanerCommands.DeleteFinishedTasksSql, period) >= 0;
            }

            // Runs after the task deletes, so notifications that point at tasks removed moments
            // ago are caught too.
            var effectedAlertsCount = TryDeleteData(DataCleanerCommands.DeleteAlertNotificationsSql, period);

            // An empty selection counts as success for the Tasks side.
            bool isTasksDeleted = tasks.Count == 0 || tasksDeleted;
            bool isAlertsDeleted = effectedAlertsCount >= 0;

            if (isTasksDeleted && isAlertsDeleted)
                return OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Successfull;

            // Reaching here means exactly one side succeeded; this is logged as an error and
            // reported as partial success.
            if (isTasksDeleted || isAlertsDeleted)
            {
                _logger.LogError($"DeleteFinishedTasks(). Partial Success. Tasks table: {isTasksDeleted}. AlertNotification table: {isAlertsDeleted}.");
                return OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_PartialSuccess;
            }

            return OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Fail;
        }

        public OperationStatusInfo DeleteEventTracking(LogStoragePeriod period)
        {
            _logger.LogDebug($"DeleteEventTracking(): Storage period = {period.ToString()}");

            // AlertDetails goes first because its filter looks up EventTracking rows by time. The
            // && skips the second delete when the first one fails.
            return TryDeleteData(DataCleanerCommands.DeleteAlertDetailsSql, period) >= 0 &&
                   TryDeleteData(DataCleanerCommands.DeleteEventTrackingSql, period) >= 0 ?
                       OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Successfull :
                       OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Fail;
        }

        /// <summary>
        /// Returns ids for file types 4 and 5 older than the cutoff, so call it before
        /// DeleteFileStorage removes those rows. Unlike the deletes, it sets no custom timeout and
        /// has no retry.
        /// </summary>
        public List<string> GetFileStorageUniqueIdsForDeletion(LogStoragePeriod period)
        {
            List<string> uniqueIds = null;
            DateTime date = GetDate(period);
            using (var ctrl = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameter = DataCleanerParamHelper.CreateDateParams(ctrl, date);
                uniqueIds = ctrl.Select(DataCleanerCommands.SelectFileStorageIdsSql, parameter, ResultReaders.ReadUniqueFileIds);
            }
            return uniqueIds;
        }

        public OperationStatusInfo DeleteFileStorage(LogStoragePeriod period)
        {
            _logger.LogDebug($"DeleteFileStorage(): Storage period = {period.ToString()}");

            return TryDeleteData(DataCleanerCommands.DeleteFileStorageSql, period) >= 0 ?
                       OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Successfull :
                       OperationStatusInfo.TaskManagerOperation_DataCollecting_DataCleaner_Fail;
        }

        #region Helpers

        private int InvokeDeleteData(string query, LogStoragePeriod period)
        {
            int effectedRows = -1;
            var date = GetDate(period);
            using (var ctrl = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (Settings.CommandTimeout > 0)
                {
                    ctrl.CustomTimeout = Settings.CommandTimeout;
                }

                var parameter = DataCleanerParamHelper.CreateDateParams(ctrl, date);
                effectedRows = ctrl.ExecuteNonQuery(query, parameter);
            }

            _logger.LogDebug($"DeleteData(): Deleted {effectedRows} outdated rows since {date.ToString()}");

            return effectedRows;
        }

        /// <summary>
        /// Retries only SQL timeouts (number -2). Each one sleeps 100 ms and recurses with
        /// triesCount + 1, so attempts 0 to 3 run and the call with 4 returns -1. Any other
        /// SqlException is rethrown, and exceptions of other types are not caught.
        /// </summary>
        int TryDeleteData(string query, LogStoragePeriod period, int triesCount = 0)
        {
            if (triesCount > MaxTriesToDeleteQuartzJobs)
            {
                return -1;
            }

            var effectedRows = -1;
            try
            {
                effectedRows = InvokeDeleteData(query, period);
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                if (e.Number == -2)
                {
                    _logger.LogError(e, $"TryDeleteData(). Failed due to timeout error. Attempt:{triesCount}/{MaxTriesToDeleteQuartzJobs}.");
                    System.Threading.Thread.Sleep(100);

                    triesCount++;
                    effectedRows = TryDeleteData(query, period, triesCount);
                }
                else
                {
                    throw;
                }
            }

            return effectedRows;
        }

        /// <summary>
        /// The cutoff is now in UTC minus the period; any value not listed falls to the default of
        /// six months.
        /// </summary>
        DateTime GetDate(LogStoragePeriod period)
        {
            switch (period)
            {
                case LogStoragePeriod.OneWeek:
                    return DateTime.UtcNow.AddDays(-7);
                case LogStoragePeriod.OneMonth:
                    return DateTime.UtcNow.AddMonths(-1);
                case LogStoragePeriod.TwoMonths:
                    return DateTime.UtcNow.AddMonths(-2);
                case LogStoragePeriod.ThreeMonths:
                    return DateTime.UtcNow.AddMonths(-3);
                case LogStoragePeriod.OneYear:
                    return DateTime.UtcNow.AddYears(-1);
                default:
                    return DateTime.UtcNow.AddMonths(-6);
            }
        }

        /// <summary>
        /// Deletes one batch by id. The list placeholder in DeleteTasksByIdsSql is passed to
        /// CreateTaskIdParams, which returns the query and parameter array that are actually
        /// executed.
        /// </summary>
        private int InvokeDeleteTasks(List<int> tasksIds)
        {
            int effectedRows = -1;
            using (var ctrl = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (Settings.CommandTimeout > 0)
                {
                    ctrl.CustomTimeout = Settings.CommandTimeout;
                }

                var dbForListParams = DataCleanerParamHelper.CreateTaskIdParams(ctrl, DataCleanerCommands.DeleteTasksByIdsSql, tasksIds);

                effectedRows = ctrl.ExecuteNonQuery(dbForListParams.Query, dbForListParams.ParametersArray);
            }

            return effectedRows;
        }

        /// <summary>
        /// Returns false without touching the database for a null or empty list, or once the retry
        /// limit has been passed.
        /// </summary>
        private bool TryDeleteTasks(List<int> tasksIds, int triesCount = 0)
        {
            if (triesCount > MaxTriesToDeleteQuartzJobs || tasksIds == null || tasksIds.Count == 0)
            {
                return false;
            }

            var result = true;
            try
            {
                var effectedRows = InvokeDeleteTasks(tasksIds);
                _logger.LogDebug($"TryDeleteTasks(). Attempt:{triesCount}/{MaxTriesToDeleteQuartzJobs}. effectedRows:{effectedRows}");
                return effectedRows >= 0;
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                if (e.Number == -2)
                {
                    _logger.LogError(e, $"TryDeleteTasks(). Failed due to timeout error. Attempt:{triesCount}/{MaxTriesToDeleteQuartzJobs}. Tasks:{tasksIds.Count}.");
                    System.Threading.Thread.Sleep(100);

                    triesCount++;
                    // On timeout the batch is halved and each half is retried with the raised
                    // count, so 100 ids become 50 and 50, then pieces of 25, and so on; an odd
                    // count of 5 splits into 2 and 3. A single id is simply retried.
                    if(tasksIds.Count > 1)
                    {
                        var splitedTasksCount = tasksIds.Count / 2;
                        result &= TryDeleteTasks(tasksIds.Skip(0).Take(splitedTasksCount).ToList(), triesCount);
                        result &= TryDeleteTasks(tasksIds.Skip(splitedTasksCount).ToList(), triesCount);
                    }
                    else
                    {
                        result &= TryDeleteTasks(tasksIds, triesCount);
                    }
                }
                else
                {
                    throw;
                }
            }

            // The result stays true only if every half succeeded.
            return result;
        }

        private int InvokeDeleteQuartzJobs()
        {
            int effectedRows = -1;
            using (var ctrl = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (Settings.CommandTimeout > 0)
                {
                    ctrl.CustomTimeout = Settings.CommandTimeout;
                }

                effectedRows = ctrl.ExecuteNonQuery(DataCleanerCommands.DeleteQuartzJobsSql);
                _logger.LogDebug($"ClearQuartzJobs(): Deleted {effectedRows} Quartz jobs");

            }

            return effectedRows;
        }

        /// <summary>
        /// Uses the same retry scheme as TryDeleteData, applied to the parameterless Quartz
        /// statement.
        /// </summary>
        private int TryDeleteQuartzJobs(int triesCount = 0)
        {
            if (triesCount > MaxTriesToDeleteQuartzJobs)
            {
                return -1;
            }

            var effectedRows = -1;
            try
            {
                effectedRows = InvokeDeleteQuartzJobs();
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                if (e.Number == -2)
                {
                    _logger.LogError(e, $"TryDeleteQuartzJobs(). Failed due to timeout error. Attempt:{triesCount}/{MaxTriesToDeleteQuartzJobs}.");
                    System.Threading.Thread.Sleep(100);

                    triesCount++;
                    effectedRows = TryDeleteQuartzJobs(triesCount);
                }
                else
                {
                    throw;
                }
            }

            return effectedRows;
        }

        #endregion
    }

}

/*
 * Stores and reads analytics data on SQL Server or Firebird. The constructor picks a QueryProvider
 * once from Settings, and each method opens its own controller, builds parameters, runs provider
 * statements and disposes the controller when its using block ends. Storage models are tracked
 * with an affinity bitmask: InsertDataStorageModel adds a row with mask 0, GetAllUnsentModels
 * returns rows lacking the caller's bits, and MarkStorageModelAsSent sets those bits. Alerts are
 * read from the unmerged table and cleared by cutoff, and report rows are inserted, updated and
 * queried by time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DeviceQueries2;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Analytics.Helper;
using VELRITIX.DataAccess.Data.Analytics.Model;
using VELRITIX.DataAccess.Data.Analytics.Query;
using VELRITIX.DataAccess.Data.Helpers;
using VELRITIX.Utility.DomainModel.Analytics;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;

namespace VELRITIX.DataAccess.Data.Analytics
{
    public class AnalyticsDataAccess : BaseDataAccess, IAnalyticsDataAccess
    {
        /// <summary>
        /// Set once in the constructor from Settings; every statement text below is read from it.
        /// </summary>
        private QueryProvider queryProvider;

        public AnalyticsDataAccess()
        {
            queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(this.Settings);
        }

        public int InsertDataStorageModel(CreateAnalyticStorageModel storageModel)
        {
            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameter = DbParamHelper.CreateAnalyticStorageParams(controller, storageModel).ToArray();
                // ExecuteScalar yields the first column of the first row, which both dialects make
                // the new row's id (RETURNING on Firebird, SCOPE_IDENTITY on SQL Server).
                return (int)controller.ExecuteScalar(this.queryProvider._createAnalyticModel, parameter);
            }
        }

        /// <summary>
        /// Sets the caller's bits on one stored model and returns the count of rows changed, where
        /// 0 means no row has that id. For example, stored mask 5 with affinityMask 2 becomes 7.
        /// </summary>
        public int MarkStorageModelAsSent(long affinityMask, int storageModelId)
        {
            int numberOfModified;
            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameter = DbParamHelper.CreateAffinityMaskUpdateParams(controller, affinityMask, storageModelId).ToArray();
                numberOfModified = controller.ExecuteNonQuery(this.queryProvider._updateStorageModelSent, parameter);
            }
            return numberOfModified;
        }

        /// <summary>
        /// A model counts as unsent for a caller when its mask AND affinityMask is 0. Stored mask 5
        /// with affinityMask 2 gives 0, so the model is returned; after marking with 2 the mask is
        /// 7, 7 AND 2 is 2, and it no longer appears.
        /// </summary>
        public IEnumerable<DataStorageModel> GetAllUnsentModels(long affinityMask)
        {
            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {

                var parameter = DbParamHelper.CreateAffinityMaskParams(controller, affinityMask);
                return controller.Select(this.queryProvider._selectUnsentModels, parameter, reader => AnalyticsReader.ReadStorageModels(reader));
            }
        }

        public IEnumerable<ProcessedAlertModel> GetPreprocessedAlerts(DateTime startTime, DateTime endTime)
        {
            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameter = DbParamHelper.CreateTimeRangeParams(controller, startTime, endTime).ToArray();
                return controller.Select(this.queryProvider._selectProcessedAlertsInRange, parameter, reader => AnalyticsReader.ReadProcessedAlerts(reader));
            }
        }

        /// <summary>
        /// Inserts the alerts one statement at a time, in enumeration order, over a single
        /// controller; an empty sequence runs nothing. The result is true whenever the loop
        /// finishes and carries no row count.
        /// </summary>
        public bool InsertNewAlertsToPreprocessedTable(IEnumerable<ProcessedAlertModel> alerts)
        {
            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                foreach (var alert in alerts)
                {
                    var parameter = DbParamHelper.CreateProcessedAlertParams(controller, alert).ToArray();
                    controller.ExecuteScalar(this.queryProvider._insertPreprocessedAlerts, parameter);
                }
                return true;
            }
        }

        /// <summary>
        /// Each alert is matched by device_id, detected and decoded_alert, which the update leaves
        /// unchanged, so the alert must carry the values it was inserted with. An alert that
        /// matches no row changes nothing and still yields true.
        /// </summary>
        public bool UpdateFinishedOrOngoingAlerts(IEnumerable<ProcessedAlertModel> alerts)
        {
            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                foreach (var alert in alerts)
                {
                    var parameter = DbParamHelper.CreateProcessedAlertParams(controller, alert).ToArray();
                    controller.ExecuteScalar(this.queryProvider._updatePreprocessedAlerts, parameter);
                }
                return true;
            }
        }

        /// <summary>
        /// Returns unmerged alerts received at or before until, oldest first.
        /// </summary>
        public IEnumerable<UnmergedAlertModel> GetUnmergedAlerts(DateTime until)
        {
            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameter = new List<IDbDataParameter>();
                parameter.Add(controller.CreateParameter("until", until));
                return controller.Select(this.queryProvider._selectUnmergedAlerts, parameter.ToArray(), reader => AnalyticsReader.ReadUnmergedAlerts(reader));
            }
        }

        /// <summary>
        /// Deletes unmerged alerts received at or before mergedAt. Passing the cutoff used for
        /// GetUnmergedAlerts clears the same receive_time range that was read.
        /// </summary>
        public bool ClearUnmergedAlertsTable(DateTime mergedAt)
        {
            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                var parameter = new List<IDbDataParameter>();
                parameter.Add(controller.CreateParameter("mergedAt", mergedAt));
                controller.ExecuteScalar(this.queryProvider._clearUnmergedTable, parameter.ToArray());
                return true;
            }
        }

        public IEnumerable<ProcessedAlertModel> GetUnfinishedProcessedAlerts()
        {
            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                return controller.Select(this.queryProvider._selectUnfinishedProcessedAlerts, reader => AnalyticsReader.ReadProcessedAlerts(reader));
            }
        }

        public IEnumerable<ProcessedAlertModel> GetProcessedAlertsWithinRange(IEnumerable<string> deviceIds, DateTime startDate, DateTime endDate)
        {
            using (var controller = DatabaseFactory.CreateController(this.Settings, this.ConnectionString))
            {
                // Firebird, or a device count beyond what BaseUnlimitedHelper allows for this
                // database, takes the DataAccessUnlimitedHelper path. Every other case goes
                // through CreateDeviceIdsListParams below.
                if (controller is FirebirdDbController || !BaseUnlimitedHelper.IsWithinParameterLimit(controller.GetDatabaseName(), deviceIds.Count(), 1))
                {
                    var unlimitedHelper = new DataAccessUnlimitedHelper(controller);
                    // Each id is wrapped in ItemWrapper for the helper, which receives the query
                    // together with its @deviceIds placeholder name. On this path only startDate
                    // and endDate are bound as parameters.
                    var models = deviceIds.Select(d => new ItemWrapper<string>(d));
                    var sqlQuery = unlimitedHelper.GetSelectUnlimitedQuery(models, this.queryProvider._selectProcessedAlertsWithinRange, "@deviceIds");
                    var parameters = new List<IDbDataParameter>();
                    parameters.Add(controller.CreateParameter("startDate", startDate));
                    parameters.Add(controller.CreateParameter("endDate", endDate));
                    return controller.Select(sqlQuery, parameters.ToArray(), reader => AnalyticsReader.ReadProcessedAlerts(reader));
                }

                // The container returns both the query text to run and the id parameters, and its
                // Query, not the provider text, is what gets executed.
                var parametersContainer = DbParamHelper.CreateDeviceIdsListParams(controller, deviceIds, startDate, endDate, this.queryProvider._selectProcessedAlertsWithinRange);
                var baseParameters = new List<IDbDataParameter>();
                // The list holds only the device id parameters; startDate and endDate are added
                // once below.
                baseParameters.AddRange(parametersContainer.ParametersArray);
                baseParameters.Add(controller.CreateParameter("startDate", startDate));
                baseParameters.Add(controller.CreateParameter("endDate", endDate));
                return controller.Select(parametersContainer.Query, baseParameters.ToArray(), reader => AnalyticsReader.ReadProcessedAlerts(reader));
            }
        }
    }
}

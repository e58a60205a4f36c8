/*
 * Reads dashboard figures from the application database: task counts and progress, device status
 * counts, and per-view top-N lists for toner, errors and counters. Each public method opens its
 * own controller from the inherited Settings and ConnectionString, runs SQL from the query
 * provider built once in the constructor, and maps rows through DashboardConverter. The per-view
 * methods first resolve device ids through GetDeviceIds, which throws for a missing or empty view.
 * Rows beyond topRecordCount are folded into one averaged record appended after the top rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DeviceQueries;
using DeviceQueries2;

using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Dashboard.Converter;
using VELRITIX.Utility.DomainModel.Dashboard;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.Exceptions;

using Microsoft.Extensions.Logging;

using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.DataAccess.Data.Dashboard
{
    /// <summary>
    /// Dashboard data access class for communication with application database
    /// </summary>
    public sealed class DashboardDataAccess : BaseDataAccess, IDashboardDataAccess
    {
        #region Class members

        /// <summary>
        /// Used only by GetDeviceIds to turn a resolved view into the device ids that filter the
        /// per-view queries.
        /// </summary>
        private readonly IDeviceDataAccess _deviceDataAccess;
        private readonly IViewDataAccess _viewDataAccess;
        private readonly ILogger<IDashboardDataAccess> _logger;
        /// <summary>
        /// Holds the SQL text source shared by every query method; it is created once per instance
        /// and reused, while controllers are created per call.
        /// </summary>
        private readonly QueryProviderBase3 _queryProvider;

        #endregion

        #region Constructors
        /// <summary>
        /// Parameterless path that resolves all three dependencies from the IoC container and then
        /// runs the same null checks as the main constructor.
        /// </summary>
        public DashboardDataAccess() : this(IoC.Instance().Get<IDeviceDataAccess>(), IoC.Instance().Get<IViewDataAccess>(), IoC.Instance().Get<ILogger<IDashboardDataAccess>>()) { }

        public DashboardDataAccess(
            IDeviceDataAccess deviceDataAccess,
            IViewDataAccess viewDataAccess, ILogger<IDashboardDataAccess> logger)
        {
            // Each missing dependency is rejected with a NullReferenceException carrying the
            // parameter name, so a half-built instance never exists.
            if (deviceDataAccess == null)
                throw new NullReferenceException(nameof(deviceDataAccess));

            if (viewDataAccess == null)
                throw new NullReferenceException(nameof(viewDataAccess));

            if (logger == null)
                throw new NullReferenceException(nameof(logger));

            _deviceDataAccess = deviceDataAccess;
            _viewDataAccess = viewDataAccess;
            _logger = logger;

            // The provider is created from Settings, with the MsSql and Firebird provider types as
            // the candidate implementations behind the common QueryProviderBase3 type.
            var factory = DatabaseFactory.CreateQueryProvider<QueryProviderBase3, MsSqlQueryProvider2, FirebirdQueryProvider3>(Settings);
            _queryProvider = factory;
        }
        #endregion

        #region Implementation of IDashboardDataAccess
        public int SelectActiveTaskCount()
        {
            var result = 0;
            // The controller is disposed at the end of the using block, so the count is copied out
            // before the block closes.
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                result = controller.Select<int>(_queryProvider.ActiveTaskCountQuery(), DashboardConverter.ReadCount);
            }

            return result;
        }

        public TaskStaticticsInformation GetTaskStatictics()
        {
            var result = new TaskStaticticsInformation();
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The initial empty object is replaced by the converter's result; the object
                // created above only matters if this line is removed.
                result = controller.Select<TaskStaticticsInformation>(_queryProvider.TaskCountsByStatusUnionQuery(), DashboardConverter.ReadTaskStatistics);
                // Runs a second query on the same open controller to fill the average progress,
                // which the status-count query does not supply.
                result.ActiveTaskAverageProgress = controller.Select<int?>(_queryProvider.TaskProgressSummaryQuery(), DashboardConverter.ReadAverageTaskProgress);
            }

            return result;
        }

        public int? GetAverageTaskProgress()
        {
            int? result = null;
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Same progress query as in GetTaskStatictics, exposed alone for callers that need
                // only the average.
                result = controller.Select<int?>(_queryProvider.TaskProgressSummaryQuery(), DashboardConverter.ReadAverageTaskProgress);
            }

            return result;
        }

        public DeviceStatusStatisticInformation GetDeviceStatusStatisticInformation()
        {
            DeviceStatusStatisticInformation result = null;
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Stays null only if the query fails to assign; the shape of the result is decided
                // entirely by DashboardConverter.ReadDeviceStatusStatistics.
                result = controller.Select<DeviceStatusStatisticInformation>(
                    _queryProvider.DeviceStatusCountQuery(),
                    DashboardConverter.ReadDeviceStatusStatistics);
            }

            return result;
        }

        public IEnumerable<FewestRemainingDaysPerModel> GetFewestRemainingDaysPerModel(int viewId, int topRecordCount)
        {
            IEnumerable<FewestRemainingDaysPerModel> result = null;
            // Throws ViewNotFoundException or EmptyViewException before any dashboard query runs,
            // so callers see those exceptions rather than an empty list.
            var deviceIds = GetDeviceIds(viewId);
            if (deviceIds == null || !deviceIds.Any())
                return result;

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var query = _queryProvider.BuildTonerExchangeByIds(deviceIds);
                result = controller.Select<IEnumerable<FewestRemainingDaysPerModel>>(query, DashboardConverter.ReadFewestRemainingDays);
                // Only when rows exceed the limit is the list cut; with topRecordCount 5 and 5 or
                // fewer rows, the converter's result is returned untouched.
                if (result.Count() > topRecordCount)
                {
                    // The surplus rows are averaged and truncated to int: with 7 rows and a limit
                    // of 5, rows 6 and 7 holding 10 and 15 days give 12.5, stored as 12.
                    var otherRecords = new FewestRemainingDaysPerModel
                    {
                        ModelName = "LBL_DASHBOARD_OTHER_DEVICES",
                        ExpectedRemainingDays =
                            (int)result.Skip(topRecordCount).Average(i => i.ExpectedRemainingDays)
                    };
                    // ToList makes result a concrete List, which is what makes the cast on the
                    // next line valid for appending the summary record.
                    result = result.Take(topRecordCount).ToList();
                    ((List<FewestRemainingDaysPerModel>)result).Add(otherRecords);
                }
            }

            return result;
        }

        public IEnumerable<HighestCumulativeErrorsPerDevice> GetHighestCumulativeErrorsPerDevice(int viewId, int topRecordCount, DateTime fromDate)
        {
            IEnumerable<HighestCumulativeErrorsPerDevice> result = null;
            var deviceIds = GetDeviceIds(viewId);
            if (deviceIds == null || !deviceIds.Any())
                return result;

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var query = _queryProvider.BuildCumulativeErrorsByIds(deviceIds);
                // The start date reaches the SQL only through this named parameter, not through
                // the query text built from the ids.
                var parameters = DashboardParameterFactory.CreateFromDateParameters(controller, fromDate);
                result = controller.Select<IEnumerable<HighestCumulativeErrorsPerDevice>>(query, parameters, DashboardConverter.ReadHighestCumulativeErrors);
                // Same top-N folding as the other per-view methods: the error totals of the
                // surplus rows are averaged into one summary row.
                if (result.Count() > topRecordCount)
                {
                    var otherRecords = new HighestCumulativeErrorsPerDevice
                    {
                        ModelName = "LBL_DASHBOARD_OTHER_DEVICES",
                        TotalCumulativeErrors =
                            (int)result.Skip(topRecordCount).Average(i => i.TotalCumulativeErrors)
                    };
                    result = result.Take(topRecordCount).ToList();
                    ((List<HighestCumulativeErrorsPerDevice>)result).Add(otherRecords);
                }
            }

            return result;
        }

        public IEnumerable<HighestDeviceCountersPerModel> GetHighestDeviceCountersPerModel(int viewId, int topRecordCount)
        {
            IEnumerable<HighestDeviceCountersPerModel> result = null;
            var deviceIds = GetDeviceIds(viewId);
            if (deviceIds == null || !deviceIds.Any())
                return result;

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var query = _queryProvider.BuildDeviceCounterAveragesByIds(deviceIds);
                result = controller.Select<IEnumerable<HighestDeviceCountersPerModel>>(query, DashboardConverter.ReadHighestDeviceCounters);
                if (result.Count() > topRecordCount)
                {
                    // The surplus rows are captured once here and averaged separately for
                    // black-and-white, color and total counters.
                    var nextItems = result.Skip(topRecordCount);
                    // Each averaged counter is cast back to long?, dropping the fractional part,
                    // so the summary row has the same shape as the per-model rows.
                    var otherRecords = new HighestDeviceCountersPerModel
                    {
                        ModelName = "LBL_DASHBOARD_OTHER_DEVICES",
                        BlackAndWhite = (long?)nextItems.Average(i => i.BlackAndWhite),
                        Color = (long?)nextItems.Average(i => i.Color),
                        Total = (long?)nextItems.Average(i => i.Total)
                    };
                    result = result.Take(topRecordCount).ToList();
                    ((List<HighestDeviceCountersPerModel>)result).Add(otherRecords);
                }
            }

            return result;
        }

        public IEnumerable<LowestTonerPercentagePerModel> GetLowestTonerPercentagePerModel(int viewId, int topRecordCount)
        {
            IEnumerable<LowestTonerPercentagePerModel> result = null;
            var deviceIds = GetDeviceIds(viewId);
            if (deviceIds == null || !deviceIds.Any())
                return result;

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var query = _queryProvider.BuildTonerLevelsByIds(deviceIds);
                result = controller.Select<IEnumerable<LowestTonerPercentagePerModel>>(query, DashboardConverter.ReadLowestTonerPercentages);
                if (result.Count() > topRecordCount)
                {
                    // Both the container name and the model name of the summary row are resource
                    // keys, letting the UI label the folded row.
                    var otherRecords = new LowestTonerPercentagePerModel
                    {
                        TonerContainerName = "LBL_DASHBOARD_OTHER_DEVICES_TONER_CONTAINER",
                        ModelName = "LBL_DASHBOARD_OTHER_DEVICES",
                        TonerLevel =
                            (int?)result.Skip(topRecordCount).Average(i => i.TonerLevel)
                    };
                    result = result.Take(topRecordCount).ToList();
                    ((List<LowestTonerPercentagePerModel>)result).Add(otherRecords);
                }
            }

            return result;
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Resolves the device ids behind a view and guarantees the caller a non-empty sequence, or
        /// throws.
        /// </summary>
        private IEnumerable<string> GetDeviceIds(int viewId)
        {
            IEnumerable<string> deviceIds = null;
            // A missing view is reported as ViewNotFoundException carrying the requested id.
            var viewInfo = _viewDataAccess.GetViewBaseInfo(viewId);
            if (viewInfo == null)
                throw new ViewNotFoundException(viewId);

            // The full view info, not just the id, is passed on to fetch the device ids.
            deviceIds = _deviceDataAccess.GetDeviceIdsForView(viewInfo);

            // A view with no devices is treated as an error rather than an empty result, so
            // callers never query with an empty id list.
            if (deviceIds == null || !deviceIds.Any())
                throw new EmptyViewException(viewId);

            return deviceIds;
        }

        #endregion
    }
}

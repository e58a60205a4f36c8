/*
 * Reads and writes device records: almost every public method opens a controller from
 * DatabaseFactory, binds DbParamBuilder parameters, runs SQL from the queries provider and maps
 * rows with a converter. For list inputs, BaseUnlimitedHelper's limit check chooses between a
 * parameter list and a DataAccessUnlimitedHelper query that runs without parameters. In gateway
 * mode, new devices are capped under a static lock, and status changes write offline log entries.
 * View pages are built from constraint, column map, ORDER BY and provider paging strings, and the
 * page and its count share one parameter array. Bulk delete and include retry in smaller batches
 * after SQL timeouts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Text;
using DeviceQueries2;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Device.Helpers;
using VELRITIX.DataAccess.Data.Device.QueryBuilders;
using VELRITIX.DataAccess.Data.Helpers;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.Filtter;
using VELRITIX.Utility.DomainModel.Device.OptionalFunctions;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.RequestModels;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport;

namespace VELRITIX.DataAccess.Data.Device
{
    public partial class DeviceDataAccess : BaseDataAccess, IDeviceDataAccess
    {
        /// <summary>
        /// Resolved as a Lazy wrapper from the IoC container in the constructor. The logger
        /// property below reads its Value, so the logger is only produced on first use.
        /// </summary>
        protected readonly Lazy<ILogger<DeviceDataAccess>> lazyLogger;
        /// <summary>
        /// Used at the end of InsertOrUpdate. UpdateDeviceInfo is handed this class's open
        /// controller before Commit is called, so the document box write happens on the same
        /// connection as the device write.
        /// </summary>
        protected readonly Lazy<IDocumentBoxDataAccess> DocumentBoxDataAccess;
        /// <summary>
        /// Read on every access of IsGatewayFeatureSet. The feature state is asked for each time
        /// and is not cached here.
        /// </summary>
        private readonly Lazy<IFeatureStateProvider> featureStateProvider;
        /// <summary>
        /// Holds all fixed SQL text. The constructor asks DatabaseFactory to choose between the MS
        /// SQL and Firebird provider types from Settings, so query text itself needs no
        /// per-database branch here. Only the delete and include paths still branch on Firebird,
        /// and only for parameter building.
        /// </summary>
        private readonly QueryProvider2 queries;
        private ColumnsTypes[] columnTypes;
        /// <summary>
        /// Read by GetQueryColumnNames. A selected column that is a key here is emitted together
        /// with each of its listed dependent columns that the caller did not already select.
        /// </summary>
        private Dictionary<string, List<string>> dependentColumns = new Dictionary<string, List<string>>();

        /// <summary>
        /// Static, so every instance shares it. InsertOrUpdate holds it around the gateway
        /// device-count check and the insert that follows, so in this process those two steps run
        /// for one device at a time. The lock is released before the transaction commits.
        /// </summary>
        private static readonly object discoveredDevicesLock = new object();

        protected ILogger<DeviceDataAccess> logger => lazyLogger.Value;

        /// <summary>
        /// The three service dependencies are obtained as Lazy wrappers, so construction does not
        /// resolve them. The query provider is created here at once from Settings, which must
        /// therefore already be usable when the object is built.
        /// </summary>
        public DeviceDataAccess()
        {
            lazyLogger = OBROVIK.Utility.Ioc.IoC.Instance().GetLazy<ILogger<DeviceDataAccess>>();
            DocumentBoxDataAccess = OBROVIK.Utility.Ioc.IoC.Instance().GetLazy<IDocumentBoxDataAccess>();
            featureStateProvider = OBROVIK.Utility.Ioc.IoC.Instance().GetLazy<IFeatureStateProvider>();
            queries = DatabaseFactory.CreateQueryProvider<QueryProvider2, DeviceQueries3.MsSqlDeviceQueryProvider, DeviceQueries3.FirebirdDeviceQueries>(Settings);
        }

        /// <summary>
        /// True only when the current feature set is Kcs1_1. It switches InsertOrUpdate to the
        /// scan-update and capped-insert statements, and it makes status changes write offline log
        /// entries.
        /// </summary>
        private bool IsGatewayFeatureSet
        {
            get
            {
                return featureStateProvider.Value.GetFeatureState().FeatureSet is FeatureSet.Kcs1_1;
            }
        }

        /// <summary>
        /// Single-device lookup. The initial empty list is replaced by the Select result before it
        /// is returned.
        /// </summary>
        public IEnumerable<OptionalFunction> GetOptionalFunctions(string deviceId)
        {
            IEnumerable<OptionalFunction> functions = new List<OptionalFunction>();

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                functions = dbController.Select(queries.SelectOptionalFunctionsSql(), parameters, DeviceConverter.OptionalFunctionsFrom);
            }

            return functions;
        }

        /// <summary>
        /// Within the parameter limit, DeviceIdListParams returns the query prepared for the ID
        /// list together with its parameter array. Beyond the limit, DataAccessUnlimitedHelper
        /// builds a query from the wrapped IDs and it runs with no parameters, so the IDs reach the
        /// database inside the generated SQL text. deviceIds is enumerated several times (Count,
        /// then ToArray or Select), so a lazy sequence is evaluated once per use.
        /// </summary>
        public IEnumerable<OptionalFunction> GetOptionalFunctions(IEnumerable<string> deviceIds)
        {
            IEnumerable<OptionalFunction> functions;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The same branch appears in every list-based method below. The test depends on
                // the database name from the controller and on the item count, so the same list
                // can take different paths on different databases.
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count()))
                {
                    var unlimitedInParams = DbParamBuilder.DeviceIdListParams(dbController, deviceIds.ToArray(), queries.SelectOptionalFunctionsByDeviceIdsSql());
                    functions = dbController.Select(unlimitedInParams.Query, unlimitedInParams.ParametersArray, DeviceConverter.OptionalFunctionsFrom);
                }
                else
                {
                    var dataAccessUnlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedParametersArray = deviceIds.Select(x => new ItemWrapper<string>(x));
                    var selectClauseQuery = dataAccessUnlimitedHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, queries.SelectOptionalFunctionsByDeviceIdsSql(), new[] { "@deviceIds" });
                    functions = dbController.Select(selectClauseQuery, DeviceConverter.OptionalFunctionsFrom);
                }
            }

            return functions;
        }

        /// <summary>
        /// Same two paths as the overload above, but the optional function type must also reach the
        /// query. The result is a string-keyed dictionary built by GetFunctionByTypeForDevices.
        /// </summary>
        public Dictionary<string, OptionalFunction> GetOptionalFunctions(IEnumerable<string> deviceIds, OptionalFunctionType type)
        {
            Dictionary<string, OptionalFunction> result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count()))
                {
                    // In the list path, OptionalFunctionListParams carries both the IDs and the
                    // type in one parameter array.
                    IDbDataParameterForList unlimitedParameters = DbParamBuilder.OptionalFunctionListParams(dbController, deviceIds, type, queries.SelectOptionalFunctionsByTypeSql());
                    result = dbController.Select(unlimitedParameters.Query, unlimitedParameters.ParametersArray, DeviceConverter.GetFunctionByTypeForDevices);
                }
                else
                {
                    var databaseHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedParametersArray = deviceIds.Select(x => new ItemWrapper<string>(x));
                    // Beyond the limit, only the IDs go into the generated query text, so the type
                    // is bound on its own through OptionalFunctionTypeParams.
                    var parameters = DbParamBuilder.OptionalFunctionTypeParams(dbController, type);
                    var selectQuery = databaseHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, queries.SelectOptionalFunctionsByTypeSql(), new[] { "@deviceIds" });
                    result = dbController.Select(selectQuery, parameters, DeviceConverter.GetFunctionByTypeForDevices);
                }
            }

            return result;
        }

        public IEnumerable<ActivationInfo> GetOptionalFunctionsActivationInfo(IEnumerable<string> deviceIds, IEnumerable<OptionalFunctionType> types)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The SQL is fetched first because OptionalFunctionFilter receives it by ref and
                // may replace it with filtered text. The Select must use the variable after that
                // call, not a fresh copy from the provider.
                var sql = queries.SelectActivationInfoSql();

                var parameters = DbParamBuilder.OptionalFunctionFilter(dbController, deviceIds.ToArray(), types, ref sql);

                return dbController.Select(sql, parameters, DeviceWorkerConverter.ReadActivationInfos);
            }
        }

        /// <summary>
        /// Runs one upsert per list item on a shared controller, and the SQL text is fetched inside
        /// the loop. No transaction is begun, so items written before a failure stay written, and
        /// an empty list runs no statement.
        /// </summary>
        public void InsertOrUpdateOptionalFunctionsActivationInfo(string deviceId, List<ActivationInfo> model)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                foreach (var item in model)
                {
                    var parameters = DbParamBuilder.OptionalFunctionActivationParams(dbController, deviceId, item.Type, item.KeyOrProductId);
                    var sql = queries.UpsertActivationInfoSql();
                    dbController.ExecuteNonQuery(sql, parameters);
                }
            }
        }

        public Toners GetLastDeviceToners(string deviceId)
        {
            Toners result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                // A null result means the device has no toner row. Predictions are only fetched
                // and copied when a row exists, so null is returned unchanged.
                result = dbController.Select(queries.SelectLatestTonerSql(), parameters, DeviceConverter.ReadFirstToners);

                if (result != null)
                {
                    // The prediction row is read with the same device parameters. Only its eight
                    // ExchangePredictedDay values (the four colours and their second set) are
                    // copied onto the latest toner record.
                    var Gateway = dbController.Select(queries.SelectTonerExchangePeriodSql(), parameters, DeviceConverter.ReadTonersPredictions);

                    result.BlackExchangePredictedDay = Gateway.BlackExchangePredictedDay;
                    result.CyanExchangePredictedDay = Gateway.CyanExchangePredictedDay;
                    result.MagentaExchangePredictedDay = Gateway.MagentaExchangePredictedDay;
                    result.YellowExchangePredictedDay = Gateway.YellowExchangePredictedDay;

                    result.Black2ExchangePredictedDay = Gateway.Black2ExchangePredictedDay;
                    result.Cyan2ExchangePredictedDay = Gateway.Cyan2ExchangePredictedDay;
                    result.Magenta2ExchangePredictedDay = Gateway.Magenta2ExchangePredictedDay;
                    result.Yellow2ExchangePredictedDay = Gateway.Yellow2ExchangePredictedDay;
                }
            }

            return result;
        }

        public DeviceProperties GetDeviceProperties(string deviceId)
        {
            DeviceProperties result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                // Loads the full status first. Every other section is read only when that returns
                // a device, and the same parameter array is reused for each Select.
                result = dbController.Select(queries.SelectDeviceFullStatus(), parameters, DeviceConverter.ReadFirstDeviceProperties);

                if (result != null)
                {
                    var toners = dbController.Select(queries.SelectLatestTonerSql(), parameters, DeviceConverter.ReadFirstToners);

                    // The latest toner levels and their Added time overwrite the ones from the
                    // status query. The casts require both objects to be DeviceConsumables at
                    // runtime, otherwise InvalidCastException is thrown. Unlike
                    // GetLastDeviceToners, no exchange predictions are fetched here.
                    if (toners != null)
                    {
                        result.BaseInfo.Toners.Added = toners.Added;
                        ((DeviceConsumables)result.BaseInfo.Toners).Black = ((DeviceConsumables)toners).Black;
                        ((DeviceConsumables)result.BaseInfo.Toners).Magenta = ((DeviceConsumables)toners).Magenta;
                        ((DeviceConsumables)result.BaseInfo.Toners).Yellow = ((DeviceConsumables)toners).Yellow;
                        ((DeviceConsumables)result.BaseInfo.Toners).Cyan = ((DeviceConsumables)toners).Cyan;
                        ((DeviceConsumables)result.BaseInfo.Toners).Black2 = ((DeviceConsumables)toners).Black2;
                        ((DeviceConsumables)result.BaseInfo.Toners).Magenta2 = ((DeviceConsumables)toners).Magenta2;
                        ((DeviceConsumables)result.BaseInfo.Toners).Yellow2 = ((DeviceConsumables)toners).Yellow2;
                        ((DeviceConsumables)result.BaseInfo.Toners).Cyan2 = ((DeviceConsumables)toners).Cyan2;
                    }

                    // Option units, media inputs, tags, panel messages and maintenance kits are
                    // each read by a separate query on the same connection, in this order.
                    result.Units = dbController.Select(queries.SelectOptionUnits(), parameters, DeviceConverter.ReadOptionUnits);

                    result.MediaInputs = dbController.Select(queries.SelectMediaInputs(), parameters, DeviceConverter.ReadMediaInputs);

                    result.Tags = dbController.Select(queries.SelectDeviceTags(), parameters, DeviceConverter.ReadTags);

                    result.PanelMessages = dbController.Select(queries.SelectPanelMessage(), parameters, DeviceConverter.ReadPanelMessages);

                    result.MaintenanceKit = dbController.Select(queries.SelectMaintenanceKits(), parameters, DeviceConverter.ReadMaintenanceKits);
                }
            }

            return result;
        }

        public DeviceFirmware GetDeviceFirmwares(string deviceId)
        {
            DeviceFirmware result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                result = dbController.Select(queries.SelectFirmwareWithNicSql(), parameters, DeviceConverter.ReadFirmware);
            }

            return result;
        }

        public DeviceCapability GetDeviceCapabilities(string deviceId)
        {
            DeviceCapability result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                result = dbController.Select(queries.SelectCapabilitySql(), parameters, DeviceConverter.ReadFirstCapability);
            }

            return result;
        }

        public IEnumerable<string> GetDeviceIds(List<string> ipAddresses, bool includeDeletedDevices = false)
        {
            IEnumerable<string> result;
            string query = includeDeletedDevices ? queries.FindDeviceIdsByAddresses() : queries.FindDeviceIdsByAddressesOrHost();

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), ipAddresses.Count()))
                {
                    IDbDataParameterForList unlimitedInParams = DbParamBuilder.DeviceIpListParams(dbController, ipAddresses.ToArray(), query);
                    result = dbController.Select(unlimitedInParams.Query, unlimitedInParams.ParametersArray, DeviceConverter.ReadDeviceIdList);
                }
                else
                {
                    var dataAccessUnlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedParametersArray = ipAddresses.Select(x => new ItemWrapper<string>(x));
                    string selectClauseQuery = dataAccessUnlimitedHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, query, new[] { "@ipAddresses" });
                    result = dbController.Select(selectClauseQuery, DeviceConverter.ReadDeviceIdList);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the discovered-on dates for devices at the given addresses. Both paths run
        /// SelectDiscoveredOnByIpSql, and ReadDiscoveredDates turns the rows into the date
        /// sequence.
        /// </summary>
        public IEnumerable<DateTime> GetDeviceDiscoveredOnDates(List<string> ipAddresses)
        {
            IEnumerable<DateTime> result = null;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                int maxSizeOfParameterArrayElement = 2; //if we put DeviceIpAddress-s to parameters, it will take one element of parameterArray. And if we put pairs (DeviceID,LastTimeDiscovered)(as dictionary) it will take two parameters
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), ipAddresses.Count(),
                    maxSizeOfParameterArrayElement))
                {
                    IDbDataParameterForList unlimitedInParams = DbParamBuilder.DeviceIpListParams(dbController, ipAddresses.ToArray(), queries.SelectDiscoveredOnByIpSql());
                    result = dbController.Select(unlimitedInParams.Query, unlimitedInParams.ParametersArray, DeviceConverter.ReadDiscoveredDates);
                }
                else
                {
                    var dataAccessUnlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedParametersArray = ipAddresses.Select(x => new ItemWrapper<string>(x));
                    string selectClauseQuery = dataAccessUnlimitedHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, queries.SelectDiscoveredOnByIpSql(), new[] { "@ipAddresses" });
                    result = dbController.Select(selectClauseQuery, DeviceConverter.ReadDiscoveredDates);
                }
            }

            return result;
        }

        /// <summary>
        /// Null or empty input returns a new empty list without opening a connection. Otherwise the
        /// result holds the device IDs that SelectDiscoveredDevicesSql reports for the given IDs
        /// and discoveredOn.
        /// </summary>
        public IEnumerable<string> GetDeviceDiscoveredAfterTime(IEnumerable<string> deviceIds, DateTime discoveredOn)
        {
            if (deviceIds == null || !deviceIds.Any())
            {
                logger.LogDebug("GetDeviceDiscoveredAfterTime deviceIds is null or empty");
                return new List<string>();
            }

            IEnumerable<string> result = null;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count()))
                {
                    // In the list path, DiscoveredOnListParams binds the date together with the
                    // IDs.
                    IDbDataParameterForList unlimitedInParams = DbParamBuilder.DiscoveredOnListParams(dbController, deviceIds.ToArray(), discoveredOn, queries.SelectDiscoveredDevicesSql());
                    result = dbController.Select(unlimitedInParams.Query, unlimitedInParams.ParametersArray, DeviceConverter.ReadDeviceIdList);
                }
                else
                {
                    var dataAccessUnlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedParametersArray = deviceIds.Select(x => new ItemWrapper<string>(x));
                    // Beyond the limit, the IDs are already written into the SQL text, so
                    // DiscoveredOnParams binds only the date.
                    var parameters = DbParamBuilder.DiscoveredOnParams(dbController, discoveredOn);
                    string selectClauseQuery = dataAccessUnlimitedHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, queries.SelectDiscoveredDevicesSql(), new[] { "@deviceIds" });
                    result = dbController.Select(selectClauseQuery, parameters, DeviceConverter.ReadDeviceIdList);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads every discovered-on date from the database and counts in memory those strictly
        /// earlier than taskStartTime. A device discovered exactly at the start time is not
        /// counted. For dates 09:00, 10:00 and 11:00 with a 10:00 start, the result is 1.
        /// </summary>
        public int GetPreviouslyDiscoveredDevicesCount(DateTime taskStartTime)
        {
            int previouslyDiscoveredDevicesCount = 0;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var dates = dbController.Select(queries.SelectDiscoveredOnSql(), DeviceConverter.ReadDiscoveredDates);

                previouslyDiscoveredDevicesCount = dates.Where(x => x < taskStartTime).Count();
            }

            return previouslyDiscoveredDevicesCount;
        }

        public DeviceCounters GetDeviceCounters(string deviceId)
        {
            DeviceCounters result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                result = dbController.Select(queries.GetLatestDeviceCounterQuery(), parameters, DeviceConverter.ReadFirstCounters);
            }

            return result;
        }

        /// <summary>
        /// Runs the same GetLatestDeviceCounterQuery as GetDeviceCounters. The two differ only in
        /// the converter, so the gateway shape is read from the same row set.
        /// </summary>
        public DeviceCountersGateway GetDeviceCountersGateway(string deviceId)
        {
            DeviceCountersGateway result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);

                result = dbController.Select(queries.GetLatestDeviceCounterQuery(), parameters, DeviceConverter.ReadFirstCountersGateway);
            }

            return result;
        }

        /// <summary>
        /// DataRange.Today uses the per-record query with only the device ID. Every other range
        /// goes through DataRangeParams and the days-shift query, so the range value only reaches
        /// the database outside the Today case.
        /// </summary>
        public List<DeviceCounters> GetDeviceCountersHistory(string deviceId, DataRange range)
        {
            List<DeviceCounters> result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (range == DataRange.Today)
                {
                    var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                    result = dbController.Select(queries.GetDeviceCounterRecordsQuery(), parameters, DeviceConverter.ReadCountersList);
                }
                else
                {
                    var parameters = DbParamBuilder.DataRangeParams(dbController, deviceId, range);
                    result = dbController.Select(queries.GetDeviceCountersByDaysShiftQuery(), parameters, DeviceConverter.ReadCountersList);
                }
            }

            return result;
        }

        /// <summary>
        /// Always requests DataRange.Month with the trend query. The span is fixed here and callers
        /// cannot change it.
        /// </summary>
        public List<DeviceCounters> GetDeviceCountersTotalHistory(string deviceId)
        {
            List<DeviceCounters> result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DataRangeParams(dbController, deviceId, DataRange.Month);
                result = dbController.Select(queries.GetDeviceCounterTrendQuery(), parameters, DeviceConverter.ReadCountersAll);
            }

            return result;
        }

        public IEnumerable<DeviceCertificate> GetDeviceCertificates(string deviceId)
        {
            IEnumerable<DeviceCertificate> result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                result = dbController.Select(queries.SelectDeviceCertificatesSql(), parameters, DeviceConverter.ReadCertificates);
            }

            return result;
        }

        /// <summary>
        /// Updates by IP address, so one call can touch more than one device row. The result only
        /// says whether any row changed. Zero logs a warning and returns false, exactly one logs at
        /// warning level and returns true, and a larger count logs an error but still returns true.
        /// </summary>
        public bool UpdateStatusByIpAddress(string ipAddress, DeviceStatus deviceStatus)
        {
            int result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamBuilder.IpStatusParams(dbController, ipAddress, deviceStatus);
                result = dbController.ExecuteNonQuery(queries.UpdateStatusByIpAddress(), parameters);
                // In gateway mode, an Offline status is also logged per device. The IP is mapped
                // back to device IDs with includeDeletedDevices false, and each ID gets an
                // OtherUnknown offline entry. This runs before the affected-row check, so entries
                // are written even when the update changed no row. It also opens further
                // connections while this one is still open.
                if (IsGatewayFeatureSet && deviceStatus == DeviceStatus.Offline) {
                    List<string> parameters2 = new List<string>();
                    parameters2.Add(ipAddress);
                    IEnumerable<string> deviceIds = GetDeviceIds(parameters2, false);
                    foreach (string deviceId in deviceIds) {
                        // InsertDeviceOfflineLog skips a device that already has an open entry and
                        // catches its own exceptions, so a logging failure does not change this
                        // method's result.
                        InsertDeviceOfflineLog(deviceId, OfflineReason.OtherUnknown);
                    }
                }
            }

            if (result == 0)
            {
                logger.LogWarning($"{nameof(UpdateStatusByIpAddress)}(): Unable to set status [{deviceStatus}] for device with IP = {ipAddress}");
                return false;
            }

            if (result == 1)
            {
                logger.LogWarning($"{nameof(UpdateStatusByIpAddress)}(): Set status [{deviceStatus}] for device with IP = {ipAddress}");
            }
            else
            {
                logger.LogError($"{nameof(UpdateStatusByIpAddress)}(): Unexpected behavior during changing status [{deviceStatus}] for device with IP = {ipAddress}: affectedRows = {result}");
            }

            return true;
        }

        public void SetManagementStatusRegistered(string deviceId, string serverUrl) {
            UpdateDeviceManagementStatus(deviceId, true, serverUrl);
        }

        /// <summary>
        /// Unregistering passes a null server URL, so RegistrationParams receives null for it.
        /// </summary>
        public void SetManagementStatusUnregistered(string deviceId) {
            UpdateDeviceManagementStatus(deviceId, false, null);
        }

        /// <summary>
        /// Uses the same 0 / 1 / other affected-row logging as UpdateStatusByIpAddress but returns
        /// nothing, so callers cannot see a failed update. The device ID is hashed through
        /// LogProtector before it appears in any log line.
        /// </summary>
        private void UpdateDeviceManagementStatus(string deviceId, bool registered, string serverUrl) {
            int result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString)) {
                IDbDataParameter[] parameters = DbParamBuilder.RegistrationParams(dbController, deviceId, registered, serverUrl);
                result = dbController.ExecuteNonQuery(queries.UpdateServerRegistration(), parameters);
            }

            if (result == 0) {
                logger.LogWarning($"{nameof(UpdateDeviceManagementStatus)}(): Unable to set registration to dordalix status [{registered}] for device = {LogProtector.Hash(deviceId)}");
                return;
            }

            if (result == 1) {
                logger.LogWarning($"{nameof(UpdateDeviceManagementStatus)}(): Set registration to dordalix status [{registered}] for device = {LogProtector.Hash(deviceId)}");
            }
            else {
                logger.LogError($"{nameof(UpdateDeviceManagementStatus)}(): Unexpected behavior during changing registration to dordalix status [{registered}] for device = {LogProtector.Hash(deviceId)}: affectedRows = {result}");
            }
        }

        public bool UpdateDeviceDescription(string deviceId, string description)
        {
            int result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamBuilder.SysDescriptionParams(dbController, deviceId, description);

                result = dbController.ExecuteNonQuery(queries.UpdateSystemDescription(), parameters);
            }

            // Success means exactly one affected row. Both 0 and any count above 1 log an error
            // and return false.
            if (result != 1)
            {
                logger.LogError("UpdateDeviceDescription effectedRows != 1");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Delegates to the list-based update with a one-element array. Like
        /// UpdateDeviceDescription, anything other than exactly one affected row counts as failure.
        /// </summary>
        public bool UpdateDeviceConnectionParams(string deviceId, DeviceConnectionParams connectionParams)
        {
            var result = UpdateCurrentConnectionSettings(new[] { deviceId }, connectionParams);

            if (result != 1)
            {
                logger.LogError("UpdateDeviceConnectionParams(): effectedRows != 1");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The affected-row count is discarded, so callers learn nothing about how many of the
        /// devices were updated.
        /// </summary>
        public void UpdateDeviceConnectionParameters(IEnumerable<string> deviceIds, DeviceConnectionParams connectionParams)
        {
            UpdateCurrentConnectionSettings(deviceIds, connectionParams);
        }

        /// <summary>
        /// Returns the statement's affected rows. The closing debug line enumerates deviceIds once
        /// more to log its count.
        /// </summary>
        private int UpdateCurrentConnectionSettings(IEnumerable<string> deviceIds, DeviceConnectionParams connectionParams)
        {
            int result = 0;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count()))
                {
                    // Inside the limit, DeviceConnectionListParams binds the ID list and the
                    // connection values together.
                    IDbDataParameterForList unlimitedInParams = DbParamBuilder.DeviceConnectionListParams(dbController, deviceIds, connectionParams, queries.UpdateConnectionParams());
                    result = dbController.ExecuteNonQuery(unlimitedInParams.Query, unlimitedInParams.ParametersArray);

                }
                else
                {
                    var dataAccessUnlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedParametersArray = deviceIds.Select(x => new ItemWrapper<string>(x));
                    string selectClauseQuery = dataAccessUnlimitedHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, queries.UpdateConnectionParams(), new[] { "@deviceIds" });
                    // Beyond the limit, the IDs are already written into the generated UPDATE
                    // text, so ConnectionParams binds only the connection values.
                    var parameters = DbParamBuilder.ConnectionParams(dbController, connectionParams);
                    result = dbController.ExecuteNonQuery(selectClauseQuery, parameters);

                }
            }

            logger.LogDebug($"UpdateCurrentConnectionSettings(): Device IDs = {deviceIds.Count()}, Affected rows = {result}");
            return result;
        }

        public bool UpdateCredentials(string deviceId, string deviceIp, string login, string pass)
        {
            int result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The IP, login and password are bound together with the device ID. Exactly one
                // row must change for the call to succeed.
                IDbDataParameter[] parameters = DbParamBuilder.DeviceCredentialParams(dbController, deviceId, deviceIp, login, pass);
                result = dbController.ExecuteNonQuery(queries.UpdateConnectionCredentials(), parameters);
            }

            if (result != 1)
            {
                logger.LogError("UpdateCredentials effectedRows != 1");
                return false;
            }

            return true;
        }

        public DeviceConnectionParams GetDeviceConnectionParams(string deviceId)
        {
            DeviceConnectionParams result = null;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                result = dbController.Select(queries.SelectDeviceWithConnectionParams(), parameters, DeviceConverter.ReadConnectionParams);
            }

            return result;
        }

        public DeviceNetworkInterfacesSettings GetNetworkInterfaceSettings(string deviceId)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                return dbController.Select(queries.SelectConnectionParamsWithNetworkInterface(), parameters, DeviceConverter.ReadNetworkInterfacesSettings);
            }
        }

        /// <summary>
        /// Upserts each network interface. The interface marked IsUsed also updates the device
        /// address and the automatic NIC change policy from niSettings. Every statement must report
        /// exactly one affected row. An empty interface list returns true without running anything.
        /// </summary>
        public bool UpdateNetworkInterfaceSettings(string deviceId, DeviceNetworkInterfacesSettings niSettings)
        {
            var queryResult = true;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                foreach (var item in niSettings.NetworkInterfaces)
                {
                    var parameters = DbParamBuilder.NetworkInterfaceParams(dbController, deviceId, item);
                    // &= on bool always evaluates its right side, so a failed statement does not
                    // stop the loop. Later interfaces are still written, and the method returns
                    // false at the end.
                    queryResult &= dbController.ExecuteNonQuery(queries.UpsertConnectionParams(), parameters) == 1;

                    if (item.IsUsed)
                    {
                        var parameters1 = DbParamBuilder.ProhibitAutoNicParams(dbController, deviceId, item.IpAddress, niSettings.ProhibitAutoNicChange);
                        queryResult &= dbController.ExecuteNonQuery(queries.UpdateDeviceAddressAndNicPolicy(), parameters1) == 1;
                    }
                }
            }

            return queryResult;
        }

        /// <summary>
        /// All statements run in one transaction that is committed only after the last of them. The
        /// method never returns false; failures surface as exceptions before Commit.
        /// </summary>
        public bool UpdateDeviceTags(string deviceId, IEnumerable<string> tags, int tagsOperationType)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                dbController.BeginTransaction();

                // tagsOperationType is cast from int without a range check. A value with no
                // matching member matches neither branch, so nothing changes, but the transaction
                // still commits and true is returned.
                if ((DeviceTagsOperationEnum)tagsOperationType == DeviceTagsOperationEnum.Replace)
                {
                    IDbDataParameter[] parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                    // Replace first deletes every tag of the device. If tags is empty, the device
                    // ends with no tags.
                    dbController.ExecuteNonQuery(queries.DeleteDeviceTags(), parameters);

                    if (tags.Any())
                    {
                        // The whole tag list is stored as one JSON-serialized value in a single
                        // insert, not as one row per tag.
                        string serializedTags = JsonHelpers.Serialize(tags);

                        IDbDataParameter[] parameters1 = DbParamBuilder.DeviceTagParams(dbController, deviceId, serializedTags);
                        dbController.ExecuteNonQuery(queries.InsertDeviceTag(), parameters1);
                    }
                }

                // Add merges the serialized list into the stored tags and does nothing for an
                // empty list.
                if (tags.Any() && (DeviceTagsOperationEnum)tagsOperationType == DeviceTagsOperationEnum.Add)
                {
                    string serializedTags = JsonHelpers.Serialize(tags);

                    IDbDataParameter[] parameters2 = DbParamBuilder.DeviceTagParams(dbController, deviceId, serializedTags);
                    dbController.ExecuteNonQuery(queries.MergeDeviceTag(), parameters2);
                }
                dbController.Commit();
                return true;
            }
        }

        public bool IsDeviceExist(string deviceId)
        {
            bool result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                result = dbController.Select(queries.SelectDeviceIdById(), parameters, DeviceConverter.HasDeviceId);
            }

            return result;
        }

        /// <summary>
        /// Returns true when every requested ID came back from the lookup, tested by set
        /// difference. Asking for a, b and c when the database holds a and c leaves b, so the
        /// result is false. Duplicate IDs do not matter, and an empty input returns true because
        /// nothing is left after Except.
        /// </summary>
        public bool IsDeviceExist(IEnumerable<string> deviceIds)
        {
            var result = new List<string>();

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count()))
                {
                    IDbDataParameterForList unlimitedInParams = DbParamBuilder.DeviceIdListParams(dbController, deviceIds.ToArray(), queries.SelectDeviceIdsByIds());
                    result = dbController.Select(unlimitedInParams.Query, unlimitedInParams.ParametersArray, DeviceConverter.ReadDeviceIds);
                }
                else
                {
                    var dataAccessUnlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedParametersArray = deviceIds.Select(x => new ItemWrapper<string>(x));
                    string selectClauseQuery = dataAccessUnlimitedHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, queries.SelectDeviceIdsByIds(), new[] { "@deviceIds" });
                    result = dbController.Select(selectClauseQuery, DeviceConverter.ReadDeviceIds);
                }
            }

            return !deviceIds.Except(result).Any();
        }

        /// <summary>
        /// Discards the OperationStatusInfo, so an insert refused at the gateway device limit is
        /// silent here.
        /// </summary>
        public void InsertOrUpdate(DeviceModel device)
        {
            OperationStatusInfo ignored;
            InsertOrUpdate(device, out ignored);
        }

        /// <summary>
        /// Device existence and connection-parameter existence are read before the transaction
        /// starts. ConnectionParamExists opens its own controller, so that check is not part of
        /// this transaction. Everything after BeginTransaction (device row, connection parameters,
        /// firmware and document box data) is committed together at the end.
        /// </summary>
        public bool InsertOrUpdate(DeviceModel device, out OperationStatusInfo errorOperationResult)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamBuilder.DeviceIdParams(dbController, device.DeviceId);
                var isDeviceExist = dbController.Select(queries.SelectDeviceIdById(), parameters, DeviceConverter.HasDeviceId);

                IDbDataParameter[] connStrategyParameters = DbParamBuilder.DeviceConnectionIpParams(dbController, device.DeviceId, device.IpAddress, device.ConnParams);
                var dataRecordExist = ConnectionParamExists(connStrategyParameters);

                IDbDataParameter[] deviceParameters = DbParamBuilder.DeviceDetailParams(dbController, device);

                dbController.BeginTransaction(IsolationLevel.ReadCommitted);

                // For an existing device, the update depends on mode. The gateway feature set uses
                // the scan update, and a device connected through a local device agent gets the
                // full update. Otherwise only the columns DeviceFeatureCollector reports for this
                // model are updated, which requires the model to be a DeviceModelExtended at
                // runtime.
                if (isDeviceExist)
                {
                    string sql = string.Empty;
                    if (IsGatewayFeatureSet)
                    {
                        sql = queries.UpdateDeviceFromScan();
                    }
                    else if (device.IsConnectedViaLocalDeviceAgent)
                    {
                        sql = queries.UpdateDeviceFull();
                    }
                    else
                    {
                        List<string> propertiesChanged = DeviceFeatureCollector.GetModelFeatureNames((DeviceModelExtended)device);
                        sql = queries.BuildDeviceIdsQuery(propertiesChanged);
                    }
                    var rowsAffected = 0;

                    // If the built statement is empty, no update runs and rowsAffected stays 0 in
                    // the log line.
                    if (!string.IsNullOrEmpty(sql))
                    {
                        rowsAffected = dbController.ExecuteNonQuery(sql, deviceParameters);
                    }

                    logger.LogDebug($"InsertOrUpdate(). Device IP: {device.IpAddress} - Updated device with ID = {LogProtector.Hash(device.DeviceId)}, rowsAffected: {rowsAffected}");

                    // Connection parameters of an existing device are only written when none were
                    // stored yet, so this method does not overwrite stored ones.
                    if (!dataRecordExist)
                    {
                        dbController.ExecuteNonQuery(queries.UpsertConnectionParams(), connStrategyParameters);
                    }
                }
                else
                {
                    // For a new device in gateway mode, the count check and the insert run under
                    // the static lock, and at 2000 or more devices the insert is refused. Outside
                    // gateway mode, the insert includes capability data and no limit applies.
                    if (IsGatewayFeatureSet)
                    {
                        lock (discoveredDevicesLock)
                        {
                            if (IsGwDiscoveredDevicesLimitReached(dbController))
                            {
                                logger.LogWarning($"InsertOrUpdate(): Adding new device with ID = {LogProtector.Hash(device.DeviceId)} (IP = {device.IpAddress}) failed: limit of discovered devices has been reached");
                                // The early return skips Commit. It is the only path that sets
                                // DiscoveredDevicesLimitReached; None is set only on the success
                                // path at the end.
                                errorOperationResult = OperationStatusInfo.DiscoveredDevicesLimitReached;
                                return false;
                            }

                            dbController.ExecuteNonQuery(queries.InsertDeviceWithoutCapability(), deviceParameters);
                        }
                    }
                    else
                    {
                        dbController.ExecuteNonQuery(queries.InsertDeviceWithCapability(), deviceParameters);
                    }

                    logger.LogDebug("InsertOrUpdate(): Added device with ID = " + LogProtector.Hash(device.DeviceId) +
                                     ", IP = " + device.IpAddress);

                    // A new device always gets its connection parameters upserted right after the
                    // insert.
                    dbController.ExecuteNonQuery(queries.UpsertConnectionParams(), connStrategyParameters);
                }
                // Firmware is written for both new and existing devices. Without a local agent,
                // only the firmware columns reported as changed are written, which requires
                // Firmware to be a DeviceFirmwareExtended. With a local agent, the whole firmware
                // record is upserted.
                IDbDataParameter[] firmwaresParameters = DbParamBuilder.FirmwareParams(dbController, device.DeviceId, device.IpAddress, device.Firmware);
                if (!device.IsConnectedViaLocalDeviceAgent)
                {
                    List<string> propertiesChanged = DeviceFeatureCollector.GetFirmwareFeatureNames((DeviceFirmwareExtended)device.Firmware);
                    string sql = queries.BuildFirmwareStatement(propertiesChanged);
                    dbController.ExecuteNonQuery(sql, firmwaresParameters);
                }
                else
                {
                    dbController.ExecuteNonQuery(queries.UpsertDeviceFirmwareSql(), firmwaresParameters);
                }

                // Runs on this controller before Commit, so the document box quota is committed
                // together with the device data.
                DocumentBoxDataAccess.Value.UpdateDeviceInfo(device.DeviceId, device.DocumentBoxMaxQuota, dbController);

                dbController.Commit();
            }

            errorOperationResult = OperationStatusInfo.None;
            return true;
        }

        /// <summary>
        /// Runs two upserts on one controller without a transaction. The network interface from the
        /// device model is written first, then the connection parameters for its IP. Each
        /// affected-row count is only logged.
        /// </summary>
        public void InsertOrUpdateNetworkInterfaceInfo(DeviceModel device)
        {
            logger.LogDebug("InsertOrUpdateNetworkInterfaceInfo(): Device ID = '" + device.DeviceId + "'");
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] niParameters = DbParamBuilder.DeviceModelParams(dbController, device);
                int updatedRows = dbController.ExecuteNonQuery(queries.UpsertNetworkInterface(), niParameters);

                logger.LogDebug($"InsertOrUpdateNetworkInterfaceInfo(): Interface affected rows = {updatedRows}");

                IDbDataParameter[] connParameters = DbParamBuilder.DeviceConnectionIpParams(dbController, device.DeviceId, device.IpAddress, device.ConnParams);
                updatedRows = dbController.ExecuteNonQuery(queries.UpsertConnectionParams(), connParameters);

                logger.LogDebug($"InsertOrUpdateNetworkInterfaceInfo(): Connection settings affected rows = {updatedRows}");
            }
        }


        /// <summary>
        /// Same split as GetDeviceCountersHistory. Today reads the per-record toner query by device
        /// ID, and other ranges use DataRangeParams with the day-shift query.
        /// </summary>
        public List<Toners> GetTonerHistory(string deviceId, DataRange range)
        {
            List<Toners> result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (range == DataRange.Today)
                {
                    var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                    result = dbController.Select(queries.SelectDeviceTonersSql(), parameters, DeviceConverter.ReadTonersList);
                }
                else
                {
                    var parameters = DbParamBuilder.DataRangeParams(dbController, deviceId, range);
                    result = dbController.Select(queries.SelectTonersByDayShiftSql(), parameters, DeviceConverter.ReadTonersList);
                }
            }

            return result;
        }

        /// <summary>
        /// Dynamic views select from DeviceDetailsSql and bind the filter parameters from
        /// BuildQueryParameters. All other view types select straight from the Device table and
        /// pass no parameters, because their constraints have none; the static view ID is written
        /// into the SQL text.
        /// </summary>
        public IEnumerable<string> GetDeviceIdsForView(ViewModel view)
        {
            IEnumerable<string> deviceIds;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (view.ViewType == ViewType.Dynamic)
                {
                    string constraint = BuildQueryParameters(dbController, view, out var parameters);
                    string query = $"SELECT \"d\".\"device_id\" {queries.DeviceDetailsSql()} {constraint}";

                    deviceIds = dbController.Select(query, parameters.ToArray(), DeviceConverter.ReadDeviceIdList);
                }
                else
                {
                    string constraint = BuildQueryParameters(dbController, view, out var parameters);
                    string query = $"SELECT \"d\".\"device_id\" FROM \"Device\" AS \"d\" {constraint}";
                    deviceIds = dbController.Select(query, DeviceConverter.ReadDeviceIdList);
                }
            }

            return deviceIds;
        }

        /// <summary>
        /// Runs on the caller's controller instead of opening one. It throws ArgumentNullException
        /// for a null view, a blank device ID or a null controller.
        /// </summary>
        public bool IsDynamicViewContainsDevice(DynamicViewModel view, string deviceId, IDbController dbController)
        {
            if (view == null) { throw new ArgumentNullException(nameof(view)); }
            if (string.IsNullOrWhiteSpace(deviceId)) { throw new ArgumentNullException(nameof(deviceId)); }
            if (dbController == null) { throw new ArgumentNullException(nameof(dbController)); }

            // The view constraint is narrowed to one device by appending AND with a @deviceId
            // parameter added to the view's own parameters. The result is true when that query
            // returns any row.
            string constraint = BuildQueryParameters(dbController, view, out var parameters);
            string query = $"SELECT \"d\".\"device_id\" {queries.DeviceDetailsSql()} {constraint} AND \"d\".\"device_id\"=@deviceId";
            parameters.Add(dbController.CreateParameter("deviceId", deviceId));

            return dbController.Select(query, parameters.ToArray(), DeviceConverter.ReadDeviceIdList).Any();
        }

        /// <summary>
        /// Unpaged form: the view constraint follows DeviceDetailsSql with the requested columns,
        /// and only dynamic views pass parameters. Resync values are filled in afterwards on the
        /// same connection.
        /// </summary>
        public IEnumerable<DeviceRow> GetDevicesForView(ViewModel view, IEnumerable<string> dbColumnNames)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                string constraint = BuildQueryParameters(dbController, view, out var parameters);
                string query = BuildQueryForDeviceRowsSelect(dbColumnNames, constraint);

                IEnumerable<DeviceRow> devicesInView = view.ViewType == ViewType.Dynamic ?
                    dbController.Select(query, parameters.ToArray(), (reader) => DeviceConverter.ReadDeviceRows(reader, dbColumnNames)) :
                    dbController.Select(query, (reader) => DeviceConverter.ReadDeviceRows(reader, dbColumnNames));

                FillResyncColumn(dbController, devicesInView);

                return devicesInView;
            }
        }

        public IEnumerable<DeviceRow> GetDevicesColumns(IEnumerable<string> devices, IEnumerable<string> dbColumnNames)
        {
            string constraint = $"WHERE \"d\".\"device_id\" IN (@deviceIds)";
            string query = BuildQueryForDeviceRowsSelect(dbColumnNames, constraint);

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IEnumerable<DeviceRow> result;

                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), devices.Count()))
                {
                    var unlimitedInParams = BaseDbParamsHelper.CreateListParams(dbController, devices.ToArray<Object>(), "@deviceIds", query, null);
                    result = dbController.Select(unlimitedInParams.Query, unlimitedInParams.ParametersArray, (reader) => DeviceConverter.ReadDeviceRows(reader, dbColumnNames));
                }
                else
                {
                    var dataAccessUnlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedParametersArray = devices.Select(x => new ItemWrapper<string>(x));
                    var selectClauseQuery = dataAccessUnlimitedHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, query, new[] { "@deviceIds" });

                    result = dbController.Select(selectClauseQuery, (reader) => DeviceConverter.ReadDeviceRows(reader, dbColumnNames));
                }

                FillResyncColumn(dbController, result);

                return result;
            }
        }

        /// <summary>
        /// Builds its own FROM part: DeviceBaseInfo as d, left-joined to DeviceDeletedInfo as dni,
        /// with the constraint of a DeletedDevicesViewModel. The dni alias is required because
        /// GetQueryColumnNames qualifies ip_address, sys_description and sys_location with it. The
        /// view parameters are discarded, so that constraint must not need any.
        /// </summary>
        public IEnumerable<DeviceRow> GetDeletedDevices(IEnumerable<string> dbColumnNames)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                string constraint = BuildQueryParameters(dbController, new DeletedDevicesViewModel(), out _);
                string selectPart = BuildQueryColumnNames(dbColumnNames);
                string query = "SELECT \"d\".\"device_id\", " + selectPart + " " +
                    "FROM \"DeviceBaseInfo\" \"d\" " +
                    "   LEFT JOIN \"DeviceDeletedInfo\" \"dni\" ON \"d\".\"device_id\" = \"dni\".\"device_id\" " +
                    constraint;

                IEnumerable<DeviceRow> result = dbController.Select(query, (reader) => DeviceConverter.ReadDeviceRows(reader, dbColumnNames));

                FillResyncColumn(dbController, result);

                return result;
            }
        }

        /// <summary>
        /// Paged, searchable list for a view. The view criteria come first, the search expression
        /// is appended to them, and the page query is built from the column map.
        /// </summary>
        public DevicePage GetDevicesForView(ViewModel view, IEnumerable<string> dbColumnNames, GetDevicesRequest request, string userLanguage)
        {
            var searchableColumnTypes = SearchColumnTypesExtensions.GetDescriptiveSearchColumns();
            IDictionary<string, string> columnMap = BuildColumnMap(dbColumnNames);
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                string criteria = BuildQueryParameters(dbController, view, out var viewParameters, columnMap);
                string constraint = BuildQueryParameters(dbController, criteria, request.SearchExpression, userLanguage, searchableColumnTypes, out var parameters, columnMap);
                string query = BuildQueryForDeviceRowsSelect(columnMap, request, constraint, userLanguage);
                // Search parameters come first and view parameters are appended after them. The
                // same array is bound to the page query and to the count query, so TotalNumber
                // counts the whole filtered set rather than the page.
                if (viewParameters != null && viewParameters.Count > 0)
                {
                    parameters.AddRange(viewParameters.ToArray());
                }
                IDbDataParameter[] parametersArray = parameters.ToArray();
                DevicePage result = dbController.Select(query, parametersArray, (reader) => DeviceConverter.ReadDevicePage(reader, dbColumnNames));
                FillResyncColumn(dbController, result.Rows);
                string queryForTotal = BuildQueryForTotalDevices(constraint);
                result.TotalNumber = dbController.Select(queryForTotal, parametersArray, DeviceConverter.ReadDeviceCount);

                return result;
            }
        }

        /// <summary>
        /// Fixed view: the provider builds the paged query from the view ID alone, with no sort,
        /// search or parameters. TotalNumber uses an empty constraint, so it counts every row of
        /// DeviceDetailsSql, not only those in the view. Resync values are not filled here.
        /// </summary>
        public DevicePage GetDevicesForFixView(ViewModel view, IEnumerable<string> dbColumnNames, GetDevicesRequest request, string userLanguage)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
              IDictionary<string, string> columnMap = BuildColumnMap(dbColumnNames);
              string query = BuildQueryForDeviceRow(view.Id, columnMap, request, userLanguage);
              DevicePage result = dbController.Select(query, (reader) => DeviceConverter.ReadDevicePage(reader, dbColumnNames));

              string queryForTotal = BuildQueryForTotalDevices("");

              result.TotalNumber = dbController.Select(queryForTotal, DeviceConverter.ReadDeviceCount);

              return result;
            }
        }

        /// <summary>
        /// Only the first row is checked for a Resync property, so all rows are taken to carry the
        /// same columns. An empty sequence returns at once because the null-conditional yields
        /// null, which is not true.
        /// </summary>
        private void FillResyncColumn(IDbController dbController, IEnumerable<DeviceRow> devices)
        {
            DeviceRow firstDevice = devices.FirstOrDefault();
            if ((firstDevice?.Properties.ContainsKey(ColumnsTypes.Resync)) != true)
            {
                return;
            }

            // The setter writes the sync job ID into the Value of the Resync property each row
            // already has.
            ApplyResyncValues(
                dbController,
                devices,
                device => device.DeviceId,
                (device, syncJobId) => device.Properties[ColumnsTypes.Resync].Value = syncJobId
            );
        }

        /// <summary>
        /// Decides from the requested columns rather than from a first row, so it also runs on an
        /// empty result. Here the sync job ID replaces the dictionary entry itself.
        /// </summary>
        private void FillResyncColumn(IDbController dbController, IEnumerable<DevicePropertyRow> devices, IEnumerable<ColumnsTypes> columns)
        {
            if (!columns.Contains(ColumnsTypes.Resync))
            {
                return;
            }

            ApplyResyncValues(
                dbController,
                devices,
                device => device.DeviceId,
                (data, syncJobId) =>
                {
                    data.Properties[ColumnsTypes.Resync] = syncJobId;
                }
            );
        }

        /// <summary>
        /// Same composition as the paged view method, with the deleted-device constraint as the
        /// base criteria and the deleted-view searchable columns. Page and count both run over
        /// DeviceBaseInfo joined to DeviceDeletedInfo and bind only the search parameters, because
        /// the deleted-view parameters are discarded.
        /// </summary>
        public DevicePage GetDeletedDevices(IEnumerable<string> dbColumnNames, GetDevicesRequest request, string userLanguage)
        {
            var searchableColumnTypes = SearchColumnTypesExtensions.DescriptiveColumnsForDeletedDeviceView;
            IDictionary<string, string> columnMap = BuildColumnMap(dbColumnNames);
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                string criteria = BuildQueryParameters(dbController, new DeletedDevicesViewModel(), out _);
                string constraint = BuildQueryParameters(dbController, criteria, request.SearchExpression, userLanguage, searchableColumnTypes, out var parameters, columnMap);
                string query = BuildQueryForDeleteDeviceRowsSelect(columnMap, request, constraint, userLanguage);
                DevicePage result = dbController.Select(query, parameters.ToArray(), (reader) => DeviceConverter.ReadDevicePage(reader, dbColumnNames));
                string queryForTotal = BuildQueryForDeleteDevices(constraint);
                result.TotalNumber = dbController.Select(queryForTotal, parameters.ToArray(), DeviceConverter.ReadDeviceCount);

                return result;
            }
        }

        public IEnumerable<PropertyRow> GetDeviceProperties(IEnumerable<string> deviceIds, IEnumerable<string> propertyColumns)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                string constraint = BuildDeviceIdsConstraint(deviceIds);
                string query = BuildQueryForDeviceRowsSelect(propertyColumns, constraint);
                IDbDataParameter[] parameters = DbParameterFactory.CreateParameters(dbController, deviceIds);

                return dbController.Select(query, parameters, (reader) => DeviceConverter.ReadPropertyRows(reader, propertyColumns));
            }
        }

        public IEnumerable<DevicePropertyRow> GetDeviceProperties(IEnumerable<string> deviceIds, IEnumerable<ColumnsTypes> columns)
        {
            // Column types are translated to database names through ColumnIdToDbNameConverter.Map.
            // The translated sequence is lazy and is enumerated again by the query builder and the
            // converter.
            var convertedColumns = columns.Select(x => ColumnIdToDbNameConverter.Map[x]);
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                string constraint = BuildDeviceIdsConstraint(deviceIds);
                string query = BuildQueryForDeviceRowsSelect(convertedColumns, constraint);
                IDbDataParameter[] parameters = DbParameterFactory.CreateParameters(dbController, deviceIds);

                IEnumerable<DevicePropertyRow> devices = dbController.Select(query, parameters, (reader) => DeviceConverter.ReadDevicePropertyRows(reader, convertedColumns));
                // Resync is filled using the original column types, not the translated names.
                FillResyncColumn(dbController, devices, columns);

                return devices;
            }
        }

        public DeviceBaseInfo GetDeviceBaseInfo(string deviceId)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                return dbController.Select(queries.SelectDeviceFullStatus(), parameters, DeviceConverter.ReadFirstBaseInfo);
            }
        }

        /// <summary>
        /// The params array lets callers pass IDs one by one. With no arguments the array is empty
        /// and the limit check runs with zero.
        /// </summary>
        public List<DeviceBaseInfoLight> GetDeviceBaseInfoLight(params string[] deviceIds)
        {
            List<DeviceBaseInfoLight> result = new List<DeviceBaseInfoLight>();

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count()))
                {
                    var unlimitedInParams = DbParamBuilder.DeviceIdListParams(dbController, deviceIds, queries.SelectDeviceDetailsByIds());
                    result = dbController.Select(unlimitedInParams.Query, unlimitedInParams.ParametersArray, DeviceConverter.ReadBaseInfoLightList);
                }
                else
                {
                    var dataAccessUnlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedParametersArray = deviceIds.Select(x => new ItemWrapper<string>(x));
                    var selectClauseQuery = dataAccessUnlimitedHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, queries.SelectDeviceDetailsByIds(), new[] { "@deviceIds" });
                    result = dbController.Select(selectClauseQuery, DeviceConverter.ReadBaseInfoLightList);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the SelectFirmwareDetailsByIds rows for the IDs, which ReadGroupedDevices shapes
        /// into the returned groups. The two paths differ only in how the IDs are passed.
        /// </summary>
        public IEnumerable<GroupedDevicesBaseInfoLight> GetDeviceGroupedBaseInfo(IEnumerable<string> deviceIds)
        {
            IEnumerable<GroupedDevicesBaseInfoLight> result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count()))
                {
                    var unlimitedInParams = DbParamBuilder.DeviceIdListParams(dbController, deviceIds.ToArray(), queries.SelectFirmwareDetailsByIds());
                    result = dbController.Select(unlimitedInParams.Query, unlimitedInParams.ParametersArray, DeviceConverter.ReadGroupedDevices);
                }
                else
                {
                    var dataAccessUnlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedParametersArray = deviceIds.Select(x => new ItemWrapper<string>(x));
                    var selectClauseQuery = dataAccessUnlimitedHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, queries.SelectFirmwareDetailsByIds(), new[] { "@deviceIds" });
                    result = dbController.Select(selectClauseQuery, DeviceConverter.ReadGroupedDevices);
                }
            }

            return result;
        }

        /// <summary>
        /// The parameterless overload reads the summaries of all devices without any ID filter.
        /// </summary>
        public List<DeviceBaseInfoLight> GetDeviceBaseInfoLight()
        {
            List<DeviceBaseInfoLight> result = new List<DeviceBaseInfoLight>();

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                result = dbController.Select(queries.SelectDeviceSummaries(), DeviceConverter.ReadBaseInfoLightList);
            }

            return result;
        }

        /// <summary>
        /// The result is keyed by the string the converter reads for each row, with that row's
        /// status as the value.
        /// </summary>
        public IDictionary<string, DeviceStatus> GetDeviceStatuses(IEnumerable<string> deviceIds)
        {
            IDictionary<string, DeviceStatus> deviceStatuses;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count()))
                {
                    var unlimitedInParams = DbParamBuilder.DeviceIdListParams(dbController, deviceIds.ToArray(), queries.SelectDeviceStatuses());
                    deviceStatuses = dbController.Select(unlimitedInParams.Query, unlimitedInParams.ParametersArray, DeviceConverter.ReadStatusByDeviceId);
                }
                else
                {
                    var dataAccessUnlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedParametersArray = deviceIds.Select(x => new ItemWrapper<string>(x));
                    var selectClauseQuery = dataAccessUnlimitedHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, queries.SelectDeviceStatuses(), new[] { "@deviceIds" });
                    deviceStatuses = dbController.Select(selectClauseQuery, DeviceConverter.ReadStatusByDeviceId);
                }
            }

            return deviceStatuses;
        }


        public List<DeviceFilterInfo> GetDeviceFilterInfo(IEnumerable<string> deviceIds)
        {
            List<DeviceFilterInfo> result = new List<DeviceFilterInfo>();

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count()))
                {
                    var unlimitedInParams = DbParamBuilder.DeviceIdListParams(dbController, deviceIds.ToArray(), queries.SelectDevicesWithDeletedFlag());
                    result = dbController.Select(unlimitedInParams.Query, unlimitedInParams.ParametersArray, DeviceConverter.ReadFilterInfos);
                }
                else
                {
                    var dataAccessUnlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedParametersArray = deviceIds.Select(x => new ItemWrapper<string>(x));
                    var selectClauseQuery = dataAccessUnlimitedHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, queries.SelectDevicesWithDeletedFlag(), new[] { "@deviceIds" });
                    result = dbController.Select(selectClauseQuery, DeviceConverter.ReadFilterInfos);
                }
            }

            return result;
        }
        /// <summary>
        /// Wraps the list overload with a one-element array. FirstOrDefault gives null when the
        /// device is not found.
        /// </summary>
        public DeviceFilterInfo GetDeviceFilterInfo(string deviceId)
        {
            return GetDeviceFilterInfo(new[] { deviceId }).FirstOrDefault();
        }

        public IEnumerable<HyPASApplication> GetHyPASApplications(string deviceId)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);

                return dbController.Select(queries.SelectHyPASApplications(), parameters, DeviceConverter.GetHyPASApplications);
            }
        }

        public IEnumerable<HyPASApplication> GetHyPASApplications(IEnumerable<string> deviceIds)
        {
            IEnumerable<HyPASApplication> result;

            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count()))
                {
                    IDbDataParameterForList unlimitedInParams = DbParamBuilder.DeviceIdListParams(dbController, deviceIds.ToArray(), queries.SelectHyPASApplicationsByDeviceIds());
                    result = dbController.Select(unlimitedInParams.Query, unlimitedInParams.ParametersArray, DeviceConverter.GetHyPASApplications);
                }
                else
                {
                    var dataAccessUnlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedParametersArray = deviceIds.Select(x => new ItemWrapper<string>(x));
                    string selectClauseQuery = dataAccessUnlimitedHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, queries.SelectHyPASApplicationsByDeviceIds(), new[] { "@deviceIds" });
                    result = dbController.Select(selectClauseQuery, DeviceConverter.GetHyPASApplications);
                }
            }

            return result;
        }

        public IEnumerable<HyPASApplication> GetAllHyPASApplications()
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return dbController.Select(queries.SelectAllHyPASApplications(), DeviceConverter.GetHyPASApplications);
            }
        }
        /// <summary>
        /// Like GetOptionalFunctionsActivationInfo, DeviceAndApplicationFilter receives the SQL by
        /// ref and may rewrite it before it runs.
        /// </summary>
        public IEnumerable<ActivateApplicationInfo> GetHyPASActivationCache(IEnumerable<string> deviceIds, IEnumerable<string> applicationIds)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var sql = queries.SelectAllHyPASActivationCache();

                var parameters = DbParamBuilder.DeviceAndApplicationFilter(dbController, deviceIds, applicationIds, ref sql);

                return dbController.Select(sql, parameters, DeviceWorkerConverter.ReadActivateApplicationInfos);
            }
        }

        public bool InsertOrUpdateHyPASActivationCache(string deviceId, string applicationId, string activationKey, bool isOfficialLicenseType)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamBuilder.DeviceLicenseParams(dbController, deviceId, applicationId, activationKey, isOfficialLicenseType);
                // Success is any positive affected count, since the upsert can report more than
                // one.
                return dbController.ExecuteNonQuery(queries.UpsertHyPASActivationCache(), parameters) > 0;
            }
        }

        public int GetDeviceCount(ViewModel view)
        {
            int result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                string constraint = BuildQueryParameters(dbController, view, out var parameters);
                string query = BuildQueryForTotalDevices(constraint);

                // Parameters are only passed when the constraint produced some. Non-dynamic views
                // and dynamic views without filters produce none.
                result = parameters != null && parameters.Count > 0 ?
                    dbController.Select(query, parameters.ToArray(), DeviceConverter.ReadDeviceCount) :
                    dbController.Select(query, DeviceConverter.ReadDeviceCount);
            }

            return result;
        }

        public int GetCountofDevices()
        {
            int result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                result = dbController.Select(queries.CountDeviceBaseInfos(), DeviceConverter.ReadDeviceCount);
            }

            return result;
        }

        /// <summary>
        /// Opens its own controller. InsertOrUpdate instead calls the overload with its
        /// transaction's controller inside the lock.
        /// </summary>
        public bool IsGwDiscoveredDevicesLimitReached()
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return IsGwDiscoveredDevicesLimitReached(dbController);
            }
        }

        /// <summary>
        /// Null or empty input returns false without touching the database. The first attempt
        /// deletes all IDs in one statement. A non-timeout SqlException, or any other exception
        /// type, propagates.
        /// </summary>
        public bool DeleteDevicesById(IEnumerable<string> deviceIds)
        {
            if (deviceIds == null || !deviceIds.Any())
            {
                return false;
            }

            int result = 0;

            try
            {
                result = ExecuteDeleteDevices(deviceIds);
            }
            catch (SqlException ex)
            {
                // SqlException number -2 is the client timeout. The retry loop then makes at most
                // three passes, halving the batch size before the first pass and after each
                // further timeout, never going below 1. With 10 IDs the passes use batches of 5,
                // then 2, then 1. If the third pass also times out, false is returned.
                if (ex.Number == -2)
                {
                    bool isRunSuccessful = false;

                    bool isTimeOutErrorOccured = true;
                    // Integer division: one ID gives 0, which is raised to 1.
                    var batchSize = deviceIds.Count() / 2;
                    var retryAttempts = 1;
                    if (batchSize == 0)
                    {
                        batchSize = 1;
                    }
                    do
                    {
                        logger.LogError($"DeleteDevicesById(). ExecuteDeleteDevices failed due to timeout error. Retry by reducing batch count {batchSize} - retry {retryAttempts}");
                        try
                        {
                            isRunSuccessful = RetryExecuteDeleteDevices(deviceIds, batchSize);
                            // A pass that finishes without an exception ends the loop, and its
                            // success flag becomes the result even if some slice failed.
                            isTimeOutErrorOccured = false;
                        }
                        catch (SqlException e)
                        {
                            if (e.Number == -2)
                            {
                                isTimeOutErrorOccured = true;
                                batchSize = batchSize / 2;

                                if (batchSize == 0)
                                {
                                    batchSize = 1;
                                }
                            }
                            else
                            {
                                throw;
                            }
                        }
                        // retryAttempts starts at 1 and must be below 4 after each increment,
                        // which limits the loop to three passes. Slices completed in a pass that
                        // later times out are already applied. They are sent again in the next
                        // pass, because each pass restarts from the first ID.
                        retryAttempts++;
                    } while (isTimeOutErrorOccured && (!isRunSuccessful && retryAttempts < 4));
                    return isRunSuccessful;
                }
                else
                {
                    throw;
                }
            }

            // Without a timeout, a negative count is success only when it is -1, and 0 or any
            // positive count is success too. Deleting IDs that match no row therefore still
            // returns true.
            if (result < 0)
            {
                return result == -1;
            }

            return true;
        }

        /// <summary>
        /// Splits the IDs into ceiling(count / batchSize) consecutive slices with Skip and Take,
        /// and deletes each slice on its own connection. 10 IDs with batch size 3 give 10 / 3 = 3,
        /// plus 1 for the remainder: slices of 3, 3, 3 and 1.
        /// </summary>
        private bool RetryExecuteDeleteDevices(IEnumerable<string> deviceIds, int batchSize)
        {
            if ((deviceIds == null) || !deviceIds.Any() || (batchSize <= 0))
            {
                return false;
            }

            var serializedDeviceIds = deviceIds;
            int result;
            var totalBatch = deviceIds.Count() / batchSize;
            var returnval = true;
            if (deviceIds.Count() % batchSize != 0)
            {
                totalBatch++;
            }
            for (var subBatchIndex = 0; subBatchIndex < totalBatch; subBatchIndex++)
            {
                serializedDeviceIds = deviceIds.Skip(subBatchIndex * batchSize).Take(batchSize);
                result = ExecuteDeleteDevices(serializedDeviceIds);

                // A slice counts as failed only when it returns a negative count other than -1. A
                // timeout in any slice throws out of the loop to the caller.
                returnval &= result >=0 || result == -1;
                logger.LogDebug($"RetryExecuteDeleteDevices(). ExecuteDeleteDevices - batchSize:{batchSize},subBatchIndex: {subBatchIndex},result:{returnval}");
            }
            return returnval;
        }

        /// <summary>
        /// Null or empty input returns 0. A positive Settings.CommandTimeout replaces the
        /// controller's timeout for this statement.
        /// </summary>
        private int ExecuteDeleteDevices(IEnumerable<string> deviceIds)
        {
            if (deviceIds == null || !deviceIds.Any())
            {
                return 0;
            }

            var deleteAffected = 0;

            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (Settings.CommandTimeout > 0)
                {
                    dbController.CustomTimeout = Settings.CommandTimeout;
                }
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count()))
                {
                    IDbDataParameterForList unlimitedInParams;
                    // Firebird is detected by either the database type or the database name.
                    // Firebird then gets its own parameter builder and unlimited helper, and other
                    // databases use the generic ones. Every path runs MoveDevicesToDeletedInfo.
                    if ((Settings.DatabaseType == DatabaseType.Firebird) || (DatabaseName.Firebird == Settings.DatabaseName))
                    {
                        unlimitedInParams = DbParamBuilder.FirebirdDeviceIdListParams(dbController, deviceIds, queries.MoveDevicesToDeletedInfo());
                    }
                    else
                    {
                        unlimitedInParams = DbParamBuilder.DeviceIdCollectionParams(dbController, deviceIds, queries.MoveDevicesToDeletedInfo());
                    }

                    deleteAffected = dbController.ExecuteNonQuery(unlimitedInParams.Query, unlimitedInParams.ParametersArray);
                }
                else
                {
                    BaseUnlimitedHelper dataAccessUnlimitedHelper;
                    if ((Settings.DatabaseType == DatabaseType.Firebird) || (DatabaseName.Firebird == Settings.DatabaseName))
                    {
                        dataAccessUnlimitedHelper = new DataAccessUnlimitedHelperFirebird(dbController);
                    }
                    else
                    {
                        dataAccessUnlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    }

                    var unlimitedParametersArray = deviceIds.Select(x => new ItemWrapper<string>(x));
                    string selectClauseQuery = dataAccessUnlimitedHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, queries.MoveDevicesToDeletedInfo(), new[] { "@deviceIds" });
                    deleteAffected = dbController.ExecuteNonQuery(selectClauseQuery);

                }
            }

            return deleteAffected;
        }

        public List<string> GetDeletedDeviceIds()
        {
            List<string> result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The ID sequence is copied into a list before the connection is disposed.
                result = dbController.Select(queries.SelectUnlinkedDeviceIds(), DeviceConverter.ReadDeviceIdList).ToList();
            }

            return result;
        }

        public bool IsDeviceDeleted(string deviceId)
        {
            bool result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                // Uses SelectOrphanDeviceIds for the single ID, and HasDeviceId decides the
                // boolean from the reader.
                result = dbController.Select(queries.SelectOrphanDeviceIds(), parameters, DeviceConverter.HasDeviceId);
            }

            return result;
        }

        public AuthenticateMode? GetDeviceAuthenticationMode(string deviceId)
        {
            AuthenticateMode? result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);

                result = dbController.Select(queries.SelectAuthenticateMode(), parameters, DeviceConverter.ReadAuthenticateMode);
            }

            return result;
        }

        public List<DeviceMediaInput> GetDevicesMediaInputs(string deviceId)
        {
            List<DeviceMediaInput> result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                result = dbController.Select(queries.SelectMediaInputs(), parameters, DeviceConverter.ReadMediaInputs);
            }

            return result;
        }

        public DeviceAdaptorParams GetDeviceAdaptorParams(string deviceId)
        {
            DeviceAdaptorParams result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {

                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                result = dbController.Select(queries.SelectFullDeviceDetails(), parameters, DeviceWorkerConverter.ReadAdaptorParams);
            }

            return result;
        }

        /// <summary>
        /// Uses the same converter as GetDeviceAdaptorParams, but the lookup is by IP address
        /// through SelectDeviceDetailsByIpAddress instead of by device ID.
        /// </summary>
        public DeviceAdaptorParams GetDeviceAdaptorParamsByDeviceIp(string ipAddresses)
        {
            DeviceAdaptorParams result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.IpAddressParams(dbController, ipAddresses);
                result = dbController.Select(queries.SelectDeviceDetailsByIpAddress(), parameters, DeviceWorkerConverter.ReadAdaptorParams);
            }

            return result;
        }

        public ExistingDeviceInfo GetExistingDeviceInfo(string deviceId)
        {
            ExistingDeviceInfo result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                result = dbController.Select(queries.SelectDeviceDetailsWithNicPolicy(), parameters, DeviceWorkerConverter.ReadExistingDeviceInfo);
            }

            return result;
        }

        /// <summary>
        /// Convenience overload that logs and discards the new and old statuses. The offline reason
        /// keeps its default of None.
        /// </summary>
        public bool UpdateDeviceStatus(string deviceId, DeviceStatus status)
        {
            logger.LogDebug("UpdateDeviceStatus(): Device ID = " + deviceId + ", status = " + status.ToString());

            DeviceStatus ignored1;
            DeviceStatus ignored2;

            return UpdateDeviceStatus(deviceId, status, out ignored1, out ignored2);
        }

        /// <summary>
        /// Set device status
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="status"></param>
        /// <param name="newStatus"></param>
        /// <param name="oldStatus"></param>
        /// <returns>Device status was successfully updated (SQL query was executed successfully)</returns>
        public bool UpdateDeviceStatus(string deviceId, DeviceStatus status, out DeviceStatus newStatus, out DeviceStatus oldStatus, OfflineReason reason = OfflineReason.None)
        {
            logger.LogDebug($"UpdateDeviceStatus(): Device ID = {deviceId}, status = {status.ToString()}, reason = {reason.ToString()}");

            int result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);

                // A device with an operation in progress gets a transitional status regardless of
                // the requested one. An in-progress operation matched by OperationType.All makes
                // it Upgrading; otherwise an in-progress AppManager or Settings operation makes it
                // Configuring. Upgrading is checked first, so it wins.
                if (IsUpgrading(deviceId, dbController))
                {
                    status = DeviceStatus.Upgrading;
                }
                else if (IsConfiguring(deviceId, dbController))
                {
                    status = DeviceStatus.Configuring;
                }
                // newStatus reports the value actually stored, which may differ from the argument
                // after the override above.
                newStatus = status;
                oldStatus = dbController.Select(queries.SelectStatusById(), parameters, DeviceConverter.ReadDeviceStatus);

                // An unchanged status returns true at once, before any update or gateway log call.
                // Repeated offline reports therefore do not reach the offline log here.
                if (newStatus == oldStatus)
                {
                    logger.LogDebug("UpdateDeviceStatus(): Old status is the same: " + oldStatus.ToString());
                    return true;
                }

                IDbDataParameter[] deviceStatusParameters = DbParamBuilder.DeviceStatusParams(dbController, deviceId, status);
                result = dbController.ExecuteNonQuery(queries.UpdateStatusIfChanged(), deviceStatusParameters);

                // After a successful switch to Offline, the connection status is cleared. result
                // then holds that statement's affected rows, and that count is what the checks
                // below see.
                if (result == 1 && status == DeviceStatus.Offline) {
                    result = dbController.ExecuteNonQuery(queries.ClearConnectionStatusSql(), parameters);
                }
            }

            logger.LogDebug($"UpdateDeviceStatus(): Update status for a device {deviceId} performed (affectedRows = {result}). Old status = {oldStatus.ToString()}; new status = {status.ToString()}");

            // In gateway mode, a change to Offline opens an offline log entry with the given
            // reason, and a change away from Offline closes the open one. This runs even when the
            // update affected no rows, and both helpers catch their own exceptions.
            if (IsGatewayFeatureSet)
            {
                if (newStatus == DeviceStatus.Offline)
                {
                    InsertDeviceOfflineLog(deviceId, reason);
                }
                else if (oldStatus == DeviceStatus.Offline)
                {
                    UpdateDeviceToOnlineOfflineLog(deviceId);
                }
            }
            // Zero affected rows returns false. More than one is logged as an error but still
            // counts as success.
            if (result == 0)
            {
                logger.LogError("UpdateDeviceStatus affectedRows = 0");
                return false;
            }

            if (result != 1)
            {
                logger.LogError($"UpdateDeviceStatus affectedRows = {result}");
            }

            return true;
        }

        public bool UpdateDeviceAuthenticationMode(string deviceId, AuthenticateMode mode)
        {
            int result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamBuilder.AuthenticateModeParams(dbController, deviceId, mode);
                result = dbController.ExecuteNonQuery(queries.UpdateAuthenticateMode(), parameters);
            }

            // Any positive affected count is success; only 0 fails.
            if (result == 0)
            {
                logger.LogError("UpdateDeviceAuthenticationMode affectedRows = 0");
                return false;
            }

            return true;
        }

        public Dictionary<string, string> SelectSerialNumbers(IEnumerable<string> deviceIds)
        {
            Dictionary<string, string> serialNumbers;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count()))
                {
                    var unlimitedInParams = DbParamBuilder.DeviceIdListParams(dbController, deviceIds.ToArray(), queries.SelectBaseInfoByDeviceIds());
                    serialNumbers = dbController.Select(unlimitedInParams.Query, unlimitedInParams.ParametersArray, DeviceConverter.ReadSerialNumbersByDeviceId);
                }
                else
                {
                    var dataAccessUnlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedParametersArray = deviceIds.Select(x => new ItemWrapper<string>(x));
                    var selectClauseQuery = dataAccessUnlimitedHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, queries.SelectBaseInfoByDeviceIds(), new[] { "@deviceIds" });
                    serialNumbers = dbController.Select(selectClauseQuery, DeviceConverter.ReadSerialNumbersByDeviceId);
                }
            }

            return serialNumbers;
        }

        public Dictionary<string, string> SelectDeviceIds(IEnumerable<string> serialNumbers)
        {
            Dictionary<string, string> deviceIds;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), serialNumbers.Count()))
                {
                    var unlimitedInParams = DbParamBuilder.SerialNumberListParams(dbController, serialNumbers.ToArray(), queries.SelectBaseInfoBySerialNumbers());
                    deviceIds = dbController.Select(unlimitedInParams.Query, unlimitedInParams.ParametersArray, DeviceConverter.ReadDeviceIdsBySerialNumber);
                }
                else
                {
                    var dataAccessUnlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedParametersArray = serialNumbers.Select(x => new ItemWrapper<string>(x));
                    var selectClauseQuery = dataAccessUnlimitedHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, queries.SelectBaseInfoBySerialNumbers(), new[] { "@serialNumbers" });
                    deviceIds = dbController.Select(selectClauseQuery, DeviceConverter.ReadDeviceIdsBySerialNumber);
                }
            }

            return deviceIds;
        }

        public DeviceConsumables GetCurrentDeviceConsumables(string deviceId)
        {
            DeviceConsumables result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                result = dbController.Select(queries.SelectLatestTonerLevels(), parameters, DeviceConverter.ReadConsumables<DeviceConsumables>);
            }

            return result;
        }

        public TonersGateway GetLatestTonersGateway(string deviceId)
        {
            TonersGateway result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                result = dbController.Select(queries.GetLatestTonerLevelsQuery(), parameters, DeviceConverter.GetTonersGateway);
            }

            return result;
        }

        /// <summary>
        /// Reads the stored connection parameters first on a separate connection. Each of the four
        /// passwords keeps its stored value unless the request flags it as newly set, and a null
        /// IsNewPasswordSet keeps all four. If only IsNewLoginPasswordSet is true, the login
        /// password comes from the request and the SNMPv3, SNMPv3 privacy and command center
        /// passwords come from the database. The request object is modified in place.
        /// </summary>
        public bool UpdateDeviceConnectionParams(string deviceId, UpdateDeviceConnectionParams connectionParams)
        {
            bool result;
            var savedConnParams = GetDeviceConnectionParams(deviceId);

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if ((connectionParams.IsNewPasswordSet == null) || !connectionParams.IsNewPasswordSet.IsNewLoginPasswordSet)
                {
                    connectionParams.LoginPassword = savedConnParams.LoginPassword;
                }

                if ((connectionParams.IsNewPasswordSet == null) || !connectionParams.IsNewPasswordSet.IsNewSnmpv3PasswordSet)
                {
                    connectionParams.SnmpV3Password = savedConnParams.SnmpV3Password;
                }

                if ((connectionParams.IsNewPasswordSet == null) || !connectionParams.IsNewPasswordSet.IsNewSnmpv3PrivacyPasswordSet)
                {
                    connectionParams.SnmpV3PrivacyPassword = savedConnParams.SnmpV3PrivacyPassword;
                }

                if ((connectionParams.IsNewPasswordSet == null) || !connectionParams.IsNewPasswordSet.IsNewCCRXPasswordSet)
                {
                    connectionParams.CommandCenterPassword = savedConnParams.CommandCenterPassword;
                }

                var parameters = DbParamBuilder.UpdateConnectionParams(dbController, deviceId, connectionParams);
                // Any positive affected count is success.
                result = dbController.ExecuteNonQuery(queries.UpdateConnectionParams(), parameters) > 0;
            }

            return result;
        }

        public DeviceInfo GetDeviceInfo(string deviceId)
        {
            DeviceInfo result;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                result = dbController.Select(queries.SelectFullDeviceDetails(), parameters, DeviceWorkerConverter.ReadDeviceInfo);
            }

            return result;
        }

        public IEnumerable<DeviceBaseInfoLight> GetDeviceJalrovikOnlineBaseInfo()
        {
            var result = new List<DeviceBaseInfoLight>();

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                result = dbController.Select(queries.SelectJalrovikDevices(), DeviceConverter.ReadBaseInfoLightList);
            }

            return result;
        }

        public bool DevicesExists()
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Only a boxed int equal to 1 counts. as int? yields null for a null result or any
                // other boxed type, which gives false.
                int? result = dbController.ExecuteScalar(queries.SelectDeviceExistsSql()) as int?;
                return result == 1;
            }
        }

        /// <summary>
        /// Same scalar test as DevicesExists, run with the caller's parameter array. InsertOrUpdate
        /// passes the connection parameter set it later upserts.
        /// </summary>
        public bool ConnectionParamExists(IDbDataParameter[] connParameters)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                int? result = dbController.ExecuteScalar(queries.SelectConnectionParamsExist(),
                    connParameters) as int?;

                return result == 1;
            }
        }

        public List<FullDeviceFilterInfo> GetFullDeviceFilterInfo(IEnumerable<string> deviceIds)
        {
            List<FullDeviceFilterInfo> result = new List<FullDeviceFilterInfo>();

            // Empty input returns the empty list without opening a connection. deviceIds must not
            // be null, since Any is called on it first.
            if (!deviceIds.Any())
            {
                return result;
            }

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count()))
                {
                    var unlimitedInParams = DbParamBuilder.DeviceIdListParams(dbController, deviceIds.ToArray(), queries.SelectDeviceFullDetails());
                    result = dbController.Select(unlimitedInParams.Query, unlimitedInParams.ParametersArray, DeviceConverter.ReadFullFilterInfos);
                }
                else
                {
                    var dataAccessUnlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedParametersArray = deviceIds.Select(x => new ItemWrapper<string>(x));
                    var selectClauseQuery = dataAccessUnlimitedHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, queries.SelectDeviceFullDetails(), new[] { "@deviceIds" });
                    result = dbController.Select(selectClauseQuery, DeviceConverter.ReadFullFilterInfos);
                }
            }

            return result;
        }

        /// <summary>
        /// Opens its own controller for the check. UpdateDeviceStatus uses the overload that takes
        /// its already open controller.
        /// </summary>
        public bool IsUpgrading(string deviceId)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return IsUpgrading(deviceId, dbController);
            }
        }

        private bool IsUpgrading(string deviceId, IDbController dbController)
        {
          // The operations query receives a one-item type list holding OperationType.All, plus the
          // device ID and the InProgress status. The result is true when the reader yields at
          // least one row.
          IDbDataParameterForList inQuery = BaseDbParamsHelper.CreateListParams(dbController, new object[] { OperationType.All }, "@operationTypes", queries.SelectOperationsSql(), DbParamBuilder.OperationStatusParams(dbController, deviceId, OperationStatus.InProgress));
          bool result = dbController.Select(inQuery.Query, inQuery.ParametersArray, (reader) => reader.Read());

          return result;
        }

        public bool IsConfiguring(string deviceId)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                return IsConfiguring(deviceId, dbController);
            }
        }

        /// <summary>
        /// Public overload on the caller's controller. The type list holds AppManager and Settings,
        /// so an in-progress operation of either kind makes the result true.
        /// </summary>
        public bool IsConfiguring(string deviceId, IDbController dbController)
        {
          IDbDataParameterForList inQuery = BaseDbParamsHelper.CreateListParams(dbController, new object[] { OperationType.AppManager, OperationType.Settings }, "@operationTypes", queries.SelectOperationsSql(), DbParamBuilder.OperationStatusParams(dbController, deviceId, OperationStatus.InProgress));
          bool result = dbController.Select(inQuery.Query, inQuery.ParametersArray, (reader) => reader.Read());

          return result;
        }

        /// <summary>
        /// Passes the given IDs through the GetSharedFragmentOne query in either path and returns
        /// the IDs it reports.
        /// </summary>
        public IEnumerable<string> GetLocalAgentIds(IEnumerable<string> deviceIds)
        {
            List<string> result = new List<string>();

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count()))
                {
                    var unlimitedInParams = DbParamBuilder.DeviceIdListParams(dbController, deviceIds.ToArray(), queries.GetSharedFragmentOne());
                    result = dbController.Select(unlimitedInParams.Query, unlimitedInParams.ParametersArray, DeviceConverter.ReadDeviceIdList);
                }
                else
                {
                    var dataAccessUnlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedParametersArray = deviceIds.Select(x => new ItemWrapper<string>(x));
                    var selectClauseQuery = dataAccessUnlimitedHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, queries.GetSharedFragmentOne(), new[] { "@deviceIds" });
                    result = dbController.Select(selectClauseQuery, DeviceConverter.ReadDeviceIdList);
                }
            }

            return result;
        }

        /// <summary>
        /// Takes no input and returns every ID the GetSharedFragmentTwo query reports, as a
        /// read-only collection.
        /// </summary>
        public IReadOnlyCollection<string> GetImportedDeviceIds()
        {
            List<string> deviceIds;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                deviceIds = dbController.Select(queries.GetSharedFragmentTwo(), DeviceConverter.ReadDeviceIds);
            }

            return deviceIds;
        }

        public bool IsJalrovikDevice(string deviceId)
        {
            bool isJalrovik;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                isJalrovik = dbController.Select(queries.GetSharedFragmentThree(), parameters, DeviceConverter.ReadIsJalrovikDevice);
            }

            return isJalrovik;
        }

        public DeviceLifeCounters GetDeviceLifeCounters(string deviceId)
        {
            DeviceLifeCounters result;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);

                result = dbController.Select(queries.GetSharedFragmentFour(), parameters, DeviceConverter.ReadLifeCounters);
            }

            return result;
        }

        /// <summary>
        /// The six timestamp readers from here on share one shape: one query for one device, and a
        /// nullable DateTime from the converter. Counters use the value-updated, added and
        /// post-result queries; consumables use the toner counterparts.
        /// </summary>
        public DateTime? GetLastCountersValueUpdatedOfCurrentDevice(string deviceId)
        {
            DateTime? result = null;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                result = dbController.Select(queries.GetLatestCounterValueTime(), parameters, DeviceConverter.ReadValueUpdated);
            }

            return result;
        }

        public DateTime? GetLastCountersValueAddedOfCurrentDevice(string deviceId)
        {
            DateTime? result = null;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                result = dbController.Select(queries.GetLatestCounterAddedTime(), parameters, DeviceConverter.ReadAddedTime);
            }

            return result;
        }

        public DateTime? GetLastCountersPostingTimeOfCurrentDevice(string deviceId)
        {
            DateTime? result = null;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                result = dbController.Select(queries.GetCounterPostResultTime(), parameters, DeviceConverter.ReadPostCounterResultTime);
            }

            return result;
        }

        public DateTime? GetLastConsumablesValueUpdatedOfCurrentDevice(string deviceId)
        {
            DateTime? result = null;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                result = dbController.Select(queries.GetLatestTonerValueTime(), parameters, DeviceConverter.ReadValueUpdated);
            }

            return result;
        }

        public DateTime? GetLastConsumablesValueAddedOfCurrentDevice(string deviceId)
        {
            DateTime? result = null;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                result = dbController.Select(queries.GetLatestTonerAddedTime(), parameters, DeviceConverter.ReadAddedTime);
            }

            return result;
        }

        public DateTime? GetLastConsumablesPostingTimeOfCurrentDevice(string deviceId)
        {
            DateTime? result = null;

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                result = dbController.Select(queries.GetConsumablePostResultTime(), parameters, DeviceConverter.ReadPostConsumableResultTime);
            }

            return result;
        }

        public bool UpdateDeviceDomainName(string deviceId, string deviceIp, string domainName)
        {
            logger.LogDebug("UpdateDeviceDomainName(): Updating domain name for device " + LogProtector.Hash(deviceId) + ": domain name = " + domainName);

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamBuilder.DomainNameParams(dbController, deviceId, deviceIp, domainName);

                // Exactly one affected row is success. The domain name is bound together with both
                // the device ID and the IP.
                int updatedRow = dbController.ExecuteNonQuery(queries.GetDomainNameUpdate(), parameters);
                if (updatedRow == 1)
                {
                    return true;
                }

                logger.LogError($"UpdateDeviceDomainName(): Device domain name hasn't been updated for device {LogProtector.Hash(deviceId)}: affected rows = {updatedRow}");
                return false;
            }
        }

        /// <summary>
        /// A null new address is rejected before any database work. The current and new addresses
        /// are both bound by IpChangeParams.
        /// </summary>
        public bool UpdateDeviceIpAddress(string deviceId, IPAddress currentIpAddress, IPAddress newIpAddress)
        {
            if (newIpAddress == null)
            {
                logger.LogWarning("UpdateDeviceIp(): Attempt to save an empty IP address for device " + LogProtector.Hash(deviceId));
                return false;
            }

            logger.LogDebug($"UpdateDeviceIp(): Updating device IP address for device {LogProtector.Hash(deviceId)}: Current IP = {currentIpAddress}; IP = {newIpAddress}");

            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamBuilder.IpChangeParams(dbController, deviceId, currentIpAddress, newIpAddress);

                int updatedRows = dbController.ExecuteNonQuery(queries.GetIpAddressUpdateBlock(), parameters);

                // The update block must report exactly 3 affected rows, or -1, to count as
                // success. Any other count is logged as an error and returns false.
                if (updatedRows == 3 || updatedRows == -1)
                {
                    return true;
                }

                logger.LogError($"UpdateDeviceIp(): Device IP address hasn't been updated for device {LogProtector.Hash(deviceId)}: affected rows = {updatedRows}");
                return false;
            }
        }

        public IEnumerable<string> GetRegisteredUsbDeviceIds(string ipAddress)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = DbParamBuilder.IpAddressParams(dbController, ipAddress);
                return dbController.Select(queries.GetDeviceIdByIpAddress(), parameters, DeviceConverter.ReadDeviceIds);
            }
        }

        /// <summary>
        /// Empty input returns false without a query. Otherwise CountDevicesByIds counts the
        /// matching rows, and the result is true only when that count equals the number of IDs
        /// given: 3 IDs with a count of 3 give true, a count of 2 gives false.
        /// </summary>
        public bool IsAllDevicesNotConnected(IEnumerable<string> deviceIds)
        {
            if (!deviceIds.Any())
            {
                return false;
            }

            int result;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count()))
                {
                    var unlimitedInParams = DbParamBuilder.DeviceIdListParams(dbController, deviceIds.ToArray(), queries.CountDevicesByIds());
                    result = dbController.Select(unlimitedInParams.Query, unlimitedInParams.ParametersArray, DeviceConverter.ReadCount);
                }
                else
                {
                    var dataAccessUnlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedParametersArray = deviceIds.Select(x => new ItemWrapper<string>(x));
                    var selectClauseQuery = dataAccessUnlimitedHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, queries.CountDevicesByIds(), new[] { "@deviceIds" });
                    result = dbController.Select(selectClauseQuery, DeviceConverter.ReadCount);
                }
            }

            return result == deviceIds.Count();
        }

        /// <summary>
        /// A failure is logged with the hashed ID and rethrown unchanged. A null version is logged
        /// as &lt;null&gt;.
        /// </summary>
        public DeviceAgentVersionSupport? GetDeviceAgentVersion(string deviceId)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                try
                {
                    var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);

                    var agentVersion = dbController.Select(queries.GetDaVersion(), parameters, DeviceConverter.ReadDeviceAgentVersion);
                    logger.LogDebug("GetDeviceAgentVersion(): Device " + LogProtector.Hash(deviceId) + " has agent with version " + (agentVersion.HasValue ? agentVersion.ToString() : "<null>"));
                    return agentVersion;
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "GetDeviceAgentVersion(): Exception occurred during getting agent version for device " + LogProtector.Hash(deviceId) + " from DB");
                    throw;
                }
            }
        }

        public bool UpdateDeviceAgentVersion(string deviceId, DeviceAgentVersionSupport deviceAgentVersion)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Parameters are created inline. Success requires exactly one changed row;
                // otherwise a warning is logged and false is returned.
                var result = dbController.ExecuteNonQuery(queries.SetDaVersion(),
                    new IDbDataParameter[] { dbController.CreateParameter("deviceId", deviceId),
                                             dbController.CreateParameter("daVersion", deviceAgentVersion)});
                if (result != 1)
                {
                    logger.LogWarning("UpdateDeviceAgentVersion(): Unable to update agent version for device " + LogProtector.Hash(deviceId));
                }
                return result == 1;
            }
        }

        public IEnumerable<DeviceOfflineLog> SelectDeviceOfflineLog()
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
               return dbController.Select(queries.GetOfflineLogsWithDetails(), DeviceConverter.ReadOfflineLogs);
            }
        }

        /// <summary>
        /// Each serial number and password pair updates the device with that serial number. The
        /// affected rows are summed, and the import succeeds when at least one row changed. Three
        /// pairs with one unknown serial number give 2 and true; no known serial number gives
        /// false. No transaction is used.
        /// </summary>
        public bool ImportPasswords(Dictionary<string, string> serialandPasswordsCsv)
        {
            bool success = false;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
              int ExecuteReturnCount = 0;
              foreach (var item in serialandPasswordsCsv)
              {
                // The default KeyValuePair has a null key and value, and such an entry is skipped.
                if (!item.Equals(default(KeyValuePair<string, string>)))
                {
                  var parameters = DbParamBuilder.KeyValueCredentialParams(dbController, item);
                  ExecuteReturnCount += dbController.ExecuteNonQuery(queries.SetPasswordBySerialNumber(), parameters);
                }
              }

              if (ExecuteReturnCount > 0)
              {
                success = true;
              }

              logger.LogDebug($"ImportPasswords: device communication passwords updated: {ExecuteReturnCount}");
              return success;
            }
        }

        /// <summary>
        /// Gateway bookkeeping for a device going offline. If the device already has an open entry,
        /// nothing is written, so it keeps a single open entry. Otherwise the entry is inserted
        /// with the reason, and the trim delete runs right after it. Every exception is logged and
        /// swallowed, so callers continue either way.
        /// </summary>
        private void InsertDeviceOfflineLog(string deviceId, OfflineReason offlineReason)
        {
            try
            {
                logger.LogDebug($"Device {LogProtector.Hash(deviceId)} went offline reason={offlineReason}");
                using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
                    var result = dbController.Select(queries.GetOpenOfflineLogId(), parameters, DeviceConverter.ReadDeviceIdValue);
                    if (!string.IsNullOrEmpty(result))
                    {
                        return;
                    }

                    parameters = DbParamBuilder.OfflineParams(dbController, deviceId, offlineReason);
                    dbController.ExecuteNonQuery(queries.GetOfflineLogInsert(), parameters);
                    dbController.ExecuteNonQuery(queries.GetOfflineLogTrimDelete());
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "InsertDeviceOfflineLog threw");
            }
        }
        /// <summary>
        /// Closes the device's open offline entry using the offline-time parameters. As with the
        /// insert, exceptions are logged and not rethrown.
        /// </summary>
        private void UpdateDeviceToOnlineOfflineLog(string deviceId)
        {
            try
            {
                logger.LogDebug("Device " + LogProtector.Hash(deviceId) + " went online");
                using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
                {
                    var parameters = DbParamBuilder.OfflineTimeParams(dbController, deviceId);
                    dbController.ExecuteNonQuery(queries.GetOfflineLogUpdate(), parameters);
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "UpdateDeviceToOnlineOfflineLog threw");
            }
        }
        /// <summary>
        /// Same timeout retry scheme as DeleteDevicesById: at most three passes with halving batch
        /// sizes, non-timeout errors rethrown, and -1 or any non-negative count treated as success.
        /// Only the statement differs.
        /// </summary>
        public bool IncludeDevicesById(IEnumerable<string> deviceIds)
        {
            if (deviceIds == null || !deviceIds.Any())
            {
                return false;
            }

            int result = 0;

            try
            {
                result = ExecuteIncludeDevices(deviceIds);
            }
            catch (SqlException ex)
            {
                if (ex.Number == -2)
                {
                    bool isRunSuccessful = false;

                    bool isTimeOutErrorOccured = true;
                    var batchSize = deviceIds.Count() / 2;
                    var retryAttempts = 1;
                    if (batchSize == 0)
                    {
                        batchSize = 1;
                    }
                    do
                    {
                        logger.LogError($"IncludeDevicesById(). ExecuteIncludeDevices failed due to timeout error. Retry by reducing batch count {batchSize} - retry {retryAttempts}");
                        try
                        {
                            isRunSuccessful = RetryExecuteIncludeDevices(deviceIds, batchSize);
                            isTimeOutErrorOccured = false;
                        }
                        catch (SqlException e)
                        {
                            if (e.Number == -2)
                            {
                                isTimeOutErrorOccured = true;
                                batchSize = batchSize / 2;

                                if (batchSize == 0)
                                {
                                    batchSize = 1;
                                }
                            }
                            else
                            {
                                throw;
                            }
                        }
                        retryAttempts++;
                    } while (isTimeOutErrorOccured && (!isRunSuccessful && retryAttempts < 4));
                    return isRunSuccessful;
                }
                else
                {
                    throw;
                }
            }

            if (result < 0)
            {
                return result == -1;
            }

            return true;
        }

        /// <summary>
        /// Same slicing as RetryExecuteDeleteDevices, running ExecuteIncludeDevices per slice. 7
        /// IDs with batch size 2 give 3 full slices plus one of 1.
        /// </summary>
        private bool RetryExecuteIncludeDevices(IEnumerable<string> deviceIds, int batchSize)
        {
            if ((deviceIds == null) || !deviceIds.Any() || (batchSize <= 0))
            {
                return false;
            }

            var serializedDeviceIds = deviceIds;
            int result;
            var totalBatch = deviceIds.Count() / batchSize;
            var returnval = true;
            if (deviceIds.Count() % batchSize != 0)
            {
                totalBatch++;
            }
            for (var subBatchIndex = 0; subBatchIndex < totalBatch; subBatchIndex++)
            {
                serializedDeviceIds = deviceIds.Skip(subBatchIndex * batchSize).Take(batchSize);
                result = ExecuteIncludeDevices(serializedDeviceIds);

                returnval &= result >= 0 || result == -1;
                logger.LogDebug($"RetryExecuteIncludeDevices(). ExecuteIncludeDevices - batchSize:{batchSize},subBatchIndex: {subBatchIndex},result:{returnval}");
            }
            return returnval;
        }

        /// <summary>
        /// Appends a search expression to an existing constraint. With no search expression, the
        /// constraint is returned as is and the out list is empty.
        /// </summary>
        private string BuildQueryParameters(IDbController dbController, string constraint, SearchExpression<SearchColumnTypes> searchExpression, string userLanguage, SearchColumnTypes[] searchableColumnTypes, out List<IDbDataParameter> parameters, IDictionary<string, string> columnMap)
        {
            parameters = new List<IDbDataParameter>();

            if (searchExpression == null)
            {
                return constraint;
            }

            // The expression is expanded in place for the user's language and the searchable
            // columns, so the caller's object is changed before the SQL is built.
            searchExpression.ExpandExpression(userLanguage, searchableColumnTypes);

            var searchQuery = string.Empty;

            // The constraint builder adds its parameters to a throwaway command. They are copied
            // out and the collection is cleared, so the same parameter objects can be attached to
            // the command that later runs the query.
            using (var command = dbController.CreateCommand())
            {
                var constraintBuilderContext = new QueryBuilderContext(command, columnMap);
                var searchQueryBuilder = new ConstraintPartQueryBuilder();
                searchQuery = searchQueryBuilder.Build(constraintBuilderContext, searchExpression);

                parameters = command.Parameters.Cast<IDbDataParameter>().ToList();
                command.Parameters.Clear();
            }

            if (searchQuery.Length == 0)
            {
                return constraint;
            }

            // The search part is wrapped in parentheses and either starts the WHERE clause or is
            // joined with AND. A view constraint WHERE (x) plus search y gives WHERE (x) AND (y).
            return constraint.Length <= 0 ?
                "WHERE (" + searchQuery + ")" :
                constraint + " AND (" + searchQuery + ")";
        }

        /// <summary>
        /// The selected columns are the distinct values of the column map. BuildOrderClause runs
        /// before the join because it adds the sort-related columns to that set, so they are
        /// selected too. The provider wraps everything in a paged query using the request's page
        /// number and page size.
        /// </summary>
        private string BuildQueryForDeviceRowsSelect(IDictionary<string, string> columnMap, GetDevicesRequest request, string constraint, string userLanguage)
        {
            var dbColumns = new HashSet<string>(columnMap.Values);
            var orderClause = BuildOrderClause(request, userLanguage, dbColumns, columnMap);
            var concatenatedJoinedColumns = string.Join(",", dbColumns);

            return queries.BuildPagedDeviceQuery(concatenatedJoinedColumns, orderClause, constraint, request.PageNumber, request.DevicesPerPage);
        }

        /// <summary>
        /// Only the column set is prepared here. Paging comes from the request, filtering from the
        /// view ID inside the provider's query, and no order clause is built.
        /// </summary>
        private string BuildQueryForDeviceRow(int? view, IDictionary<string, string> columnMap, GetDevicesRequest request, string userLanguage)
        {
            var dbColumns = new HashSet<string>(columnMap.Values);
            var concatenatedJoinedColumns = string.Join(",", dbColumns);
            return queries.BuildViewDevicesPagedQuery(view, concatenatedJoinedColumns, request.PageNumber, request.DevicesPerPage);
        }

        /// <summary>
        /// Same steps as BuildQueryForDeviceRowsSelect, but the provider pages over the device base
        /// query used for deleted devices.
        /// </summary>
        private string BuildQueryForDeleteDeviceRowsSelect(IDictionary<string, string> columnMap, GetDevicesRequest request, string constraint, string userLanguage)
        {
            var dbColumns = new HashSet<string>(columnMap.Values);
            var orderClause = BuildOrderClause(request, userLanguage, dbColumns, columnMap);
            var concatenatedJoinedColumns = string.Join(",", dbColumns);

            return queries.BuildPagedDeviceBaseQuery(concatenatedJoinedColumns, orderClause, constraint, request.PageNumber, request.DevicesPerPage);
        }

        private static string BuildOrderClause(GetDevicesRequest request, string userLanguage, HashSet<string> dbColumns, IDictionary<string, string> columnMap)
        {
            // Anything other than DESC, in any letter case, sorts ascending.
            var direction = string.Equals(request.Order, "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
            // A sort column missing from ColumnIdToDbNameConverter.Map falls back to ordering by
            // device ID.
            if (!ColumnIdToDbNameConverter.Map.TryGetValue(request.SortColumn, out string sortDbColumn))
            {
                return string.Format("ORDER BY \"d\".\"device_id\" {0}", direction);
            }

            // The sort column is added to the selected set under its mapped name, or quoted if
            // unmapped. The ORDER BY below uses the plain quoted database name.
            dbColumns.Add(GetName(sortDbColumn, columnMap));
            sortDbColumn = $"\"{sortDbColumn}\"";

            switch (request.SortColumn)
            {
                // IP addresses sort by the sortable_ip column, which is added to the selection,
                // instead of the address text.
                case ColumnsTypes.IpAddress:
                    string dbColumnName = GetName("sortable_ip", columnMap);
                    dbColumns.Add(dbColumnName);

                    return string.Format("ORDER BY {0} {1}", dbColumnName, direction);
                // The status order comes from GenericCustomSorter for the user's language, with
                // DeviceStatus.Offline passed to it.
                case ColumnsTypes.Status:
                    GenericCustomSorter customSorter = new GenericCustomSorter(userLanguage);

                    return string.Format("ORDER BY {0} {1}", customSorter.GetLocalizedSortQueryPart("status", DeviceStatus.Offline), direction);
                // Black toner rows fall into three groups: values of 0 or more together with -2
                // first, other negatives second, and the rest (such as NULL) last. Within a group,
                // PreProcessToner turns -2 into 5, and color_mono breaks ties in its default
                // ascending order. Ascending over 40, -2, -1 and NULL gives -2, 40, -1, NULL.
                case ColumnsTypes.TonerLevelBlack:
                case ColumnsTypes.TonerLevelBlack2:
                    string isMonoColumnName = GetName("color_mono", columnMap);
                    dbColumns.Add(isMonoColumnName);

                    return new StringBuilder().Append("ORDER BY ").Append("  CASE ").Append($"     WHEN {sortDbColumn} >=0 OR {sortDbColumn} = -2 THEN 0 ").Append("     WHEN " + sortDbColumn + " <0 THEN 1 ").Append("     ELSE 2 ").Append("  END, ").Append(PreProcessToner(sortDbColumn) + " " + direction + ", ").Append(isMonoColumnName + "").ToString();
                // Colour toners use six groups: own level of 0 or more or -2; own negative level;
                // mono devices; then devices grouped by their black level in the same two ways;
                // the rest last. Ties are broken by the own level and then the black level, both
                // with -2 read as 5 and in the requested direction.
                case ColumnsTypes.TonerLevelCyan:
                case ColumnsTypes.TonerLevelMagenta:
                case ColumnsTypes.TonerLevelYellow:
                case ColumnsTypes.TonerLevelCyan2:
                case ColumnsTypes.TonerLevelMagenta2:
                case ColumnsTypes.TonerLevelYellow2:
                    string isMonoColumnName1 = GetName("color_mono", columnMap);
                    string isBlackTonerColumnName = GetName("toner_level_black", columnMap);

                    dbColumns.Add(isMonoColumnName1);
                    dbColumns.Add(isBlackTonerColumnName);

                    return new StringBuilder()
                        .Append("ORDER BY ")
                        .Append("   CASE ")
                        .Append($"      WHEN {sortDbColumn} >= 0 OR {sortDbColumn}= -2 THEN 0 ")
                        .Append("      WHEN " + sortDbColumn + " < 0 THEN 1 ")
                        .Append("      WHEN " + isMonoColumnName1 + " = 1 THEN 2 ")
                        .Append($"      WHEN {isBlackTonerColumnName} >=0 OR {isBlackTonerColumnName} = -2 THEN 3 ")
                        .Append("      WHEN " + isBlackTonerColumnName + " < 0 THEN 4 ")
                        .Append("      ELSE 5 ")
                        .Append("   END, ")
                        .Append(PreProcessToner(sortDbColumn) + " " + direction + ", ")
                        .Append(PreProcessToner(isBlackTonerColumnName) + " " + direction)
                        .ToString();
                // Black kit dates put rows with a date first, then order by the date in the
                // requested direction, with color_mono as the tie breaker.
                case ColumnsTypes.DateOfInstTonerKitBlack:
                case ColumnsTypes.DateOfInstTonerKitBlack2:
                    string isMonoColumnNameDateOfInstTonerKit = GetName("color_mono", columnMap);
                    dbColumns.Add(isMonoColumnNameDateOfInstTonerKit);

                    return new StringBuilder()

                        .Append("ORDER BY ")
                        .Append("   CASE ")
                        .Append("      WHEN " + sortDbColumn + " IS NOT NULL THEN 0 ")
                        .Append("      ELSE 1 ")
                        .Append("   END, ")
                        .Append(sortDbColumn + " " + direction + ", ")
                        .Append(isMonoColumnNameDateOfInstTonerKit + "")
                        .ToString();
                // Other kit dates put rows with their own date first, then mono devices, then
                // devices with a black exchange date, then the rest. Ties are broken by the own
                // date and then that black column, both in the requested direction.
                case ColumnsTypes.DateOfInstTonerKitCyan:
                case ColumnsTypes.DateOfInstTonerKitMagenta:
                case ColumnsTypes.DateOfInstTonerKitYellow:
                case ColumnsTypes.DateOfInstTonerKitCyan2:
                case ColumnsTypes.DateOfInstTonerKitMagenta2:
                case ColumnsTypes.DateOfInstTonerKitYellow2:
                    string isMonoColumnNameDateOfInstTonerKitOthers = GetName("color_mono", columnMap);
                    string isDateOfInstTonerKitBlackColumnName = GetName("toner_exch_perd_black", columnMap);

                    dbColumns.Add(isMonoColumnNameDateOfInstTonerKitOthers);
                    dbColumns.Add(isDateOfInstTonerKitBlackColumnName);

                    return new StringBuilder()
                        .Append("ORDER BY ")
                        .Append("   CASE ")
                        .Append("      WHEN " + sortDbColumn + " IS NOT NULL THEN 0")
                        .Append("      WHEN " + isMonoColumnNameDateOfInstTonerKitOthers + " = 1 THEN 1")
                        .Append("      WHEN " + isDateOfInstTonerKitBlackColumnName + " IS NOT NULL THEN 2")
                        .Append("      ELSE 3 ")
                        .Append("   END, ")
                        .Append(sortDbColumn + " " + direction + ", ")
                        .Append(isDateOfInstTonerKitBlackColumnName + " " + direction)
                        .ToString();
                // Every other column sorts by its quoted name alone.
                default:
                    return "ORDER BY " + sortDbColumn + " " + direction;
            }
        }

        private static string PreProcessToner(string value)
        {
            // Replaces -2 with 5 before comparison; all other values pass through unchanged.
            return $"CASE WHEN {value} = -2 THEN 5 ELSE {value} END";
        }

        private string BuildQueryForTotalDevices(string constraint)
        {
            // Counts rows over DeviceDetailsSql with the given constraint; an empty constraint
            // counts all of them.
            return "SELECT COUNT(*) AS \"device_count\" " + queries.DeviceDetailsSql() + " " + constraint;
        }

        private string BuildQueryForDeleteDevices(string constraint)
        {
            // The deleted-device counterpart, counting over DeviceBaseInfo joined to
            // DeviceDeletedInfo with the given constraint.
            return "SELECT COUNT(*) AS \"device_count\"FROM \"DeviceBaseInfo\" as \"d\"     LEFT JOIN \"DeviceDeletedInfo\" \"dni\" on \"d\".\"device_id\" = \"dni\".\"device_id\" " + constraint;
        }

        private string BuildQueryForDeviceRowsSelect(IEnumerable<string> dbColumnNames, string constraint)
        {
            // device_id always comes first, followed by the generated column list and the
            // DeviceDetailsSql text, then the constraint.
            string selectPart = BuildQueryColumnNames(dbColumnNames);
            return $"SELECT \"d\".\"device_id\", {selectPart} {queries.DeviceDetailsSql()} {constraint}";
        }

        /// <summary>
        /// Lazy iterator, so each enumeration walks dbColumnNames again. Names are double-quoted,
        /// and ip_address, sys_description and sys_location are qualified with the dni alias. A
        /// name found in dependentColumns is followed by each dependent not already selected, so
        /// the output can be longer than the input.
        /// </summary>
        private IEnumerable<string> GetQueryColumnNames(IEnumerable<string> dbColumnNames)
        {
            foreach (var property in dbColumnNames)
            {
                if (dependentColumns.ContainsKey(property))
                {
                    yield return "\"" + property + "\"";

                    foreach (var dependentColumn in dependentColumns[property])
                    {
                        if (dbColumnNames.Contains(dependentColumn))
                        {
                            continue;
                        }

                        yield return "\"" + dependentColumn + "\"";
                    }

                    continue;
                }

                if (property == "ip_address" || property == "sys_description" || property == "sys_location")
                {
                    yield return "\"dni\".\"" + property + "\"";
                    continue;
                }

                yield return "\"" + property + "\"";
            }
        }

        /// <summary>
        /// Maps each distinct selected name to the SQL name generated for it. Zip pairs items by
        /// position and stops at the shorter sequence, and Distinct keeps ToDictionary from meeting
        /// a repeated key. ip_address maps to "dni"."ip_address" and status to "status".
        /// </summary>
        private IDictionary<string, string> BuildColumnMap(IEnumerable<string> selectedColumns)
        {
            var distinctSelectedColumns = selectedColumns != null ? selectedColumns.Distinct() : null;
            var queryColumnNames = GetQueryColumnNames(distinctSelectedColumns);

            return distinctSelectedColumns.Zip(queryColumnNames, (name, fullname) => new { name, fullname }).ToDictionary(x => x.name, x => x.fullname);
        }

        private string BuildQueryColumnNames(IEnumerable<string> selectedColumns)
        {
            // The SQL names joined with commas, in input order.
            return string.Join(",", GetQueryColumnNames(selectedColumns));
        }

        private string BuildDeviceIdsConstraint(IEnumerable<string> deviceIds)
        {
            var constraint = new StringBuilder("WHERE \"d\".\"device_id\" IN (");
            for (int index = 0; index < deviceIds.Count(); index++)
            {
                constraint.Append($"@device{index},");
            }

            constraint.Length -= 1;
            constraint.Append(")");
            return constraint.ToString();
        }

        /// <summary>
        /// Build constraint that corresponds to view
        /// </summary>
        /// <param name="dbController"></param>
        /// <param name="view">View</param>
        /// <param name="parameters"></param>
        /// <returns>Constraint or empty string if there is no constraint</returns>
        private string BuildQueryParameters(IDbController dbController, ViewModel view, out List<IDbDataParameter> parameters, IDictionary<string, string> columnMap = null)
        {
            // The out list always starts empty. Only the dynamic branch fills it, from the filter
            // builder.
            parameters = new List<IDbDataParameter>();

            switch (view.ViewType)
            {
                // An All view has no constraint.
                case ViewType.All:

                    return string.Empty;

                // NotAssigned keeps device IDs that are absent from the Device table.
                case ViewType.NotAssigned:

                    return "WHERE \"d\".\"device_id\" NOT IN (SELECT \"device_id\" FROM \"Device\")";

                case ViewType.Static:

                    // The view ID is written into the SQL as a number, so no parameter is needed.
                    // A view without an ID throws InvalidOperationException from Nullable.Value.
                    return $"LEFT JOIN \"ViewDevices\" AS \"vd\" ON \"d\".\"device_id\" = \"vd\".\"device_id\" WHERE \"vd\".\"view_id\" = {view.Id.Value}";

                // Dynamic views must be DynamicViewModel instances, or the cast throws. Without
                // filters the result is an empty string. The column map is the caller's map if
                // given, otherwise one built from the view's columns, otherwise one built from the
                // filtered properties.
                case ViewType.Dynamic:
                    var constraint = string.Empty;

                    var dynamicView = (DynamicViewModel)view;

                    if (dynamicView.Constraint?.Filters != null && dynamicView.Constraint.Filters.Any())
                    {
                        using (var command = dbController.CreateCommand())
                        {
                            var viewColumnNames = columnMap;

                            if (viewColumnNames == null)
                            {
                                if (dynamicView.Columns == null)
                                {
                                    viewColumnNames = BuildColumnMap(
                                        dynamicView.Constraint.Filters.Select(x => ColumnIdToDbNameConverter.Map[x.Property]));
                                }
                                else
                                {
                                    viewColumnNames = BuildColumnMap(
                                        dynamicView.Columns.Select(column => ColumnIdToDbNameConverter.Map[column]));
                                }
                            }

                            var constraintBuilderContext = new QueryBuilderContext(command, viewColumnNames, "filter");
                            var constraintPartQueryBuilder = new ConstraintPartQueryBuilder();
                            constraint = constraintPartQueryBuilder.Build(constraintBuilderContext, dynamicView.Constraint);

                            // Same copy-and-clear as in the search builder, so the filter
                            // parameters can be attached to another command.
                            parameters = command.Parameters.Cast<IDbDataParameter>().ToList();
                            command.Parameters.Clear();
                        }

                        if (!string.IsNullOrEmpty(constraint))
                        {
                            return "WHERE (" + constraint + ")";
                        }
                    }

                    return string.Empty;

                // Unknown view types get no constraint and a warning, so they show every row of
                // whatever FROM part the caller uses.
                default:

                    logger.LogWarning($"CreateConstraintQuery(): Unknown view type: {view.ViewType}");
                    return string.Empty;
            }
        }

        private static string GetName(string value, IDictionary<string, string> map)
        {
            // Returns the mapped SQL name, or the value in double quotes when the map has no
            // entry.
            return !map.TryGetValue(value, out string valueName) ? $"\"{value}\"" : valueName;
        }

        public bool IsGwDiscoveredDevicesLimitReached(IDbController dbController)
        {
            // The count comes from CountDevices on the caller's controller. 2000 or more means the
            // limit is reached, so at 1999 one more insert is still allowed.
            int devicesCount = dbController.Select<int>(queries.CountDevices(), DeviceConverter.ReadDeviceCount);
            logger.LogDebug($"IsGwDiscoveredDevicesLimitReached(): Number of currently discovered devices = {devicesCount}");

            return devicesCount >= 2000;
        }

        /// <summary>
        /// Upserts through GetKslpDeviceInfoUpsert with DeviceAuthParams. The affected count is
        /// ignored, and true is returned unless an exception is thrown.
        /// </summary>
        public bool InsertOrUpdateKslpDevice(DeviceModel device)
        {
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                IDbDataParameter[] parameters = DbParamBuilder.DeviceAuthParams(dbController, device.DeviceId, device);

                dbController.ExecuteNonQuery(queries.GetKslpDeviceInfoUpsert(), parameters);
            }

            return true;
        }

        /// <summary>
        /// Same shape as ExecuteDeleteDevices, including the custom timeout and the Firebird split,
        /// but it runs DeleteDeviceBaseInfos.
        /// </summary>
        private int ExecuteIncludeDevices(IEnumerable<string> deviceIds)
        {
            if (deviceIds == null || !deviceIds.Any())
            {
                return 0;
            }

            var includeAffected = 0;

            using (IDbController dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (Settings.CommandTimeout > 0)
                {
                    dbController.CustomTimeout = Settings.CommandTimeout;
                }
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count()))
                {
                    IDbDataParameterForList unlimitedInParams;
                    if ((Settings.DatabaseType == DatabaseType.Firebird) || (DatabaseName.Firebird == Settings.DatabaseName))
                    {
                        unlimitedInParams = DbParamBuilder.FirebirdDeviceIdListParams(dbController, deviceIds, queries.DeleteDeviceBaseInfos());
                    }
                    else
                    {
                        unlimitedInParams = DbParamBuilder.DeviceIdCollectionParams(dbController, deviceIds, queries.DeleteDeviceBaseInfos());
                    }

                    includeAffected = dbController.ExecuteNonQuery(unlimitedInParams.Query, unlimitedInParams.ParametersArray);
                }
                else
                {
                    BaseUnlimitedHelper dataAccessUnlimitedHelper;
                    if ((Settings.DatabaseType == DatabaseType.Firebird) || (DatabaseName.Firebird == Settings.DatabaseName))
                    {
                        dataAccessUnlimitedHelper = new DataAccessUnlimitedHelperFirebird(dbController);
                    }
                    else
                    {
                        dataAccessUnlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    }

                    var unlimitedParametersArray = deviceIds.Select(x => new ItemWrapper<string>(x));
                    string selectClauseQuery = dataAccessUnlimitedHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, queries.DeleteDeviceBaseInfos(), new[] { "@deviceIds" });
                    includeAffected = dbController.ExecuteNonQuery(selectClauseQuery);

                }
            }

            return includeAffected;
        }

        /// <summary>
        /// Runs DeleteDeviceBaseInfos like the include path, but without the Firebird variants, the
        /// custom timeout or retries. Success requires the affected count to equal the number of
        /// IDs: 5 IDs affecting 4 rows return false, and a -1 count never succeeds here.
        /// </summary>
        public bool RestoreDevicesById(IEnumerable<string> deviceIds)
        {
            var restoreResult = 0;
            using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                if (BaseUnlimitedHelper.IsWithinParameterLimit(dbController.GetDatabaseName(), deviceIds.Count()))
                {
                    IDbDataParameterForList unlimitedInParams = DbParamBuilder.DeviceIdCollectionParams(dbController, deviceIds, queries.DeleteDeviceBaseInfos());
                    restoreResult = dbController.ExecuteNonQuery(unlimitedInParams.Query, unlimitedInParams.ParametersArray);
                }
                else
                {
                    var dataAccessUnlimitedHelper = new DataAccessUnlimitedHelper(dbController);
                    var unlimitedParametersArray = deviceIds.Select(x => new ItemWrapper<string>(x));
                    var parameterName = new[] { "@deviceIds" };
                    string selectClauseQuery = dataAccessUnlimitedHelper.GetSelectUnlimitedQuery(unlimitedParametersArray, queries.DeleteDeviceBaseInfos(), parameterName);
                    restoreResult = dbController.ExecuteNonQuery(selectClauseQuery);

                }
            }

            return restoreResult.Equals(deviceIds.Count());
        }

        private class EnrolledCertificateRow
        {
            public string DeviceId { get; set; }

            public DateTime ExpirationDate { get; set; }

            public string Number { get; set; }
        }

        private class EnrolledCertificateSlot
        {
            public int slot { get; set; }

            public string expire { get; set; }
        }

        private class EnrolledCertificatesColumn
        {
            public List<EnrolledCertificateSlot> certificates { get; set; }
        }
    }
}

/*
 * Persists device data reported by workers into the device tables: toner levels, counters,
 * firmware, capabilities, certificates and many per-device collections. Every statement this class
 * runs itself takes its SQL from the query provider built in the constructor. Most public methods
 * open their own controller from Settings and ConnectionString. The private overloads take an open
 * IDbController, so UpdateGeneralDeviceProperties can run a long chain of updates over one
 * connection. Collections are replaced by deleting a device's rows and inserting the new ones,
 * scalar data is upserted or updated in place, and row counts are folded into a boolean. Discovery
 * imports that are not routed through a local device agent take a partial path that writes only
 * the fields the input marks as specified.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using VELRITIX.DataAccess.Data.Device.Helpers;
using VELRITIX.DataAccess.Data.Device.Models;
using VELRITIX.Utility.DomainModel;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using VELRITIX.Utility.DomainModel.SystemConfiguration;
using VELRITIX.Utility.DomainModel.SystemConfiguration.Enums;
using VELRITIX.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.DbController;
using OBROVIK.Utility.Ioc;
using DeviceQueries2;
using DeviceQueries3;

namespace VELRITIX.DataAccess.Data.Device;

/// <summary>
/// Implements IDeviceWorkerDataAccess on BaseDataAccess, whose Settings and ConnectionString are
/// the inputs to every controller and to the query provider created here.
/// </summary>
public class DeviceWorkerDataAccess : BaseDataAccess, IDeviceWorkerDataAccess
{
    /// <summary>
    /// Dependencies come from the IoC container as Lazy values, so each is resolved on the first
    /// .Value access rather than when the instance is built; the logger is read through the logger
    /// property below.
    /// </summary>
    protected readonly Lazy<ILogger<DeviceWorkerDataAccess>> lazyLogger =
        IoC.Instance().GetLazy<ILogger<DeviceWorkerDataAccess>>();

    /// <summary>
    /// Supplies the adaptor parameters checked in UpdateTonersGateway and the upgrading and
    /// configuring checks that override a reported device status.
    /// </summary>
    protected readonly Lazy<IDeviceDataAccess> deviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();

    /// <summary>
    /// Receives the document box quota from UpdateGeneralDeviceProperties together with that
    /// method's open controller.
    /// </summary>
    protected readonly Lazy<IDocumentBoxDataAccess> DocumentBoxDataAccess =
        IoC.Instance().GetLazy<IDocumentBoxDataAccess>();

    /// <summary>
    /// Read only in UpdateDeviceCertificates, to fetch the SCEP settings that decide whether SCEP
    /// certificates are deleted.
    /// </summary>
    private readonly Lazy<ISystemConfigurationDataAccess>
        systemConfigurationDataAccess = IoC.Instance().GetLazy<ISystemConfigurationDataAccess>();

    /// <summary>
    /// Backs IsPerioperativeSupported, which decides which statements and extra tables the update
    /// methods use.
    /// </summary>
    private readonly Lazy<IFeatureStateProvider> featureStateProvider = IoC.Instance().GetLazy<IFeatureStateProvider>();

    /// <summary>
    /// Source of the SQL text for the statements in this class; assigned once in the constructor
    /// and never replaced.
    /// </summary>
    private readonly QueryProvider2 workerQueryProvider;

    protected ILogger<DeviceWorkerDataAccess> logger => lazyLogger.Value;

    private ISystemConfigurationDataAccess SystemConfigurationDataAccess => systemConfigurationDataAccess.Value;

    /// <summary>
    /// Evaluated on every access, and each access calls GetFeatureState. One
    /// UpdateGeneralDeviceProperties call therefore reads the feature state twice, and a change
    /// between those reads can send its two branches different ways.
    /// </summary>
    private bool IsPerioperativeSupported =>
        featureStateProvider.Value.GetFeatureState().FeatureSet == FeatureSet.Perioperative;

    public DeviceWorkerDataAccess()
    {
        // The factory receives the three query types as type arguments plus Settings and returns
        // the provider that all later query-text calls go through.
        workerQueryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider2,
            MsSqlDeviceQueryProvider, FirebirdDeviceQueries>(Settings);
    }

    /// <summary>
    /// Opens its own controller and writes the location to the network interface row matched by
    /// device id and IP. It returns true only when exactly one row changed, so an unknown id and IP
    /// pair gives false.
    /// </summary>
    public bool UpdateDeviceLocation(string deviceId, string deviceIp, string location)
    {
        var result = false;
        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            result = UpdateDeviceSysLocation(deviceId, deviceIp, location, dbController);
        }

        return result;
    }

    /// <summary>
    /// Single-row update. Any count other than one, including zero for an unknown device, is logged
    /// as an error and reported as false.
    /// </summary>
    public bool UpdateDeviceAssetNumber(string deviceId, string assetNumber)
    {
        int effectedRows;
        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamBuilder.AssetNumberParams(dbController, deviceId, assetNumber);

            effectedRows = dbController.ExecuteNonQuery(workerQueryProvider.UpdateAssetNumber(),
                parameters);
        }

        if (effectedRows != 1)
        {
            logger.LogError("UpdateDeviceAssetNumber effectedRows != 1");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Same single-row rule as UpdateDeviceAssetNumber. A count of zero or more than one is logged
    /// and returns false.
    /// </summary>
    public bool UpdateDeviceWasteTonerStatus(string deviceId, WasteTonerStatus wasteTonerStatus)
    {
        int effectedRows;
        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamBuilder.WasteTonerParams(dbController, deviceId, wasteTonerStatus);

            effectedRows = dbController.ExecuteNonQuery(workerQueryProvider.UpdateWasteTonerBoxStatus(),
                parameters);
        }

        if (effectedRows != 1)
        {
            logger.LogError("UpdateDeviceWasteTonerStatus effectedRows != 1");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Stores toner levels per day. A new level row is inserted unless today's row already holds
    /// the same levels; in that case the existing row is updated, fully or, for discovery imports
    /// not via a local agent, only in the specified fields. Container names on the device are
    /// refreshed on every path, and prediction dates are handled last.
    /// </summary>
    public bool UpdateDeviceToners(string deviceId, Toners toners, DeviceUpdateAdditionalParams additionalParams)
    {
        // A null or empty id or null toners returns false before any connection is opened.
        if (string.IsNullOrEmpty(deviceId))
        {
            return false;
        }

        if (toners == null)
        {
            return false;
        }

        // The hashed id is used only in this method's debug log lines.
        var logDeviceId = LogProtector.Hash(deviceId);
        var result = true;

        // Both flags fall back to false when additionalParams is null, so callers without extra
        // parameters always take the full-update branch when today's levels are unchanged.
        var importFromDiscovery = additionalParams?.IsFromDiscovery ?? false;
        var isConnectedViaLda = additionalParams?.IsConnectedViaLocalDeviceAgent ?? false;

        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // Device ID
            var deviceIdParameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);

            // Returns false with no writes when the device row does not exist.
            if (!dbController.Select(workerQueryProvider.SelectDeviceIdById(), deviceIdParameters,
                    DeviceConverter.HasDeviceId))
            {
                return false;
            }

            // Device ID and added

            var parameters = DbParamBuilder.ForDayParams(dbController, deviceId, DateTime.UtcNow);

            // ForDayParams pairs the device id with the current UTC time, so the query can return
            // today's stored level row. The result is null when there is none.
            var oldToners = dbController.Select(workerQueryProvider.SelectTonerForDaySql(), parameters,
                DeviceConverter.ReadTonerLevelsRecord);

            // A new row is inserted when no row came back, its LastChecked is not today, or any
            // level differs. For example, yesterday's row with identical levels still gets a fresh
            // row, but a repeat report with identical levels later today reaches one of the update
            // branches below. That is why oldToners is non-null in those branches.
            if (oldToners is null || !DateTimeHelper.IsToday(oldToners.LastChecked) ||
                !TonersChangeDetector.AreTonerLevelsEqual(toners, oldToners))
            {
                // Device ID and added
                parameters = DbParamBuilder.TonerLevelParams(dbController, deviceId, toners);

                // The insert must add exactly one row to keep result true.
                var insertTonersCommandEffectedRows =
                    dbController.ExecuteNonQuery(workerQueryProvider.InsertTonerSql(),
                        parameters);

                result &= insertTonersCommandEffectedRows == 1;

                // Update Device with new Toner Status
                parameters = DbParamBuilder.TonerContainerParams(dbController, deviceId, toners);

                // Container names live on the device row and are written separately from the level
                // row; this must also affect exactly one row.
                var updateUpdateTonerStatusCommandEffectedRows =
                    dbController.ExecuteNonQuery(workerQueryProvider.UpdateTonerContainerNames(),
                        parameters);

                result &= updateUpdateTonerStatusCommandEffectedRows == 1;
            }

            // Condition for toners level limitation
            else if (importFromDiscovery && !isConnectedViaLda)
            {
                // Logged with the hashed id only.
                logger.LogDebug($"UpdateDeviceToners(). Device: {logDeviceId} - TonersSpecified: {toners}");

                // Device Toners
                parameters = DbParamBuilder.TonerLevelWithIdParams(dbController, oldToners.Priority, toners);

                // Collects the names of toner fields flagged as specified in the DeviceToners
                // group. The statement is then built from those names and applied to today's row,
                // identified through oldToners.Priority.
                var tonersProperties = DeviceFeatureCollector.GetTonerFeatureNames(toners, "DeviceToners");

                string updateDeviceTonersQuery = workerQueryProvider.BuildSqlFromParts(tonersProperties);
                logger.LogDebug($"UpdateDeviceToners(). Device: {logDeviceId} - Dynamic query: {updateDeviceTonersQuery}");

                // With no specified fields or an empty statement, nothing is written and result
                // becomes false, but the device-row step below still runs.
                if (tonersProperties.Count > 0 && !string.IsNullOrEmpty(updateDeviceTonersQuery))
                {
                    var updateDeviceCommandEffectedRows =
                       dbController.ExecuteNonQuery(updateDeviceTonersQuery, parameters);
                    result &= updateDeviceCommandEffectedRows == 1;
                }
                else
                {
                    result = false;
                }

                // Device
                parameters = DbParamBuilder.TonerContainerParams(dbController, deviceId, toners);

                // The same filtering is repeated for the Device group. The statement text comes
                // from FormatIdList over those names, and an empty name set again forces result to
                // false.
                var devicePropNames = DeviceFeatureCollector.GetTonerFeatureNames(toners, "Device");
                string updateDeviceDynamicQuery = workerQueryProvider.FormatIdList(devicePropNames);

                if (devicePropNames.Count > 0 && !string.IsNullOrEmpty(updateDeviceDynamicQuery))
                {
                    var updateDeviceCommandEffectedRows = dbController.ExecuteNonQuery(updateDeviceDynamicQuery, parameters);
                    result &= updateDeviceCommandEffectedRows == 1;
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                // Levels are unchanged today and the call is not a discovery import via the
                // partial path. The existing row, keyed by Priority, is rewritten with the full
                // level set, and then the container names are refreshed.
                parameters = DbParamBuilder.TonerLevelWithIdParams(dbController, oldToners.Priority, toners);

                var updateDeviceTonersCommandEffectedRows =
                    dbController.ExecuteNonQuery(workerQueryProvider.UpdateTonerSql(), parameters);
                result &= updateDeviceTonersCommandEffectedRows == 1;

                // Device
                parameters = DbParamBuilder.TonerContainerParams(dbController, deviceId, toners);

                var updateDeviceCommandEffectedRows =
                    dbController.ExecuteNonQuery(workerQueryProvider.UpdateTonerContainerNames(), parameters);

                result &= updateDeviceCommandEffectedRows == 1;
            }

            // Runs after whichever branch was taken, even when result is already false. It reuses
            // the device-id parameter array from the existence check, and its own writes never
            // change the value returned.
            UpdateTonerExchangePredictedDate(dbController, deviceIdParameters, deviceId, toners);
        }

        return result;
    }

    /// <summary>
    /// Gateway variant that keeps one latest toner row per device rather than one per day. It
    /// inserts only when the device has no row yet and otherwise updates the latest row.
    /// </summary>
    public bool UpdateTonersGateway(string deviceId, TonersGateway toners)
    {
        if (string.IsNullOrEmpty(deviceId))
        {
            return false;
        }

        if (toners == null)
        {
            return false;
        }

        // Jalrovik - If toner is empty - do nothing
        if (toners.Black == null && toners.Yellow == null && toners.Magenta == null && toners.Cyan == null)
        {
            // Consulted only when all four colour levels are null; for the brand tested below,
            // such an empty report is rejected before a connection is opened.
            var adaptorParams = deviceDataAccess.Value.GetDeviceAdaptorParams(deviceId);

            // The brand match is case-insensitive because of ToUpper. An IsLocalDeviceAgent of
            // null counts as not via a local agent, so only an explicit true lets an empty report
            // through for that brand. Other brands continue and store the null levels.
            if (!string.IsNullOrWhiteSpace(adaptorParams?.BrandName) &&
                (adaptorParams.BrandName.ToUpper().Equals("JALROVIK") && adaptorParams?.IsLocalDeviceAgent != true))
            {
                logger.LogDebug("Jalrovik toner levels are empty");
                return false;
            }
        }

        var result = true;
        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // Device ID
            var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);

            // A missing device row returns false before any toner write.
            if (!dbController.Select(workerQueryProvider.SelectDeviceIdById(), parameters,
                    DeviceConverter.HasDeviceId))
            {
                return false;
            }

            // Device ID
            var parameters1 = DbParamBuilder.DeviceIdParams(dbController, deviceId);

            // Unlike the daily query in UpdateDeviceToners, this reads the most recent row with no
            // date filter.
            var tonersLevel = dbController.Select(workerQueryProvider.SelectLatestTonerSql(), parameters1,
                DeviceConverter.ReadTonerLevelsRecord);

            logger.LogDebug($"tonersLevel={tonersLevel} added={tonersLevel?.LastChecked}");
            // First report for the device: insert a row and require one affected row.
            if (tonersLevel == null)
            {
                logger.LogDebug("Insert toners with new values");
                // Device ID and added
                var parameters2 = DbParamBuilder.TonerGatewayWithDeviceParams(dbController, deviceId, toners, null);

                var insertCommandEffectedRows =
                    dbController.ExecuteNonQuery(workerQueryProvider.InsertTonerUsageSql(), parameters2);

                result &= insertCommandEffectedRows == 1;
            }
            else
            {
                logger.LogDebug("Update toners");
                // Device ID
                var parameters2 = DbParamBuilder.TonerGatewayWithIdParams(dbController, tonersLevel.Priority, toners);

                // Updates the row whose Priority value was read back from the latest record.
                var updateCommandEffectedRows =
                    dbController.ExecuteNonQuery(workerQueryProvider.UpdateTonerUsageSql(), parameters2);

                result &= updateCommandEffectedRows == 1;
            }

            // Device
            var parameters3 = DbParamBuilder.TonerContainerParams(dbController, deviceId, toners);

            // Container names are updated on every path and must affect exactly one device row.
            var updateDeviceCommandEffectedRows =
                dbController.ExecuteNonQuery(workerQueryProvider.UpdateTonerContainerNames(), parameters3);
            result &= updateDeviceCommandEffectedRows == 1;

            // A TonersGateway is accepted where Toners is expected, so prediction handling is
            // shared with UpdateDeviceToners; the parameter array from the existence check is
            // passed along.
            UpdateTonerExchangePredictedDate(dbController, parameters, deviceId, toners);
        }

        return result;
    }

    /// <summary>
    /// Keeps toner exchange predictions current. It loads the latest stored predictions and lets
    /// TonerPredictionInfoHelper compare them with the incoming toners. Each new prediction is then
    /// inserted, and an update time is stamped on rows the helper marks as old. Row counts are not
    /// checked and no outcome is reported back.
    /// </summary>
    private void UpdateTonerExchangePredictedDate(IDbController dbController, IDbDataParameter[] parameters, string deviceId,
        Toners toners)
    {
        // Only the black predicted date gates the method; when it is null nothing happens, even if
        // other colours carry dates.
        if (toners.BlackExchangePredictedDate is null)
            return;

        var predictionList =
            new TonerPredictionInfoHelper(dbController.Select(workerQueryProvider.SelectLatestTonerPredictionSql(), parameters,
                DeviceConverter.ReadTonerPredictions));

        // NewPrediction holds the entries to insert, and OldToners holds the stored rows whose Id
        // values feed the time update.
        var result = predictionList.GetNewDeviceTonerPredictionInfos(toners);

        if (result.NewPrediction.Any())
        {
            foreach (var prediction in result.NewPrediction)
            {
                // Each prediction gets its own parameter set with the device id, and the insert's
                // row count is ignored.
                var newPredictionParameters = DbParamBuilder.TonerPredictionParams(dbController, deviceId, prediction);

                dbController.ExecuteNonQuery(workerQueryProvider.InsertTonerPredictionSql(), newPredictionParameters);
            }
        }
        
        if (result.OldToners.Any())
        {
            // Builds the query text for the collected ids together with its parameter array from
            // UpdateTonerPredictionTimeSql.
            IDbDataParameterForList dynamicQuery = DbParamBuilder.DeviceIdCollectionParams(dbController, result.OldToners.Select(d => d.Id), workerQueryProvider.UpdateTonerPredictionTimeSql());
            var deleteParams = dynamicQuery.ParametersArray.ToList();
            // updateTime with the current UTC time is appended after the id parameters, so the
            // array passed to the statement is the builder's parameters plus this one.
            deleteParams.Add(dbController.CreateParameter("updateTime", DateTime.UtcNow));
            dbController.ExecuteNonQuery(dynamicQuery.Query, deleteParams.ToArray());
        }
    }

    /// <summary>
    /// Applies a full property report over one shared controller. Each step's outcome is combined
    /// with &amp;=, which still evaluates the right side, so a failing step makes the result false
    /// without skipping any later step.
    /// </summary>
    public bool UpdateGeneralDeviceProperties(string deviceId,
        string deviceIp,
        GeneralDeviceExtractionProperties properties)
    {
        var result = true;
        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            // Device ID
            var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);

            // Returns false with no writes when the device row is missing.
            if (!dbController.Select(workerQueryProvider.SelectDeviceIdById(), parameters,
                    DeviceConverter.HasDeviceId))
            {
                return false;
            }

            // Device ID
            parameters = DbParamBuilder.GeneralPropertiesParams(dbController, deviceId, properties);
            // The general settings update must affect exactly one row.
            var updateCommandEffectedRows = dbController.ExecuteNonQuery(workerQueryProvider.UpdateDeviceSettings(),
                parameters);

            result &= updateCommandEffectedRows == 1;

            // Firmware
            result &= UpdateDeviceFirmware(deviceId, deviceIp, properties.Firmware, dbController);

            // Device Option Unit
            result &= UpdateDeviceOptionUnits(deviceId, properties.Units, dbController);

            // Device Media Input
            result &= UpdateDeviceMediaInputs(deviceId, properties.MediaInputs, dbController);

            // Device Maintenance Kit
            result &= UpdateDeviceMaintenanceKit(deviceId, properties.MaintenanceKit, dbController);
            
            // Device Capability
            result &= UpdateDeviceCapability(deviceId, properties.Capability, dbController);

            // Device Panel Messages
            result &= UpdateDevicePanelMessages(deviceId, properties.PanelMessages, dbController);
            
            // Device Memory
            if (properties.Memory != null)
            {
                // Device ID
                parameters = DbParamBuilder.MemoryParams(dbController, deviceId, properties.Memory);

                // Runs only when memory data is present; a null Memory leaves the stored memory
                // untouched and does not affect result.
                var deviceMemoryUpdateEffectedRows =
                    dbController.ExecuteNonQuery(
                        workerQueryProvider.UpsertDeviceMemorySql(), parameters);

                // Accepts -1 as well as 1, so an upsert for which the provider reports no row
                // count still counts as success; the same rule is used for capabilities.
                result &= deviceMemoryUpdateEffectedRows == 1 || deviceMemoryUpdateEffectedRows == -1;
            }

            // Device Status 
            var deviceStatus = properties.DeviceStatus;
            // Upgrading takes precedence over Configuring, and either replaces the status the
            // device reported. For example, a device reporting any status while IsUpgrading is
            // true is stored as Upgrading, even if IsConfiguring is also true.
            if (deviceDataAccess.Value.IsUpgrading(deviceId))
            {
                deviceStatus = DeviceStatus.Upgrading;
            }
            else if (deviceDataAccess.Value.IsConfiguring(deviceId))
            {
                deviceStatus = DeviceStatus.Configuring;
            }

            // With the Perioperative feature set only the status is written, through
            // UpdateStatusIfChanged, and one affected row is required. Otherwise the registration
            // URL is written first, followed by the status and registration flag.
            if (IsPerioperativeSupported)
            {
                // Device ID and Device status
                parameters = DbParamBuilder.DeviceStatusParams(dbController, deviceId, deviceStatus);
                var updateDeviceStatus =
                    dbController.ExecuteNonQuery(workerQueryProvider.UpdateStatusIfChanged(), parameters);

                result &= updateDeviceStatus == 1;
            }
            else
            {
                // Device ID and Register URL
                parameters = DbParamBuilder.ServerUrlParams(dbController, deviceId, properties.RegisterationServerUrl);
                // The URL update's row count is only logged as a warning and does not feed result.
                var updateRegistrationCommandEffectedRows =
                    dbController.ExecuteNonQuery(workerQueryProvider.UpdateServerUrl(), parameters);
                logger.LogWarning(
                    $"UpdateGeneralDeviceProperties(): Update registration URL for device = {LogProtector.Hash(deviceId)}. Affected rows = {updateRegistrationCommandEffectedRows}");

                // Device ID, Device Status, Registration Status
                parameters = DbParamBuilder.DeviceStatusRegistrationParams(dbController, deviceId, deviceStatus, properties.IsRegistered);
                // In this branch only this count decides result.
                updateRegistrationCommandEffectedRows = dbController.ExecuteNonQuery(workerQueryProvider.UpdateStatusAndRegistration(), parameters);
                result &= updateRegistrationCommandEffectedRows == 1;
            }
            // Device IP and Hostname
            result &= UpdateDeviceHostName(deviceId, deviceIp, properties.HostName, dbController);

            // Device IP and SysLocation
            result &= UpdateDeviceSysLocation(deviceId, deviceIp, properties.SysLocation, dbController);

            // Device WiFi Info
            result &= UpdateDeviceWireless(deviceId, properties.Wireless, dbController);

            // The quota is written only when a value is present, on the shared controller, and its
            // outcome is not part of result.
            if (properties.DocumentBoxMaxQuota.HasValue)
            {
                DocumentBoxDataAccess.Value.UpdateDeviceInfo(deviceId, properties.DocumentBoxMaxQuota.Value, dbController);
            }

            // The feature state is read again here. Each helper below clears its table for the
            // device and rewrites it from the report, returning true for a null or empty input.
            if (IsPerioperativeSupported)
            {
                result &= UpdateDeviceNetworkInfo(deviceId, properties.NetworkInfo, dbController);
                result &= UpdateDevicePeripheralProperties(deviceId, properties, dbController);
                result &= UpdateSupportedPolicyManagerFunctions(deviceId, properties.SupportedPolicyManagerFunctions,
                    dbController);
                result &= UpdateEmulationInfos(deviceId, properties.EmulationInfos, dbController);
                result &= UpdatePerioperativeSerialNumberInfos(deviceId, properties.OptionSerialNumberInfo, dbController);
                result &= UpdateSupportedRemoteMaintenanceFeatures(deviceId, properties.SupportedRemoteMaintenanceFeatures, dbController);
                result &= UpdateUsbDevicesInfo(deviceId, properties.UsbDevicesInfo, dbController);
                result &= UpdateDefaultUnits(deviceId, properties.DefaultUnits, dbController);

                // These two public overloads repeat their own device existence check before
                // replacing rows.
                result &= UpdateHyPASApplications(deviceId, properties.HyPasApplications, dbController);
                result &= UpdateOptionalFunctions(deviceId, properties.OptionalFunctions, dbController);
            }

            // The last seen time is stamped after all other steps and must affect exactly one row.
            result &= UpdateLastSeenTime(deviceId, dbController);
        }

        return result;
    }

    /// <summary>
    /// Discovery imports not via a local agent go to the extended overload, which writes only
    /// specified firmware fields. Otherwise the cast to DeviceFirmware changes the static type, so
    /// overload resolution picks the full upsert overload instead of the extended one.
    /// </summary>
    public bool UpdateDeviceFirmware(string deviceId, string deviceIp, DeviceFirmwareExtended firmware,
        DeviceUpdateAdditionalParams additionalParams)
    {
        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var importFromDiscovery = additionalParams?.IsFromDiscovery ?? false;
            var isConnectedViaLda = additionalParams?.IsConnectedViaLocalDeviceAgent ?? false;

            if (importFromDiscovery && !isConnectedViaLda)
            {
                return UpdateDeviceFirmware(deviceId, deviceIp, firmware, dbController);
            }

            return UpdateDeviceFirmware(deviceId, deviceIp, firmware as DeviceFirmware, dbController);
        }
    }

    /// <summary>
    /// Wraps the private replace-all overload with its own controller, which is disposed when the
    /// call returns.
    /// </summary>
    public bool UpdateDeviceOptionUnits(string deviceId, IEnumerable<DeviceOptionUnit> units)
    {
        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            return UpdateDeviceOptionUnits(deviceId, units, dbController);
        }
    }

    /// <summary>
    /// Same wrapper pattern; the controller is disposed after the private overload returns.
    /// </summary>
    public bool UpdateDevicePanelMessages(string deviceId, IEnumerable<string> panelMessages)
    {
        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            return UpdateDevicePanelMessages(deviceId, panelMessages, dbController);
        }
    }

    /// <summary>
    /// Same wrapper pattern, returning the private overload's result after the controller is
    /// disposed.
    /// </summary>
    public bool UpdateDeviceMediaInputs(string deviceId, IEnumerable<DeviceMediaInput> mediaInputs)
    {
        bool result;
        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            result = UpdateDeviceMediaInputs(deviceId, mediaInputs, dbController);
        }

        return result;
    }

    /// <summary>
    /// Same wrapper pattern for maintenance kits.
    /// </summary>
    public bool UpdateDeviceMaintenanceKit(string deviceId, IEnumerable<DeviceMaintenanceKit> maintenanceKit)
    {
        bool result;
        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            result = UpdateDeviceMaintenanceKit(deviceId, maintenanceKit, dbController);
        }

        return result;
    }

    /// <summary>
    /// Routes capabilities the way UpdateDeviceFirmware routes firmware. The boolean from
    /// UpdateDeviceCapability on the full path is dropped because this method returns nothing.
    /// </summary>
    public void InsertOrUpdateDeviceCapabilities(string deviceId, DeviceCapabilityExtended deviceCapability,
        DeviceUpdateAdditionalParams additionalParams)
    {
        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var importFromDiscovery = additionalParams?.IsFromDiscovery ?? false;
            var isConnectedViaLda = additionalParams?.IsConnectedViaLocalDeviceAgent ?? false;

            if (importFromDiscovery && !isConnectedViaLda)
            {
                InsertOrUpdateDeviceCapabilities(deviceId, deviceCapability, dbController);
                return;
            }

            UpdateDeviceCapability(deviceId, deviceCapability as DeviceCapability, dbController);
        }
    }

    /// <summary>
    /// Per-day counter storage that mirrors UpdateDeviceToners. It inserts unless today's row holds
    /// equal counters and otherwise updates that row by its Id. It returns true only when exactly
    /// one row was inserted or updated.
    /// </summary>
    public bool InsertOrUpdateAddedTimeDeviceCounters(string deviceId, DeviceCounters counters,
        DeviceUpdateAdditionalParams additionalParams)
    {
        var logDeviceId = LogProtector.Hash(deviceId);
        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamBuilder.ForDayParams(dbController, deviceId, DateTime.UtcNow);
            // Today's counter row for the device, or null when none exists.
            var oldCounters = dbController.Select(workerQueryProvider.GetDeviceCounterForDayQuery(), parameters,
                DeviceConverter.ReadCounterModel);

            int effectedRows;

            // For example, no row, or yesterday's row with identical counters, leads to an insert;
            // identical counters already stored today lead to an update of that row.
            if (oldCounters is null || !DateTimeHelper.IsToday(oldCounters.Added) ||
                !CounterComparer.AreCountersEqual(counters, oldCounters))
            {
                parameters = DbParamBuilder.CountersExtraParams(dbController, deviceId, counters);
                effectedRows = dbController.ExecuteNonQuery(workerQueryProvider.InsertDeviceCounterQuery(),
                    parameters);
            }
            else
            {
                var importFromDiscovery = additionalParams?.IsFromDiscovery ?? false;
                var isConnectedViaLda = additionalParams?.IsConnectedViaLocalDeviceAgent ?? false;

                // Built once before the branch so that both update paths share the Id-keyed
                // parameter set.
                parameters = DbParamBuilder.CountersWithIdParams(dbController, deviceId, oldCounters.Id, counters);

                if (importFromDiscovery && !isConnectedViaLda)
                {
                    // Partial update over the specified counter fields only. For example, a
                    // discovery report with no specified counter fields gives an empty list,
                    // effectedRows becomes 0, and the method returns false without writing.
                    var properties = DeviceFeatureCollector.GetCounterFeatureNames(counters);

                    if (properties.Count > 0)
                    {
                        var dynamicQuery = workerQueryProvider.BuildQueryText(properties);

                        effectedRows = dbController.ExecuteNonQuery(dynamicQuery, parameters);
                    }
                    else
                    {
                        effectedRows = 0;
                    }
                }
                else
                {
                    // Full update of today's row through the fixed update statement.
                    effectedRows = dbController.ExecuteNonQuery(workerQueryProvider.GetUpdateQuery(),
                        parameters);
                }
            }

            return effectedRows == 1;
        }
    }

    /// <summary>
    /// Gateway variant that keeps a single latest counter row per device. It inserts when none
    /// exists and otherwise updates the latest row by its Id.
    /// </summary>
    public bool InsertOrUpdateAddedTimeDeviceCounters(string deviceId, DeviceCountersGateway counters)
    {
        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
            // Reads the most recent counter row with no date filter, unlike the daily lookup in
            // the other overload.
            var oldCounters = dbController.Select(workerQueryProvider.GetLatestDeviceCounterQuery(), parameters,
                DeviceConverter.ReadCounterModelGateway);

            logger.LogDebug($"oldCounters={oldCounters} added={oldCounters?.Added}");
            int effectedRows;
            if (oldCounters == null)
            {
                logger.LogDebug($"Insert counters with new values");
                parameters = DbParamBuilder.CountersGatewayParams(dbController, deviceId, counters, null);
                effectedRows = dbController.ExecuteNonQuery(workerQueryProvider.GetInsertQuery(), parameters);
            }
            else
            {
                logger.LogDebug($"Update counters");
                parameters = DbParamBuilder.CountersGatewayWithIdParams(dbController, deviceId, oldCounters.Id, counters);
                effectedRows = dbController.ExecuteNonQuery(workerQueryProvider.UpdateDeviceCounterSql(), parameters);
            }

            return effectedRows == 1;
        }
    }

    /// <summary>
    /// Returns whatever ReadTotalTotal produces from the latest-counter query; the value is
    /// nullable and is passed through unchanged.
    /// </summary>
    public long? GetDeviceLatestTotalPageCount(string deviceId)
    {
        long? totalPageCount;
        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);

            totalPageCount = dbController.Select(workerQueryProvider.GetLatestTotalTotalQuery(), parameters,
                DeviceConverter.ReadTotalTotal);
        }

        return totalPageCount;
    }

    /// <summary>
    /// Replaces the device's certificate set. After checking that the device exists, it deletes the
    /// stored certificates and then inserts each supplied one. It returns false at the first insert
    /// that does not add exactly one row, which skips the remaining certificates and the SCEP step.
    /// </summary>
    public bool UpdateDeviceCertificates(string deviceId, IEnumerable<DeviceCertificate> certificates)
    {
        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
            if (!dbController.Select(workerQueryProvider.SelectDeviceIdById(), parameters,
                    DeviceConverter.HasDeviceId))
            {
                return false;
            }

            // The delete's row count is not checked, so a device with no stored certificates
            // proceeds normally.
            dbController.ExecuteNonQuery(workerQueryProvider.DeleteDeviceCertificatesSql(), parameters);
            foreach (var certificate in certificates)
            {
                var deviceCertificateParameters = DbParamBuilder.CertificateParams(dbController, deviceId, certificate);
                if (dbController.ExecuteNonQuery(workerQueryProvider.InsertDeviceCertificatesSql(),
                        deviceCertificateParameters) != 1)
                {
                    return false;
                }
            }

            // The cast selects the GetValue overload from the OBROVIK interface. A missing setting
            // skips the SCEP cleanup.
            var scepSettings = ((OBROVIK.DataAccess.Data.Abstract.ISystemConfigurationDataAccess)SystemConfigurationDataAccess).GetValue<ScepSettings>("scepSettings");
            if (scepSettings != null)
            {
                // SCEP certificates for the device are deleted only when the server type is not
                // OtherNdes and auto-renew is enabled; every other combination leaves them in
                // place.
                if (!scepSettings.ServerType.Equals(ScepServerType.OtherNdes))
                {
                    if (scepSettings.EnableAutoRenew.Equals(true))
                    {
                        dbController.ExecuteNonQuery(workerQueryProvider.DeleteScepCertificatesForDeviceSql(), parameters);
                    }
                }
            }

            // Returns true after all inserts, including when the supplied collection was empty.
            return true;
        }
    }

    /// <summary>
    /// Wraps the controller-taking overload with its own controller.
    /// </summary>
    public bool UpdateHyPASApplications(string deviceId, IEnumerable<HyPASApplication> applications)
    {
        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            return UpdateHyPASApplications(deviceId, applications, dbController);
        }
    }

    /// <summary>
    /// Wraps the controller-taking overload with its own controller.
    /// </summary>
    public bool UpdateOptionalFunctions(string deviceId, IEnumerable<OptionalFunction> optionalFunctions)
    {
        using (var dbController = DatabaseFactory.CreateController(Settings, ConnectionString))
        {
            return UpdateOptionalFunctions(deviceId, optionalFunctions, dbController);
        }
    }

    /// <summary>
    /// Public so that a caller can share its controller, as UpdateGeneralDeviceProperties does.
    /// After the existence check all stored rows are deleted, so a null or empty collection leaves
    /// the device with none and returns true. A failed insert sets result false, but later inserts
    /// still run.
    /// </summary>
    public bool UpdateOptionalFunctions(string deviceId, IEnumerable<OptionalFunction> optionalFunctions,
        IDbController dbController)
    {
        var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
        if (!dbController.Select(workerQueryProvider.SelectDeviceIdById(), parameters,
                DeviceConverter.HasDeviceId))
        {
            return false;
        }

        parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
        dbController.ExecuteNonQuery(workerQueryProvider.DeleteOptionalFunctionsSql(), parameters);

        var result = true;
        if (optionalFunctions != null)
        {
            foreach (var optionalFunction in optionalFunctions)
            {
                var optionalFunctionParameters = DbParamBuilder.OptionalFunctionParams(dbController, deviceId, optionalFunction);
                var optionalFunctionEffectedCount =
                    dbController.ExecuteNonQuery(workerQueryProvider.InsertOptionalFunctionsSql(),
                        optionalFunctionParameters);
                if (optionalFunctionEffectedCount != 1)
                {
                    result = false;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Same replace-all rule as UpdateOptionalFunctions. A missing device returns false before the
    /// delete, and each insert must add one row for result to stay true.
    /// </summary>
    public bool UpdateHyPASApplications(string deviceId, IEnumerable<HyPASApplication> applications,
        IDbController dbController)
    {
        var result = true;

        var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
        if (!dbController.Select(workerQueryProvider.SelectDeviceIdById(), parameters,
                DeviceConverter.HasDeviceId))
        {
            return false;
        }

        parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
        dbController.ExecuteNonQuery(workerQueryProvider.DeleteHyPASApplications(), parameters);

        if (applications != null)
        {
            foreach (var application in applications)
            {
                var collectionParameter = DbParamBuilder.HyPasApplicationParams(dbController, deviceId, application);
                var collectionEffectedCount =
                    dbController.ExecuteNonQuery(
                        workerQueryProvider.InsertHyPASApplication(), collectionParameter);
                result &= collectionEffectedCount == 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Stamps the last seen time; only a single affected row counts as success.
    /// </summary>
    private bool UpdateLastSeenTime(string deviceId, IDbController dbController)
    {
        var parameters = DbParamBuilder.LastSeenParams(dbController, deviceId);

        var effectedRows = dbController.ExecuteNonQuery(workerQueryProvider.UpdateLastSeen(),
            parameters);
        logger.LogDebug(
            $@"UpdateLastSeenTime(): Last seen time updated for a device {deviceId}. Current time UTC = [{DateTime.UtcNow}]. Affected rows = {effectedRows}");

        return effectedRows == 1;
    }

    /// <summary>
    /// Full firmware write. The upsert's count decides the result with at least one row required,
    /// while the NIC firmware update reuses the same parameters and its count is ignored.
    /// </summary>
    private bool UpdateDeviceFirmware(string deviceId, string deviceIp, DeviceFirmware firmware,
        IDbController dbController)
    {
        var parameters = DbParamBuilder.FirmwareParams(dbController, deviceId, deviceIp, firmware);

        var rows = dbController.ExecuteNonQuery(workerQueryProvider.UpsertDeviceFirmwareSql(), parameters);

        dbController.ExecuteNonQuery(workerQueryProvider.UpdateNicFirmwareSql(), parameters);
        return rows >= 1;
    }

    /// <summary>
    /// Partial firmware write. Only fields flagged as specified go into the statement from
    /// BuildFirmwareStatement, and the NIC update runs only when NicFirmwareSpecified is set.
    /// </summary>
    private bool UpdateDeviceFirmware(string deviceId, string deviceIp, DeviceFirmwareExtended firmware,
        IDbController dbController)
    {
        // Parameters are built from the base type, so both firmware paths bind the same parameter
        // set; only the statement text differs.
        var parameters = DbParamBuilder.FirmwareParams(dbController, deviceId, deviceIp, firmware as DeviceFirmware);
        var properties = DeviceFeatureCollector.GetFirmwareFeatureNames(firmware);
        var query = workerQueryProvider.BuildFirmwareStatement(properties);

        var rows = dbController.ExecuteNonQuery(query, parameters);

        if (firmware.NicFirmwareSpecified)
        {
            dbController.ExecuteNonQuery(workerQueryProvider.UpdateNicFirmwareSql(), parameters);
        }

        return rows >= 1;
    }

    /// <summary>
    /// Replace-all for option units, with no existence check. A null collection clears the stored
    /// units and returns true, and each insert must add one row.
    /// </summary>
    private bool UpdateDeviceOptionUnits(string deviceId, IEnumerable<DeviceOptionUnit> units,
        IDbController dbController)
    {
        var result = true;
        var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);

        dbController.ExecuteNonQuery(workerQueryProvider.DeleteOptionUnits(), parameters);

        if (units != null)
        {
            foreach (var unit in units)
            {
                var collectionParameter = DbParamBuilder.OptionUnitParams(dbController, deviceId, unit);

                var collectionEffectedCount =
                    dbController.ExecuteNonQuery(workerQueryProvider.InsertOptionUnit(),
                        collectionParameter);

                result &= collectionEffectedCount == 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Deletes the device's stored panel messages, then inserts each message as its own row and
    /// requires one affected row per insert.
    /// </summary>
    private bool UpdateDevicePanelMessages(string deviceId, IEnumerable<string> panelMessages,
        IDbController dbController)
    {
        var result = true;

        var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);

        dbController.ExecuteNonQuery(workerQueryProvider.DeletePanelMessage(), parameters);

        foreach (var panelMessage in panelMessages)
        {
            var collectionParameter = DbParamBuilder.PanelMessageParams(dbController, deviceId, panelMessage);

            var collectionEffectedCount =
                dbController.ExecuteNonQuery(workerQueryProvider.InsertPanelMessage(), collectionParameter);

            result &= collectionEffectedCount == 1;
        }

        return result;
    }

    /// <summary>
    /// Replace-all for media inputs. A null collection clears them and returns true, and a failed
    /// insert makes result false while the remaining inserts still run.
    /// </summary>
    private bool UpdateDeviceMediaInputs(string deviceId, IEnumerable<DeviceMediaInput> mediaInputs,
        IDbController dbController)
    {
        var result = true;

        var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
        dbController.ExecuteNonQuery(workerQueryProvider.DeleteMediaInputs(), parameters);

        if (mediaInputs != null)
        {
            foreach (var mediaInput in mediaInputs)
            {
                var collectionParameter = DbParamBuilder.MediaInputParams(dbController, deviceId, mediaInput);

                var mediaInputsCollectionEffectedCount =
                    dbController.ExecuteNonQuery(workerQueryProvider.InsertMediaInput(),
                        collectionParameter);

                result &= mediaInputsCollectionEffectedCount == 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Replace-all for maintenance kits with the same null and failure rules as media inputs.
    /// </summary>
    private bool UpdateDeviceMaintenanceKit(string deviceId, IEnumerable<DeviceMaintenanceKit> maintenanceKit,
        IDbController dbController)
    {
        var result = true;

        var parameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);
        dbController.ExecuteNonQuery(workerQueryProvider.DeleteMaintenanceKits(), parameters);

        if (maintenanceKit != null)
        {
            foreach (var maintenance in maintenanceKit)
            {
                var collectionParameter = DbParamBuilder.MaintenanceKitParams(dbController, deviceId, maintenance);

                var maintenanceKitCollectionEffectedCount =
                    dbController.ExecuteNonQuery(workerQueryProvider.InsertMaintenanceKit(),
                        collectionParameter);

                result &= maintenanceKitCollectionEffectedCount == 1;
            }
        }

        return result;
    }

    /// <summary>
    /// A null capability returns false without writing, so a report without capability data makes
    /// UpdateGeneralDeviceProperties return false. With the Perioperative feature set the partial
    /// upsert statement is used.
    /// </summary>
    private bool UpdateDeviceCapability(string deviceId, DeviceCapability deviceCapability, IDbController dbController)
    {
        if (deviceCapability != null)
        {
            var parameters = DbParamBuilder.CapabilityParams(dbController, deviceId, deviceCapability);

            var result =
                dbController.ExecuteNonQuery(
                    IsPerioperativeSupported
                        ? workerQueryProvider.UpsertDeviceCapabilityPartialSql()
                        : workerQueryProvider.UpsertDeviceCapabilitySql(), parameters);

            // Both 1 and -1 count as success, matching the memory upsert rule.
            return result == 1 || result == -1;
        }

        return false;
    }

    /// <summary>
    /// Capability write for discovery imports. A null capability does nothing, and the outcome is
    /// never returned.
    /// </summary>
    private void InsertOrUpdateDeviceCapabilities(string deviceId, DeviceCapabilityExtended deviceCapability,
        IDbController dbController)
    {
        var logDeviceId = LogProtector.Hash(deviceId);
        if (deviceCapability == null)
        {
            return;
        }

        var parameters = DbParamBuilder.CapabilityParams(dbController, deviceId, deviceCapability as DeviceCapability);

        // The Perioperative feature set takes the partial upsert with the full parameter set and
        // skips the specified-field filtering below.
        if (IsPerioperativeSupported)
        {
            dbController.ExecuteNonQuery(workerQueryProvider.UpsertDeviceCapabilityPartialSql(), parameters);
            return;
        }

        // No specified fields, or an empty built statement, means no write at all.
        var properties = DeviceFeatureCollector.GetCapabilityFeatureNames(deviceCapability);

        if (properties.Count == 0)
        {
            return;
        }

        var query = workerQueryProvider.BuildCapabilityStatement(properties);
        if (string.IsNullOrEmpty(query))
        {
            return;
        }

        dbController.ExecuteNonQuery(query, parameters);
    }

    /// <summary>
    /// A null or whitespace host name skips the write and reports true. Otherwise at least one
    /// network interface row matched by id and IP must change.
    /// </summary>
    private bool UpdateDeviceHostName(string deviceId, string deviceIp, string hostName, IDbController dbController)
    {
        var result = true;
        if (!string.IsNullOrWhiteSpace(hostName))
        {
            var parameters = DbParamBuilder.DeviceHostParams(dbController, deviceId, deviceIp, hostName);
            var hostAffectedRows = dbController.ExecuteNonQuery(workerQueryProvider.UpdateNetworkInterfaceHostSql(),
                parameters);

            result &= hostAffectedRows >= 1;
            logger.LogDebug(
                $"UpdateDeviceHostName(): ID = {deviceId}, IP = {deviceIp}, host name = {hostName}, affected rows = {hostAffectedRows}");
        }

        return result;
    }

    /// <summary>
    /// Unlike the host name, an empty location is still written. Exactly one interface row must
    /// change for true.
    /// </summary>
    private bool UpdateDeviceSysLocation(string deviceId, string deviceIp, string sysLocation,
        IDbController dbController)
    {
        var parameters = DbParamBuilder.DeviceLocationParams(dbController, deviceId, deviceIp, sysLocation);
        var affectedRows =
            dbController.ExecuteNonQuery(workerQueryProvider.UpdateNetworkInterfaceLocation(), parameters);

        logger.LogDebug(
            $"UpdateDeviceSysLocation(): ID = {deviceId}, IP = {deviceIp}, sysLocation = {sysLocation}, affected rows = {affectedRows}");

        return affectedRows == 1;
    }

    /// <summary>
    /// Null wireless data reports true without writing; otherwise at least one row must change.
    /// </summary>
    private bool UpdateDeviceWireless(string deviceId, DeviceWirelessProperties wireless, IDbController dbController)
    {
        var result = true;
        if (wireless != null)
        {
            var parameters = DbParamBuilder.WirelessParams(dbController, deviceId, wireless);

            var wirelessAffectedRows =
                dbController.ExecuteNonQuery(workerQueryProvider.UpdateWifiStatusSql(), parameters);

            result &= wirelessAffectedRows >= 1;
        }

        return result;
    }

    /// <summary>
    /// Null network info reports true without writing. Otherwise the network row is upserted and
    /// must affect exactly one row, and then the WiFi client list is replaced.
    /// </summary>
    private bool UpdateDeviceNetworkInfo(string deviceId, NetworkInfo network, IDbController dbController)
    {
        if (network == null)
        {
            return true;
        }

        var result = true;
        var parameters = DbParamBuilder.NetworkInfoParams(dbController, deviceId, network);
        var networkAffectedRows = dbController.ExecuteNonQuery(
            workerQueryProvider.GetDeviceNetworkUpsert(), parameters);

        result &= networkAffectedRows == 1;

        var deleteWiFiClientsCommandParameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);

        // Clients are cleared whenever network info is present, so a report with no clients leaves
        // the device with none.
        dbController.ExecuteNonQuery(workerQueryProvider.GetWiFiClientDelete(),
            deleteWiFiClientsCommandParameters);

        if (network.WiFiInfo?.Clients != null && network.WiFiInfo.Clients.Count > 0)
        {
            foreach (var client in network.WiFiInfo.Clients)
            {
                var collectionParameter = DbParamBuilder.WiFiClientParams(dbController, deviceId, client);
                var collectionEffectedCount =
                    dbController.ExecuteNonQuery(workerQueryProvider.GetWiFiClientInsert(), collectionParameter);

                result &= collectionEffectedCount == 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Null properties report true. Otherwise the peripheral data is built by FieryParams from the
    /// whole property set and upserted, and exactly one row must be affected.
    /// </summary>
    private bool UpdateDevicePeripheralProperties(string deviceId, GeneralDeviceExtractionProperties deviceProperties,
        IDbController dbController)
    {
        if (deviceProperties == null)
        {
            return true;
        }

        var parameters = DbParamBuilder.FieryParams(dbController, deviceId, deviceProperties);
        var peripheralsAffectedRows = dbController.ExecuteNonQuery(
            workerQueryProvider.GetFunctionalityUpsert(), parameters);

        var result = peripheralsAffectedRows == 1;

        return result;
    }

    /// <summary>
    /// The delete runs before the empty check, so a null or empty list clears the device's stored
    /// functions and still returns true.
    /// </summary>
    private bool UpdateSupportedPolicyManagerFunctions(string deviceId, List<int> policyManagerFunctions,
        IDbController dbController)
    {
        var deleteCommandParameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);

        dbController.ExecuteNonQuery(workerQueryProvider.GetPolicyFunctionDelete(),
            deleteCommandParameters);

        if (policyManagerFunctions == null || policyManagerFunctions.Count < 1)
        {
            return true;
        }

        var result = true;
        foreach (var policyManagerFunction in policyManagerFunctions)
        {
            var collectionParameter = DbParamBuilder.FunctionTypeParams(dbController, deviceId, policyManagerFunction);
            var collectionEffectedCount =
                dbController.ExecuteNonQuery(workerQueryProvider.GetPolicyFunctionInsert(),
                    collectionParameter);

            result &= collectionEffectedCount == 1;
        }

        return result;
    }

    /// <summary>
    /// Emulation infos follow the same order: clear the device's rows first, then return true for
    /// nothing to insert or require one row per insert.
    /// </summary>
    private bool UpdateEmulationInfos(string deviceId, List<EmulationInfo> emulationInfos, IDbController dbController)
    {
        var deleteCommandParameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);

        dbController.ExecuteNonQuery(workerQueryProvider.GetEmulationInfoDelete(), deleteCommandParameters);

        if (emulationInfos == null || emulationInfos.Count < 1)
        {
            return true;
        }

        var result = true;

        foreach (var emulationInfo in emulationInfos)
        {
            var collectionParameter = DbParamBuilder.EmulationParams(dbController, deviceId, emulationInfo);
            var collectionEffectedCount =
                dbController.ExecuteNonQuery(workerQueryProvider.GetEmulationInfoInsert(), collectionParameter);

            result &= collectionEffectedCount == 1;
        }

        return result;
    }

    /// <summary>
    /// Option serial numbers are cleared unconditionally, then rebuilt; each insert must add one
    /// row for result to stay true.
    /// </summary>
    private bool UpdatePerioperativeSerialNumberInfos(string deviceId, List<OptionSnInfo> optionSnInfos,
        IDbController dbController)
    {
        var deleteCommandParameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);

        dbController.ExecuteNonQuery(workerQueryProvider.GetOptionSerialNumberDelete(),
            deleteCommandParameters);

        if (optionSnInfos == null || optionSnInfos.Count < 1)
        {
            return true;
        }

        var result = true;
        foreach (var optionSnInfo in optionSnInfos)
        {
            var collectionParameter = DbParamBuilder.OptionSnParams(dbController, deviceId, optionSnInfo);
            var collectionEffectedCount =
                dbController.ExecuteNonQuery(workerQueryProvider.GetOptionSerialNumberInsert(),
                    collectionParameter);

            result &= collectionEffectedCount == 1;
        }

        return result;
    }

    /// <summary>
    /// Same clear-then-insert pattern for remote maintenance feature codes; an empty list leaves
    /// none stored and reports true.
    /// </summary>
    private bool UpdateSupportedRemoteMaintenanceFeatures(string deviceId, List<int> remoteMaintenanceFeatures,
        IDbController dbController)
    {
        var deleteCommandParameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);

        dbController.ExecuteNonQuery(workerQueryProvider.GetRemoteMaintenanceFeatureDelete(),
            deleteCommandParameters);

        if (remoteMaintenanceFeatures == null || remoteMaintenanceFeatures.Count < 1)
        {
            return true;
        }

        var result = true;
        foreach (var remoteMaintenanceFeature in remoteMaintenanceFeatures)
        {
            var collectionParameter = DbParamBuilder.FeatureTypeParams(dbController, deviceId, remoteMaintenanceFeature);
            var collectionEffectedCount =
                dbController.ExecuteNonQuery(
                    workerQueryProvider.GetRemoteMaintenanceFeatureInsert(), collectionParameter);

            result &= collectionEffectedCount == 1;
        }

        return result;
    }

    /// <summary>
    /// USB device entries are cleared and reinserted one integer per row, and a failed insert makes
    /// result false without stopping the loop.
    /// </summary>
    private bool UpdateUsbDevicesInfo(string deviceId, List<int> usbDevicesInfo, IDbController dbController)
    {
        var deleteCommandParameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);

        dbController.ExecuteNonQuery(workerQueryProvider.GetUsbDeviceDelete(), deleteCommandParameters);

        if (usbDevicesInfo == null || usbDevicesInfo.Count < 1)
        {
            return true;
        }

        var result = true;
        foreach (var item in usbDevicesInfo)
        {
            var collectionParameter = DbParamBuilder.UsbDeviceTypeParams(dbController, deviceId, item);
            var collectionEffectedCount =
                dbController.ExecuteNonQuery(workerQueryProvider.GetUsbDeviceInsert(), collectionParameter);

            result &= collectionEffectedCount == 1;
        }

        return result;
    }

    /// <summary>
    /// Default units are replaced the same way: delete first, then insert each entry, requiring
    /// exactly one affected row per insert.
    /// </summary>
    private bool UpdateDefaultUnits(string deviceId, List<DefaultUnit> defaultUnits, IDbController dbController)
    {
        var deleteCommandParameters = DbParamBuilder.DeviceIdParams(dbController, deviceId);

        dbController.ExecuteNonQuery(workerQueryProvider.GetDefaultUnitDelete(), deleteCommandParameters);

        if (defaultUnits == null || defaultUnits.Count < 1)
        {
            return true;
        }

        var result = true;
        foreach (var item in defaultUnits)
        {
            var collectionParameter = DbParamBuilder.DefaultUnitParams(dbController, deviceId, item);
            var collectionEffectedCount =
                dbController.ExecuteNonQuery(workerQueryProvider.GetDefaultUnitInsert(), collectionParameter);

            result &= collectionEffectedCount == 1;
        }

        return result;
    }
}

/*
 * Declares, as an abstract contract, every piece of query text the device data layer draws on,
 * from device rows, statuses and connection settings to alerts, toners, counters, certificates and
 * offline logs. Each member is either an abstract get-only string property or an abstract method
 * returning a string, so a concrete subclass decides the exact text for its database. Most members
 * take no input and can return fixed text. A few methods take a column list, paging numbers or a
 * parameter string, and their text can change from call to call. Because every member is abstract,
 * adding one here requires an override in every concrete subclass before the code compiles.
 */
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.Device.Query
{
    /// <summary>
    /// Implements IQueryProviderType but leaves every member abstract, so it can't be instantiated
    /// itself. Internal abstract members can only be overridden inside the same assembly, or one
    /// granted access through InternalsVisibleTo.
    /// </summary>
    internal abstract class QueryProvider : IQueryProviderType
    {
        /// <summary>
        /// Get-only properties let an override return constant text or build it on each read.
        /// Nothing in this contract promises the same string on every access.
        /// </summary>
        internal abstract string SelectDeviceId { get; }
        internal abstract string SelectDeviceIds { get; }
        internal abstract string SelectConnectionSettingsParamExists { get; }
        internal abstract string SelectDeviceCount { get; }
        internal abstract string SelectDiscoveredDevicesCount { get; }

        internal abstract string InsertDeviceQuery { get; }
        /// <summary>
        /// Several members come as a plain and a Gateway variant: device insert and update,
        /// capabilities, toners and counters. Each is its own abstract member, so overriding one
        /// doesn't supply the other.
        /// </summary>
        internal abstract string InsertDeviceGatewayQuery { get; }

        internal abstract string UpdateDeviceQuery { get; }
        /// <summary>
        /// Unlike the fixed UpdateDeviceQuery, this receives the list of columns to update, so the
        /// returned text depends on the names the caller passes. What an empty or null list
        /// produces is decided by the override.
        /// </summary>
        internal abstract string UpdateDeviceQueryExtended(List<string> columns);
        internal abstract string UpdateDeviceLastSeenQuery { get; }
        internal abstract string UpdateDeviceGatewayQuery { get; }
        internal abstract string UpdateDeviceStatusByIpAddressQuery { get; }
        internal abstract string UpdateDeviceStatusQuery { get; }
        internal abstract string SetNotConnectedForWifi { get; }
        internal abstract string UpdateDeviceAuthenticationModeQuery { get; }
        internal abstract string UpdateDeviceStatusesQuery { get; }

        internal abstract string SelectDeviceBaseInfoLight { get; }
        internal abstract string SelectOnlyDeviceBaseInfo { get; }
        internal abstract string IsDeviceDeleted { get; }
        internal abstract string GetDeviceAuthenticationMode { get; }
        internal abstract string SelectDeviceGroupedBaseInfoLight { get; }
        internal abstract string SelectDevicesBaseInfoLight { get; }
        internal abstract string SelectDeviceFilterInfo { get; }
        internal abstract string SelectFullDeviceFilterInfo { get; }
        internal abstract string SelectDeviceStatuses { get; }
        internal abstract string SelectDeviceStatus { get; }
        internal abstract string DeleteDevices { get; }
        internal abstract string RestoreDevices { get; }
        internal abstract string UpdateDeviceManagementStatus { get; }
        internal abstract string UpdateDeviceServerUrl { get; }
        internal abstract string GetDeletedDeviceIds { get; }
        internal abstract string GetDeviceIdsByIpAddresses { get; }
        internal abstract string GetAvailableDeviceIdsByIpAddresses { get; }
        internal abstract string SelectSerialNumbersByDeviceIds { get; }
        internal abstract string SelectDeviceIdsBySerialNumbers { get; }
        internal abstract string SelectDeviceConnectionParams { get; }
        internal abstract string SelectNetworkInterfacesConnectionSettings { get; }
        internal abstract string SetUsedNetworkInterface { get; }
        internal abstract string SelectDeviceAdaptorParams { get; }
        internal abstract string SelectExistingDeviceInfo { get; }
        internal abstract string SelectDeviceAdaptorParamsByIpAddress { get; }
        internal abstract string InsertOrUpdateDeviceNetworkInterface { get; }
        internal abstract string InsertOrUpdateConnSettings { get; }
        internal abstract string UpdateCurrentConnSettings { get; }
        internal abstract string UpdateCredentials { get; }
        internal abstract string UpdateDeviceSysLocation { get; }
        internal abstract string UpdateDeviceAssetNumber { get; }
        internal abstract string UpdateDeviceWasteTonerStatus { get; }
        internal abstract string UpdateDeviceTonersTable { get; }
        /// <summary>
        /// Column-driven counterpart of UpdateDeviceTonersTable. As with UpdateDeviceQueryExtended,
        /// the output varies with the given column names.
        /// </summary>
        internal abstract string UpdateDeviceTonersTableAsSpecified(List<string> columns);
        internal abstract string UpdateDeviceTable { get; }
        internal abstract string UpdateDeviceDescription { get; }
        internal abstract string SelectDeviceBaseInfo { get; }
        internal abstract string SelectCurrentDeviceConsumables { get; }
        internal abstract string SelectDeviceTags { get; }
        internal abstract string DeleteDeviceTags { get; }
        internal abstract string InsertDeviceTagsTemplate { get; }
        internal abstract string UpdateDeviceTagsTemplate { get; }
        internal abstract string SelectDeviceOptionUnits { get; }
        internal abstract string DeleteOptionUnits { get; }
        internal abstract string InserOptionUnitTemplate { get; }
        internal abstract string SelectPanelMessages { get; }
        internal abstract string DeletePanelMessages { get; }
        internal abstract string InsertPanelMessage { get; }
        //HyPAS Info
        internal abstract string SelectHyPASApplications { get; }
        internal abstract string SelectHyPASApplicationsForMultipleDevices { get; }
        internal abstract string SelectAllHyPASApplications { get; }
        internal abstract string DeleteHyPASApplications { get; }
        internal abstract string InsertHyPASApplications { get; }
        internal abstract string InsertOrUpdateHyPASActivationCache { get; }
        internal abstract string SelectHyPASActivationCache { get; }

        //Media Inputs
        internal abstract string SelectDeviceMediaInputs { get; }
        internal abstract string DeleteMediaInputs { get; }
        internal abstract string InserMediaInputTemplate { get; }

        //Maintenance Kits
        internal abstract string SelectDeviceMaintenanceKit { get; }
        internal abstract string DeleteMaintenanceKit { get; }
        internal abstract string InsertMaintenanceKitTemplate { get; }

        //Device WiFi Properties
        internal abstract string UpdateDeviceHostName { get; }
        internal abstract string UpdateWirelessProperties { get; }
        internal abstract string SelectWirelessProperties { get; }

        //Device Memory Properties
        internal abstract string InsertOrUpdateDeviceMemory { get; }

        //Device Firmwares Properties
        internal abstract string InsertOrUpdateDeviceFirmware { get; }
        /// <summary>
        /// Column-driven counterpart of InsertOrUpdateDeviceFirmware, for callers that supply only
        /// some firmware columns.
        /// </summary>
        internal abstract string InsertOrUpdateDeviceFirmwareExtended(List<string> columns);
        internal abstract string UpdateNicFirmwareVersion { get; }
        internal abstract string SelectDeviceFirmwares { get; }

        //Device Optional Functions
        internal abstract string SelectDeviceCapabilities { get; }
        internal abstract string InserOrUpdateDeviceCapabilities { get; }
        /// <summary>
        /// Column-driven counterpart of InserOrUpdateDeviceCapabilities. Its text depends on the
        /// column list in the same way as the other List&lt;string&gt; members.
        /// </summary>
        internal abstract string InserOrUpdateDeviceCapabilitiesExtended(List<string> columns);
        internal abstract string InserOrUpdateDeviceCapabilitiesGateway { get; }

        //Device Alerts
        internal abstract string IsViewCustom { get; }
        internal abstract string FromTablesQueryPart { get; }
        internal abstract string SelectDeviceAlerts { get; }
        internal abstract string SetAllCompletedDeviceAlerts { get; }
        internal abstract string SetSpecialCompletedDeviceAlerts { get; }
        internal abstract string InsertDeviceAlerts { get; }
        internal abstract string InsertDeviceAlertsWithCounters { get; }        
        internal abstract string SelectAllCurrentDeviceAlerts { get; }
        internal abstract string SelectFullAllCurrentDeviceAlerts { get; }

        internal abstract string SelectHistoryTonersQuery { get; }
        internal abstract string SelectHistoryTonerBySpecificPeriod { get; }
        internal abstract string SelectLastToners { get; }
        internal abstract string SelectTonersForDay { get; }

        //Toners
        internal abstract string InsertToners { get; }
        internal abstract string UpdateToners { get; }
        /// <summary>
        /// Column-driven counterpart of UpdateToners.
        /// </summary>
        internal abstract string UpdateTonersAsSpecified(List<string> columns);
        internal abstract string InsertTonersGateway { get; }
        internal abstract string UpdateTonersGateway { get; }
        internal abstract string SelectTonersGateway { get; }

        //Counters

        internal abstract string SelectCounters { get; }
        internal abstract string SelectLastCounters { get; }
        internal abstract string SelectCountersForDay { get; }
        internal abstract string SelectCountersRowCount { get; }
        internal abstract string SelectLastGeneralCounters { get; }
        internal abstract string SelectLastTotalPageCount { get; }
        internal abstract string UpdateCounterRefreshTime { get; }
        internal abstract string SelectHistoryCountersBySpecificPeriod { get; }
        internal abstract string SelectHistoryCounters6Month { get; }

        //Counters
        internal abstract string InsertCounters { get; }
        internal abstract string InsertCountersGateway { get; }
        internal abstract string UpdateCounters { get; }
        /// <summary>
        /// Column-driven counterpart of UpdateCounters.
        /// </summary>
        internal abstract string UpdateCountersAsSpecified(List<string> columns);
        internal abstract string UpdateCountersGateway { get; }
        internal abstract string InsertGeneralCounters { get; }

        internal abstract string SelectDeviceCertificates { get; }
        internal abstract string DeleteDeviceCertificates { get; }
        internal abstract string DeleteSCEPDeviceCertificates { get; }
        internal abstract string InsertDeviceCertificates { get; }
        internal abstract string SelectOptionalFunctionsByDeviceId { get; }
        internal abstract string SelectOptionalFunctionsForMultipleDevices { get; }
        internal abstract string SelectOptionalFunctionsByTypeForMultipleDevices { get; }
        internal abstract string InsertOptionalFunctions { get; }
        internal abstract string DeleteOptionalFunctions { get; }
        internal abstract string SelectOptionalFunctionsActivationInfo { get; }
        internal abstract string InsertOrUpdateOptionFucntionActivationInfo { get; }

        // Toner Predictions
        internal abstract string SelectTonerPredictionDevices { get; }
        internal abstract string AddTonerPredictions { get; }
        internal abstract string UpdateTonerPredictionsTime { get; }

        internal abstract string GetAvailableDiscoveredOnTimeByIpAddresses { get; }
        internal abstract string GetAvailableDiscoveredOnTimeByIds { get; }

        //Device Query
        internal abstract string SelectOnlineJalrovikDevicesBaseInfoLight { get; }
        /// <summary>
        /// Receives the column list, sort clause and constraint clause as finished strings, along
        /// with two paging numbers. The override only combines what it is given. Whether pageNumber
        /// counts from zero or one is set by the implementation, not by this signature.
        /// </summary>
        internal abstract string CreateQueryToGetDevicesForPage(string queryColumns,
                                                                string sortQueryPart,
                                                                string constraintsPart,
                                                                int pageNumber,
                                                                int devicesPerPage);

        /// <summary>
        /// Takes no sort or constraint text. Instead it gets a nullable viewId, and the signature
        /// allows null, so the override must decide what a missing id means.
        /// </summary>
        internal abstract string CreateQueryToGetDevicesForFixViewPage(int? viewId,
                                                                       string queryColumns,
                                                                       int pageNumber,
                                                                       int devicesPerPage);

        /// <summary>
        /// Same parameters as CreateQueryToGetDevicesForPage, but declared as a separate abstract
        /// member, so an override can return different text for deleted devices.
        /// </summary>
        internal abstract string CreateQueryToGetDeletedDevicesForPage(string queryColumns,
                                                                       string sortQueryPart,
                                                                       string constraintsPart,
                                                                       int pageNumber,
                                                                       int devicesPerPage);

        internal abstract string SelectDevicesExists { get; }
        internal abstract string SelectAllDevicesDiscoveredOnDates { get; }

        internal abstract string SelectPredictionToners { get; }

        internal abstract string SelectDeviceOperationsByTypeAndStatus { get; }
        internal abstract string InsertUnmergedDeviceAlerts { get; }
        internal abstract string SelectLocalAgentIds { get; }
        internal abstract string SelectImportedDeviceIds { get; }
        internal abstract string IsJalrovikDevice { get; }
        internal abstract string SelectDeviceLifeCounters { get; }

        internal abstract string SelectAllCurrentDeviceAlertsWithCounters { get; }


        //Network Info
        internal abstract string InsertOrUpdateDeviceNetworkInformation { get; }
        internal abstract string InsertDeviceWiFiClient { get; }
        internal abstract string DeleteDeviceWiFiClients { get; }

        //Device Functionality
        internal abstract string InsertOrUpdateDeviceFunctionality { get; }
        internal abstract string InsertDevicePolicyManagerFunction { get; }
        internal abstract string DeleteDevicePolicyManagerFunctions { get; }
        internal abstract string InsertDeviceEmulationInfo { get; }
        internal abstract string DeleteDeviceEmulationInfo { get; }
        internal abstract string InsertDeviceOptionSerialNumber { get; }
        internal abstract string DeleteDeviceOptionSerialNumbers { get; }
        internal abstract string InsertDeviceRemoteMaintenanceFeature { get; }
        internal abstract string DeleteDeviceRemoteMaintenanceFeatures { get; }
        internal abstract string InsertDeviceUsbDevices { get; }
        internal abstract string DeleteDeviceUsbDevices { get; }
        internal abstract string InsertDeviceDefaultUnit { get; }
        internal abstract string DeleteDeviceDefaultUnits { get; }
        internal abstract string GetAmountNewlyPolledAlerts { get; }
        internal abstract string GetLastAlertPostingTimeOfCurrentDevice { get; }
        internal abstract string GetLastCountersValueChangedOfCurrentDevice { get; }
        internal abstract string GetLastCountersPostingTimeOfCurrentDevice { get; }
        internal abstract string GetLastConsumablesValueChangedOfCurrentDevice { get; }
        internal abstract string GetLastConsumablesPostingTimeOfCurrentDevice { get; }


        /// <summary>
        /// Takes the device id parameter text as one string. Apart from the column-list and paging
        /// methods, it is the only member whose text depends on an argument.
        /// </summary>
        internal abstract string SelectEnrolledCertificatesExpires(string deviceIdsParams);
        internal abstract string GetLastConsumablesValueAddedOfCurrentDevice { get; }
        internal abstract string GetLastCountersValueAddedOfCurrentDevice { get; }

        internal abstract string UpdateDeviceDomainName { get; }
        internal abstract string UpdateDeviceIpAddress { get; }

        internal abstract string GetRegisteredUsbDeviceIdsByAddress { get; }
        internal abstract string CountNotConnectedDevices { get; }

        //KSLP device
        internal abstract string InsertOrUpdateKslpDevice { get; }

        //Agent Information
        internal abstract string SelectDeviceAgentVersion { get; }
        internal abstract string UpdateDeviceAgentVersion { get; }

        //Device Offline Log
        internal abstract string SelectDeviceOfflineLog { get; }
        internal abstract string SelectDeviceOfflineLogForDevice { get; }
        internal abstract string InsertDeviceOfflineLog { get; }
        internal abstract string UpdateDeviceOfflineLog { get; }
        internal abstract string DeleteDeviceOfflineLog { get; }

        internal abstract string UpdateDevicePasswords { get; }
    }
}

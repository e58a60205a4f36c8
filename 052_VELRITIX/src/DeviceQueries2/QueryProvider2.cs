/*
 * Declares the query texts that a concrete provider has to supply, as abstract members that each
 * return a string. Nothing here builds text itself, so every call runs the override of whichever
 * subclass instance the caller holds. Most members take no arguments. A few take id lists,
 * column-name lists, text parts, a whole query string or paging values, so their output can depend
 * on the call. The class has no fields, so it keeps no shared state and needs no order of calls at
 * this level. It also implements IQueryProviderType, so instances can be passed wherever that
 * interface is expected.
 */
using System.Collections.Generic;

namespace DeviceQueries2
{
    /// <summary>
    /// Generates sql queries to be executed.
    /// </summary>
    internal abstract class QueryProvider2 : OBROVIK.DataAccess.DbController.Abstract.IQueryProviderType
    {
        /// <summary>
        /// Every member here is internal and abstract, so a subclass has to override each one
        /// before it can be instantiated. Code that cannot see internal members cannot supply those
        /// overrides.
        /// </summary>
        internal abstract string SelectDeviceIdById();

        /// <summary>
        /// This version takes no arguments, so the ids cannot be part of the returned text.
        /// BuildDeviceIdsQuery, further down, receives the ids directly instead.
        /// </summary>
        internal abstract string SelectDeviceIdsByIds();

        internal abstract string SelectConnectionParamsExist();

        internal abstract string CountDeviceBaseInfos();

        internal abstract string CountDevices();

        /// <summary>
        /// The with-capability and without-capability cases are separate members rather than one
        /// member with a flag. The caller therefore picks the case by choosing which method to
        /// call.
        /// </summary>
        internal abstract string InsertDeviceWithCapability();

        internal abstract string InsertDeviceWithoutCapability();

        internal abstract string UpdateDeviceFull();

        /// <summary>
        /// This receives the id strings themselves, so the text can change with how many ids there
        /// are and what they are. The declaration sets no rule for a null or empty list, so what
        /// those produce is up to the override.
        /// </summary>
        internal abstract string BuildDeviceIdsQuery(List<string> ids);

        internal abstract string UpdateLastSeen();

        internal abstract string UpdateDeviceFromScan();

        internal abstract string UpdateStatusByIpAddress();

        internal abstract string UpdateStatusIfChanged();

        internal abstract string ClearConnectionStatusSql();

        internal abstract string UpdateAuthenticateMode();

        internal abstract string UpdateStatusAndRegistration();

        internal abstract string SelectDeviceDetailsByIds();

        internal abstract string GetBaseInfo();

        internal abstract string SelectOrphanDeviceIds();

        internal abstract string SelectAuthenticateMode();

        internal abstract string SelectFirmwareDetailsByIds();

        internal abstract string SelectDeviceSummaries();

        internal abstract string SelectDevicesWithDeletedFlag();

        internal abstract string SelectDeviceFullDetails();

        internal abstract string SelectDeviceStatuses();

        internal abstract string SelectStatusById();

        internal abstract string MoveDevicesToDeletedInfo();

        internal abstract string DeleteDeviceBaseInfos();

        internal abstract string UpdateServerRegistration();

        internal abstract string UpdateServerUrl();

        internal abstract string SelectUnlinkedDeviceIds();

        internal abstract string FindDeviceIdsByAddresses();

        internal abstract string FindDeviceIdsByAddressesOrHost();

        internal abstract string SelectBaseInfoByDeviceIds();

        internal abstract string SelectBaseInfoBySerialNumbers();

        internal abstract string SelectDeviceWithConnectionParams();

        internal abstract string SelectConnectionParamsWithNetworkInterface();

        internal abstract string UpdateDeviceAddressAndNicPolicy();

        internal abstract string SelectFullDeviceDetails();

        internal abstract string SelectDeviceDetailsWithNicPolicy();

        internal abstract string SelectDeviceDetailsByIpAddress();

        internal abstract string UpsertNetworkInterface();

        internal abstract string UpsertConnectionParams();

        internal abstract string UpdateConnectionParams();

        internal abstract string UpdateConnectionCredentials();

        internal abstract string UpdateNetworkInterfaceLocation();

        internal abstract string UpdateAssetNumber();

        internal abstract string UpdateWasteTonerBoxStatus();

        internal abstract string UpdateTonerContainerNames();

        /// <summary>
        /// Turns a list of id strings into one string. As with BuildDeviceIdsQuery, the result for
        /// a null, empty or duplicated list is set only by the override.
        /// </summary>
        internal abstract string FormatIdList(List<string> ids);

        internal abstract string UpdateDeviceSettings();

        internal abstract string UpdateSystemDescription();

        internal abstract string SelectDeviceFullStatus();

        internal abstract string SelectLatestTonerLevels();

        internal abstract string SelectDeviceTags();

        internal abstract string DeleteDeviceTags();

        internal abstract string InsertDeviceTag();

        internal abstract string MergeDeviceTag();

        internal abstract string SelectOptionUnits();

        internal abstract string DeleteOptionUnits();

        internal abstract string InsertOptionUnit();

        internal abstract string SelectPanelMessage();

        internal abstract string DeletePanelMessage();

        internal abstract string InsertPanelMessage();

        internal abstract string SelectHyPASApplications();

        internal abstract string SelectHyPASApplicationsByDeviceIds();

        internal abstract string SelectAllHyPASApplications();

        internal abstract string DeleteHyPASApplications();

        internal abstract string InsertHyPASApplication();

        internal abstract string UpsertHyPASActivationCache();

        internal abstract string SelectAllHyPASActivationCache();

        internal abstract string SelectMediaInputs();

        internal abstract string DeleteMediaInputs();

        internal abstract string InsertMediaInput();

        internal abstract string SelectMaintenanceKits();

        internal abstract string DeleteMaintenanceKits();

        internal abstract string InsertMaintenanceKit();

        internal abstract string UpdateNetworkInterfaceHostSql();

        internal abstract string UpdateWifiStatusSql();

        internal abstract string SelectWifiStatusSql();

        internal abstract string UpsertDeviceMemorySql();

        internal abstract string UpsertDeviceFirmwareSql();

        /// <summary>
        /// Receives column names rather than values, so the set of columns in the statement is
        /// chosen per call. UpsertDeviceFirmwareSql takes nothing, so it cannot vary with the
        /// caller's columns.
        /// </summary>
        internal abstract string BuildFirmwareStatement(List<string> columnNames);

        internal abstract string UpdateNicFirmwareSql();

        internal abstract string SelectFirmwareWithNicSql();

        internal abstract string SelectCapabilitySql();

        internal abstract string UpsertDeviceCapabilitySql();

        /// <summary>
        /// Has the same shape as BuildFirmwareStatement: a list of column names in, one string out.
        /// It sits beside the parameterless UpsertDeviceCapabilitySql and
        /// UpsertDeviceCapabilityPartialSql.
        /// </summary>
        internal abstract string BuildCapabilityStatement(List<string> columnNames);

        internal abstract string UpsertDeviceCapabilityPartialSql();

        internal abstract string SelectCustomFolderViewIdSql();

        internal abstract string DeviceDetailsSql();

        internal abstract string SelectRecentAlertsSql();

        internal abstract string CompleteActiveAlertsSql();

        internal abstract string CompleteMatchingAlertSql();

        internal abstract string InsertAlertSql();

        /// <summary>
        /// GetSharedFragmentFive is declared here, while One through Four are declared together
        /// further down. Where they are declared has no effect on how they are overridden or
        /// called.
        /// </summary>
        internal abstract string GetSharedFragmentFive();

        internal abstract string SelectAlertFieldsSql();

        internal abstract string SelectActiveAlertsSql();

        internal abstract string SelectDeviceTonersSql();

        internal abstract string SelectTonersByDayShiftSql();

        internal abstract string SelectLatestTonerSql();

        internal abstract string SelectTonerForDaySql();

        internal abstract string InsertTonerSql();

        internal abstract string UpdateTonerSql();

        /// <summary>
        /// Joins a caller-supplied list of strings into one string. The order of the list and any
        /// empty entries reach the override unchanged.
        /// </summary>
        internal abstract string BuildSqlFromParts(List<string> parts);

        internal abstract string InsertTonerUsageSql();

        internal abstract string UpdateTonerUsageSql();

        internal abstract string GetLatestTonerLevelsQuery();

        internal abstract string GetDeviceCounterRecordsQuery();

        internal abstract string GetLatestDeviceCounterQuery();

        internal abstract string GetDeviceCounterForDayQuery();

        internal abstract string CountDeviceCounterRecordsQuery();

        internal abstract string GetLatestCounterSummaryQuery();

        internal abstract string GetLatestTotalTotalQuery();

        internal abstract string RefreshDeviceCounterTimestampQuery();

        internal abstract string GetDeviceCountersByDaysShiftQuery();

        internal abstract string GetDeviceCounterTrendQuery();

        /// <summary>
        /// InsertDeviceCounterQuery, InsertDeviceCounterSql and GetInsertQuery are separate
        /// members. Each one has to be overridden on its own, even if an override returns the same
        /// text as another.
        /// </summary>
        internal abstract string InsertDeviceCounterQuery();

        internal abstract string GetInsertQuery();

        internal abstract string GetUpdateQuery();

        /// <summary>
        /// Has the same signature as BuildSqlFromParts, but it is a separate abstract member, so a
        /// subclass overrides both of them independently.
        /// </summary>
        internal abstract string BuildQueryText(List<string> parts);

        internal abstract string UpdateDeviceCounterSql();

        internal abstract string InsertDeviceCounterSql();

        internal abstract string SelectDeviceCertificatesSql();

        internal abstract string DeleteDeviceCertificatesSql();

        internal abstract string DeleteScepCertificatesForDeviceSql();

        internal abstract string InsertDeviceCertificatesSql();

        internal abstract string SelectOptionalFunctionsSql();

        internal abstract string SelectOptionalFunctionsByDeviceIdsSql();

        internal abstract string SelectOptionalFunctionsByTypeSql();

        internal abstract string InsertOptionalFunctionsSql();

        internal abstract string DeleteOptionalFunctionsSql();

        internal abstract string SelectActivationInfoSql();

        internal abstract string UpsertActivationInfoSql();

        internal abstract string SelectLatestTonerPredictionSql();

        internal abstract string InsertTonerPredictionSql();

        internal abstract string UpdateTonerPredictionTimeSql();

        internal abstract string SelectDiscoveredOnByIpSql();

        internal abstract string SelectDiscoveredDevicesSql();

        internal abstract string SelectJalrovikDevices();

        /// <summary>
        /// selectItems, filters and orderBy arrive as text, not as bound values, so they become
        /// part of whatever string the override returns. startRowIndex and maximumRows are plain
        /// ints with no range stated, so what zero or negative values do depends on the override.
        /// </summary>
        internal abstract string BuildPagedDeviceQuery(string selectItems, string filters, string orderBy, int startRowIndex, int maximumRows);

        /// <summary>
        /// viewId is nullable, so null is an allowed argument, and what it leads to is left to the
        /// override. Unlike the other paged builders, this one takes no select list and no
        /// ordering.
        /// </summary>
        internal abstract string BuildViewDevicesPagedQuery(int? viewId, string filters, int startRowIndex, int maximumRows);

        /// <summary>
        /// Takes exactly the same arguments as BuildPagedDeviceQuery but is declared separately. A
        /// subclass may therefore return different text for the same inputs.
        /// </summary>
        internal abstract string BuildPagedDeviceBaseQuery(string selectItems, string filters, string orderBy, int startRowIndex, int maximumRows);

        internal abstract string SelectDeviceExistsSql();

        internal abstract string SelectDiscoveredOnSql();

        internal abstract string SelectTonerExchangePeriodSql();

        internal abstract string SelectOperationsSql();

        internal abstract string InsertUnmergedAlertSql();

        internal abstract string GetSharedFragmentOne();

        internal abstract string GetSharedFragmentTwo();

        internal abstract string GetSharedFragmentThree();

        internal abstract string GetSharedFragmentFour();

        internal abstract string SelectAlertHistorySql();

        internal abstract string GetDeviceNetworkUpsert();

        internal abstract string GetWiFiClientInsert();

        internal abstract string GetWiFiClientDelete();

        internal abstract string GetFunctionalityUpsert();

        internal abstract string GetPolicyFunctionInsert();

        internal abstract string GetPolicyFunctionDelete();

        internal abstract string GetEmulationInfoInsert();

        internal abstract string GetEmulationInfoDelete();

        internal abstract string GetOptionSerialNumberInsert();

        internal abstract string GetOptionSerialNumberDelete();

        internal abstract string GetRemoteMaintenanceFeatureInsert();

        internal abstract string GetRemoteMaintenanceFeatureDelete();

        internal abstract string GetUsbDeviceInsert();

        internal abstract string GetUsbDeviceDelete();

        internal abstract string GetDefaultUnitInsert();

        internal abstract string GetDefaultUnitDelete();

        internal abstract string GetAlertCountSinceLastPosting();

        internal abstract string GetAlertsPostResultTime();

        internal abstract string GetLatestCounterValueTime();

        internal abstract string GetCounterPostResultTime();

        internal abstract string GetLatestTonerValueTime();

        internal abstract string GetConsumablePostResultTime();

        /// <summary>
        /// This is the only member that takes a whole query string as input. Its result is another
        /// string produced by the override.
        /// </summary>
        internal abstract string FormatQuery(string query);

        internal abstract string GetLatestTonerAddedTime();

        internal abstract string GetLatestCounterAddedTime();

        internal abstract string GetDomainNameUpdate();

        internal abstract string GetIpAddressUpdateBlock();

        internal abstract string GetDeviceIdByIpAddress();

        internal abstract string CountDevicesByIds();

        internal abstract string GetKslpDeviceInfoUpsert();

        internal abstract string GetDaVersion();

        internal abstract string SetDaVersion();

        internal abstract string GetOfflineLogsWithDetails();

        internal abstract string GetOpenOfflineLogId();

        internal abstract string GetOfflineLogInsert();

        internal abstract string GetOfflineLogUpdate();

        internal abstract string GetOfflineLogTrimDelete();

        /// <summary>
        /// Takes no arguments, so neither a serial number nor a password is passed through this
        /// call or placed in the returned text by it.
        /// </summary>
        internal abstract string SetPasswordBySerialNumber();
    }
}

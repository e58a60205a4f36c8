/*
 * Declares the main device storage contract: device properties, capabilities, counters, toners,
 * consumables, certificates, firmware, network settings, connection parameters, credentials, tags,
 * view membership and paging, soft deletion and restore, optional functions, application
 * activation caches, status changes and per-device posting times. Most members are keyed by a
 * string device id or a set of ids. Several names are overloaded, so the argument types pick the
 * variant.
 */
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.Filtter;
using VELRITIX.Utility.DomainModel.Device.OptionalFunctions;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.RequestModels;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using VELRITIX.Utility.DomainModel.Model;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;
using System.Collections.Generic;
using System.Net;

namespace VELRITIX.DataAccess.Data.Abstract
{
    public interface IDeviceDataAccess
    {
        DeviceProperties GetDeviceProperties(string deviceId);

        /// <summary>
        /// includeDeletedDevices defaults to false, so callers that leave it out ask only for
        /// devices that are not deleted.
        /// </summary>
        IEnumerable<string> GetDeviceIds(List<string> ipAddresses, bool includeDeletedDevices = false);

        DeviceCapability GetDeviceCapabilities(string deviceId);

	    DeviceBaseInfo GetDeviceBaseInfo(string deviceId);

        DeviceCounters GetDeviceCounters(string deviceId);

        DeviceCountersGateway GetDeviceCountersGateway(string deviceId);

        /// <summary>
        /// Both counter history reads return a List of DeviceCounters, and this one narrows the
        /// result by a DataRange.
        /// </summary>
        List<DeviceCounters> GetDeviceCountersHistory(string deviceId, DataRange range);

        List<DeviceCounters> GetDeviceCountersTotalHistory(string deviceId);

        IEnumerable<DeviceCertificate> GetDeviceCertificates(string deviceId);

        DeviceFirmware GetDeviceFirmwares(string deviceId);

        bool UpdateStatusByIpAddress(string ipAddress, DeviceStatus deviceStatus);

        bool UpdateDeviceDescription(string deviceId,string description);
        
        /// <summary>
        /// This overload takes DeviceConnectionParams. The overload further down with the same name
        /// takes an UpdateDeviceConnectionParams instead, so the argument type decides which one
        /// runs.
        /// </summary>
        bool UpdateDeviceConnectionParams(string deviceId, DeviceConnectionParams connectionParams);

        /// <summary>
        /// Applies one set of connection parameters to many device ids and returns no success flag,
        /// unlike the single-device update.
        /// </summary>
        void UpdateDeviceConnectionParameters(IEnumerable<string> deviceIds, DeviceConnectionParams connectionParams);

        bool UpdateCredentials(string deviceId, string deviceIp, string login, string pass);

        DeviceConnectionParams GetDeviceConnectionParams(string deviceId);

        DeviceNetworkInterfacesSettings GetNetworkInterfaceSettings(string deviceId);

        bool UpdateNetworkInterfaceSettings(string deviceId, DeviceNetworkInterfacesSettings niSettings);

        bool UpdateDeviceTags(string deviceId, IEnumerable<string> tags, int tagsOperationType);

        bool IsDeviceExist(string deviceId);

        /// <summary>
        /// Overloads the single-id check with a set of ids and still returns a single bool.
        /// </summary>
        bool IsDeviceExist(IEnumerable<string> deviceIds);

        void InsertOrUpdate(DeviceModel device);

        void InsertOrUpdateNetworkInterfaceInfo(DeviceModel device);

        /// <summary>
        /// An implementation must assign errorOperationResult before it returns normally, so
        /// callers can always read it. The void overload above gives callers no status at all.
        /// </summary>
        bool InsertOrUpdate(DeviceModel device, out OperationStatusInfo errorOperationResult);

        /// <summary>
        /// The nullable result allows for a device with no stored authentication mode.
        /// </summary>
        AuthenticateMode? GetDeviceAuthenticationMode(string deviceId);

        IEnumerable<string> GetDeviceIdsForView(ViewModel view);

        /// <summary>
        /// Takes the caller's IDbController, so the membership check runs on a controller the
        /// caller supplies.
        /// </summary>
        bool IsDynamicViewContainsDevice(DynamicViewModel view, string deviceId, IDbController dbController);

        IEnumerable<DeviceRow> GetDevicesForView(ViewModel view, IEnumerable<string> dbColumnNames);

        IEnumerable<DeviceRow> GetDeletedDevices(IEnumerable<string> dbColumnNames);

        /// <summary>
        /// The overloads with a GetDevicesRequest and a user language return a DevicePage. The
        /// overloads with only column names return plain rows.
        /// </summary>
        DevicePage GetDevicesForView(ViewModel view, IEnumerable<string> dbColumnNames, GetDevicesRequest request, string userLanguage);

        DevicePage GetDevicesForFixView(ViewModel view, IEnumerable<string> dbColumnNames, GetDevicesRequest request, string userLanguage);

        DevicePage GetDeletedDevices(IEnumerable<string> dbColumnNames, GetDevicesRequest request, string userLanguage);

        Toners GetLastDeviceToners(string deviceId);

        List<Toners> GetTonerHistory(string deviceId, DataRange range);

        /// <summary>
        /// Passing a null literal as the second argument would be ambiguous between this overload
        /// and the one taking IEnumerable&lt;ColumnsTypes&gt;, and would not compile without a
        /// cast.
        /// </summary>
        IEnumerable<PropertyRow> GetDeviceProperties(IEnumerable<string> deviceIds ,
            IEnumerable<string> propertyColumns);

        /// <summary>
        /// A call with no arguments binds to the parameterless overload below, not to this one with
        /// an empty array, because C# prefers an overload that fits without expanding params.
        /// </summary>
        List<DeviceBaseInfoLight> GetDeviceBaseInfoLight(params string[] deviceIds);

        IEnumerable<GroupedDevicesBaseInfoLight> GetDeviceGroupedBaseInfo(IEnumerable<string> deviceIds);

        List<DeviceBaseInfoLight> GetDeviceBaseInfoLight();

        IEnumerable<HyPASApplication> GetHyPASApplications(string deviceId);

        IEnumerable<HyPASApplication> GetHyPASApplications(IEnumerable<string> deviceIds);

        IEnumerable<OptionalFunction> GetOptionalFunctions(string deviceId);
        
        /// <summary>
        /// Given a single OptionalFunctionType, the result is a dictionary keyed by string, where
        /// the overload without a type returns a flat sequence.
        /// </summary>
        Dictionary<string,OptionalFunction> GetOptionalFunctions(IEnumerable<string> deviceIds, OptionalFunctionType type);

        IEnumerable<OptionalFunction> GetOptionalFunctions(IEnumerable<string> deviceIds);

        int GetDeviceCount(ViewModel view);

        IEnumerable<ActivationInfo> GetOptionalFunctionsActivationInfo(IEnumerable<string> deviceIds, IEnumerable<OptionalFunctionType> types);

        void InsertOrUpdateOptionalFunctionsActivationInfo(string deviceId,List<ActivationInfo> model);

        /// <summary>
        /// This is the overload chosen when typed ColumnsTypes are passed. It returns
        /// DevicePropertyRow rather than PropertyRow.
        /// </summary>
        IEnumerable<DevicePropertyRow> GetDeviceProperties(IEnumerable<string> deviceIds, IEnumerable<ColumnsTypes> columns);

        bool DeleteDevicesById(IEnumerable<string> deviceIds);

        bool RestoreDevicesById(IEnumerable<string> deviceIds);

        List<string> GetDeletedDeviceIds();

        bool IsDeviceDeleted(string deviceId);

        List<DeviceMediaInput> GetDevicesMediaInputs(string deviceId);

        DeviceAdaptorParams GetDeviceAdaptorParams(string deviceId);
        
        DeviceAdaptorParams GetDeviceAdaptorParamsByDeviceIp(string ipAddresses);

        ExistingDeviceInfo GetExistingDeviceInfo(string deviceId);

        IEnumerable<ActivateApplicationInfo> GetHyPASActivationCache(IEnumerable<string> deviceIds, IEnumerable<string> applicationIds);

        bool InsertOrUpdateHyPASActivationCache(string deviceId, string applicationId, string activationKey, bool isOfficialLicenseType);

        int GetCountofDevices();

        bool IsGwDiscoveredDevicesLimitReached();

        int GetPreviouslyDiscoveredDevicesCount(DateTime taskStartTime);

        IEnumerable<HyPASApplication> GetAllHyPASApplications();

        bool UpdateDeviceStatus(string deviceId, DeviceStatus status);

        bool UpdateDeviceAuthenticationMode(string deviceId, AuthenticateMode authenticateMode);

        /// <summary>
        /// Returns a dictionary with string keys, where the single-device UpdateDeviceStatus
        /// members write one status at a time.
        /// </summary>
        IDictionary<string, DeviceStatus> GetDeviceStatuses(IEnumerable<string> deviceIds);

        List<DeviceFilterInfo> GetDeviceFilterInfo(IEnumerable<string> deviceIds);

        List<FullDeviceFilterInfo> GetFullDeviceFilterInfo(IEnumerable<string> deviceIds);

        DeviceFilterInfo GetDeviceFilterInfo(string deviceId);

        Dictionary<string, string> SelectSerialNumbers(IEnumerable<string> deviceIds);
        
        /// <summary>
        /// This is the reverse of SelectSerialNumbers: it is given serial numbers and returns a
        /// string-to-string dictionary.
        /// </summary>
        Dictionary<string, string> SelectDeviceIds(IEnumerable<string> serialNumbers);

        void SetManagementStatusRegistered(string deviceId, string serverUrl);

        void SetManagementStatusUnregistered(string deviceId);

        DeviceConsumables GetCurrentDeviceConsumables(string deviceId);
        
        TonersGateway GetLatestTonersGateway(string deviceId);
        
        bool UpdateDeviceConnectionParams(string deviceId, UpdateDeviceConnectionParams connectionParams);

        DeviceInfo GetDeviceInfo(string deviceId);

        IEnumerable<DateTime> GetDeviceDiscoveredOnDates(List<string> ipAddresses);

        IEnumerable<string> GetDeviceDiscoveredAfterTime(IEnumerable<string> deviceIds, DateTime discoveredOn);

        IEnumerable<DeviceBaseInfoLight> GetDeviceJalrovikOnlineBaseInfo();

        bool DevicesExists();

        IEnumerable<DeviceRow> GetDevicesColumns(IEnumerable<string> devices, IEnumerable<string> dbColumnNames);

        bool IsUpgrading(string deviceId);

        bool IsConfiguring(string deviceId);

        IEnumerable<string> GetLocalAgentIds(IEnumerable<string> deviceIds);

        IReadOnlyCollection<string> GetImportedDeviceIds();

        bool IsJalrovikDevice(string deviceId);

        DeviceLifeCounters GetDeviceLifeCounters(string deviceId);

        /// <summary>
        /// The DateTime? getters from here on can return null, so callers must handle a missing
        /// time.
        /// </summary>
        DateTime? GetLastCountersValueUpdatedOfCurrentDevice(string deviceId);

        DateTime? GetLastCountersPostingTimeOfCurrentDevice(string deviceId);

        DateTime? GetLastConsumablesValueUpdatedOfCurrentDevice(string deviceId);

        DateTime? GetLastConsumablesPostingTimeOfCurrentDevice(string deviceId);

        DateTime? GetLastConsumablesValueAddedOfCurrentDevice(string deviceId);

        DateTime? GetLastCountersValueAddedOfCurrentDevice(string deviceId);

        /// <summary>
        /// Both out statuses must be assigned before a normal return, so callers can compare
        /// newStatus with oldStatus even when the result is false. The reason defaults to
        /// OfflineReason.Unknown.
        /// </summary>
        bool UpdateDeviceStatus(string deviceId, DeviceStatus status, out DeviceStatus newStatus, out DeviceStatus oldStatus, OfflineReason reason = OfflineReason.Unknown);

        bool UpdateDeviceDomainName(string deviceId, string deviceIp, string domainName);

        /// <summary>
        /// Takes both the current and the new address as IPAddress values, unlike the string
        /// addresses used by the other methods.
        /// </summary>
        bool UpdateDeviceIpAddress(string deviceId, IPAddress currentIpAddress, IPAddress newIpAddress);

        IEnumerable<string> GetRegisteredUsbDeviceIds(string ipAddress);

        bool IsAllDevicesNotConnected(IEnumerable<string> deviceIds);

        bool InsertOrUpdateKslpDevice(DeviceModel device);

        /// <summary>
        /// The nullable return allows for a device with no stored agent version.
        /// </summary>
        DeviceAgentVersionSupport? GetDeviceAgentVersion(string deviceId);

        bool UpdateDeviceAgentVersion(string deviceId, DeviceAgentVersionSupport deviceAgentVersion);

        IEnumerable<DeviceOfflineLog> SelectDeviceOfflineLog();

        bool ImportPasswords(Dictionary<string, string> serialandPasswordsCsv);

        bool IncludeDevicesById(IEnumerable<string> deviceIds);
    }
}

/*
 * Declares the device service contract through which callers read a device's image, properties,
 * alerts, counters, consumables, certificates and history, page through device lists per view, and
 * change descriptions, connection and network settings, tags and admin passwords. Most
 * single-device operations are keyed by a string device id, while list queries take an int view
 * id, a request object and a language string. Some members return a Task and others return
 * directly, so each implementation must match its signature exactly. Several list and search
 * overloads are marked Obsolete and take their request types from the Deprecated namespace rather
 * than RequestModels.
 */
using VELRITIX.Utility.Communication.Importer;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.DeviceList.RequestModels;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.DomainModel.ImportFiles.CSV;
using VELRITIX.Utility.DomainModel.Device.Certificates;

namespace VELRITIX.Service.Device.Services.Abstract
{
    public interface IDeviceService
    {
        /// <summary>
        /// The result is a FileStream, which holds an operating-system file handle until it is
        /// disposed.
        /// </summary>
        FileStream GetDeviceImage(string deviceId);
        DeviceProperties GetDeviceProperties(string deviceId);
        List<DeviceAlertViewModel> GetDeviceAlerts(string deviceId);
        List<ActiveDeviceAlertViewModel> GetActiveDeviceAlerts(string deviceId);
        DeviceCounters GetDeviceCounters(string deviceId);
        /// <summary>
        /// Looks up many devices in one call and returns a dictionary with string keys, so callers
        /// find each DeviceStatus by key rather than by position.
        /// </summary>
        IDictionary<string, DeviceStatus> GetDeviceStatuses(IEnumerable<string> deviceIds);
        bool UpdateDeviceDescription(string deviceId, string description);
        bool UpdateDeviceConnectionParams(string deviceId, DeviceConnectionParams connectionParams);
        DeviceConnectionParams GetDeviceConnectionParams(string deviceId);
        /// <summary>
        /// Returns the same DeviceConnectionParams type as the method above, so nothing in the type
        /// itself shows whether password values are present.
        /// </summary>
        VELRITIX.Utility.DomainModel.Device.DeviceConnectionParams GetDeviceConnectionParamsWithoutPasswords(string deviceId);

        VELRITIX.Utility.DomainModel.Device.DeviceNetworkInterfacesSettings GetNetworkInterfaceSettingsWithoutPasswords(string deviceId);
        bool UpdateNetworkInterfaceSettings(string deviceId, DeviceNetworkInterfacesSettings niSettings);

        IEnumerable<HyPASApplication> GetHyPASApplications(string deviceId);
        /// <summary>
        /// tagsOperationType is a plain int rather than an enum, so this signature does not limit
        /// which values are accepted; UpdateTags below takes the same kind of int.
        /// </summary>
        bool UpdateDeviceTags(string deviceId, IEnumerable<string> tags, int tagsOperationType);
        Task<IEnumerable<DeviceRow>> GetDevices(int viewId);
        /// <summary>
        /// Returns int?, so an implementation can finish without producing a task id; parameters is
        /// optional and defaults to null.
        /// </summary>
        Task<int?> CreateDevicePropertiesTask(string deviceId, string createdByUserLogin, OBROVIK.Utility.DomainModel.Service.OperationType operationType, string parameters = null);
        /// <summary>
        /// Same as the overload above, but creates one task for a whole set of device ids.
        /// </summary>
        Task<int?> CreateDevicePropertiesTask(IEnumerable<string> deviceIds, string createdByUserLogin, OBROVIK.Utility.DomainModel.Service.OperationType operationType, string parameters = null);
        IEnumerable<DeviceCertificate> GetDeviceCertificates(string deviceId);
        Task<DevicePage> GetDevices(int viewId, GetDevicesRequest request, string userLanguage);
        Task<DevicePage> GetDevicesForFixView(int viewId, GetDevicesRequest request, string userLanguage);
        Task<DevicePage> GetDevices(int viewId, VELRITIX.Utility.DomainModel.DeviceList.RequestModels.GetDevicesWithSpecificColumnsRequest request, string userLanguage);
        /// <summary>
        /// Unlike the other DevicePage queries, this one is synchronous and takes no view id.
        /// </summary>
        DevicePage GetDeletedDevices(GetDevicesRequest request, string userLanguage);
        /// <summary>
        /// Obsolete has no error flag here, so existing callers still build and only get a warning.
        /// </summary>
        [System.Obsolete]
        Task<DevicePage> GetDevicesDeprecated(int viewId, VELRITIX.Utility.DomainModel.DeviceList.Deprecated.GetDevicesRequest request, string userLanguage);
        [System.Obsolete]
        Task<DevicePage> GetDevicesDeprecated(int viewId, VELRITIX.Utility.DomainModel.DeviceList.Deprecated.GetDevicesWithSpecificColumnsRequest request, string userLanguage);

        Task<DevicePage> GetDevicesAllColumns(int viewId, GetDevicesRequest request, string lang);

        [System.Obsolete]
        Task<DevicePage> SearchDevicesDeprecated(int viewId, VELRITIX.Utility.DomainModel.DeviceList.Deprecated.AdvancedSearchRequest request, string userLanguage);
        [System.Obsolete]
        Task<DevicePage> SearchDevicesDeprecated(int viewId, VELRITIX.Utility.DomainModel.DeviceList.Deprecated.AdvancedSearchWithSpecificColumnsRequest request, string userLanguage);

        [System.Obsolete]
        Task<DevicePage> GetDevicesAllColumnsDeprecated(int viewId, VELRITIX.Utility.DomainModel.DeviceList.Deprecated.GetDevicesRequest request, string userLanguage);



        List<VELRITIX.Utility.DomainModel.Device.Toners> GetTonerHistory(string deviceId, VELRITIX.Utility.DomainModel.Device.Enums.DataRange range);
        List<VELRITIX.Utility.DomainModel.Device.DeviceCounters> GetDeviceCountersHistory(string deviceId, VELRITIX.Utility.DomainModel.Device.Enums.DataRange range);
        /// <summary>
        /// Overloads the single-id GetDeviceProperties: it takes many ids and a chosen set of
        /// properties, and returns rows instead of one DeviceProperties object.
        /// </summary>
        IEnumerable<PropertyRow> GetDeviceProperties(IEnumerable<string> deviceIds, IEnumerable<DevicePropertiesEnum> propertyNames);
        IEnumerable<DeviceBaseInfoLight> GetDeviceBaseInfoLight(IEnumerable<string> deviceIds);
        Task<IEnumerable<VELRITIX.Utility.DomainModel.Device.DeviceBaseInfoLight>> GetDeviceBaseInfoLight(int viewId);
        IEnumerable<GroupedDevicesBaseInfoLight> GetDeviceGroupedInfoLight(IEnumerable<string> deviceIds, GroupType groupType);

        IEnumerable<DeviceBaseInfoLight> GetDeviceBaseInfoLight();

        /// <summary>
        /// The polling variants mirror CreateDevicePropertiesTask but take either one OperationType
        /// or several; of the polling overloads, only the last one also accepts many device ids.
        /// </summary>
        Task<int?> CreateDevicePropertiesPollingTask(string deviceId, string createdByUserLogin, OBROVIK.Utility.DomainModel.Service.OperationType operationType, string parameters = null);
        Task<int?> CreateDevicePropertiesPollingTask(string deviceId, string createdByUserLogin, IEnumerable<OBROVIK.Utility.DomainModel.Service.OperationType> operationTypes, string parameters = null);

        Task<int?> CreateDevicePropertiesPollingTask(IEnumerable<string> deviceIds, string createdByUserLogin, IEnumerable<OBROVIK.Utility.DomainModel.Service.OperationType> operationTypes, string parameters = null);

        bool RestoreDevices(IEnumerable<string> deviceIds);
        Task<DeviceHomePage> GetDeviceHomePage(string deviceId);

        IEnumerable<DevicePropertyRow> GetDevices(IEnumerable<string> deviceIds, IEnumerable<ColumnsTypes> columns);
        IEnumerable<CurrentDeviceAlert> GetCurrentDeviceAlerts(string deviceId);
            DeviceConsumables GetCurrentDeviceConsumables(string deviceId);

        /// <summary>
        /// Returns a plain int, unlike the int? of the create-task methods above; the target
        /// devices are given either as an explicit id array or as a view id in the next overload.
        /// </summary>
        Task<int> CreateSetDevicePropertiesTask(string[] deviceIds, string createdByUserLogin,  SetDevicePropertiesRequest properties);
        Task<int> CreateSetDevicePropertiesTask(int viewId, string createdByUserLogin,  SetDevicePropertiesRequest properties);

        IEnumerable<DeviceBaseInfoLight> GetDeviceJalrovikOnlineBaseInfo();
        bool DevicesExists();
        
        Task <IEnumerable<string>> GetDeviceIdsForView(int viewId);
        IEnumerable<string> GetLocalAgentDevices(IEnumerable<string> deviceIds);
        /// <summary>
        /// Takes nothing and returns nothing, so any effect comes from the implementation's own
        /// side effects.
        /// </summary>
        void HandleObrovikStartedEvent();
        IEnumerable<string> GetDeviceIdsForIps(List<string> ips);

        /// <summary>
        /// Takes an uploaded ASP.NET Core IFormFile, and the response is typed by
        /// DeviceAdminAuthCsvColumnType; the separate SetPasswordsCSV call below takes an
        /// ImportRequest&lt;int&gt; instead of a file.
        /// </summary>
        Task<UploadFileResponse<DeviceAdminAuthCsvColumnType>> ImportAdminPasswords(IFormFile file);
        Task<DeviceAuthSettingsUpdated> SetPasswordsCSV(ImportRequest<int> request);

        /// <summary>
        /// The stored status of one device.
        /// </summary>
        Task<DeviceStatus> GetStatus(string deviceId);

        /// <summary>
        /// Checks and stores the device's tags: whether they were stored, the tags, and the status
        /// code of the answer (422 when the tags are not valid, 500 when storing failed).
        /// </summary>
        Task<(bool isSuccess, DeviceTags tags, int statusCode)> UpdateTags(string deviceId, DeviceTags tags, int tagsOperationType);

        /// <summary>
        /// The functionality supported by at least one device of the view.
        /// </summary>
        Task<MultipleDevicesSupportedFunctionality> GetSupportedFunctionality(int viewId);

    }
}

/*
 * Central gateway contract that gathers registration, configuration, discovery settings, logs,
 * proxies, packages, device lists and the Stone process behind one interface. Calls that reach
 * remote data return Task results, while local reads and updates return bool, int, models or
 * MemoryStream directly. Device registration state is synced from lists of device id strings, and
 * log or task exports take a CultureInfo that shapes their output. Several members carry optional
 * parameters with defaults, so callers may omit proxy, package type, user login, uninstall flag or
 * failure reason.
 */
using OBROVIK.Utility.DomainModel.AuditLog;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using NetGW.Service.Gateway.Service.Abstract;
using NetGW.Utility.Communication.Abstract;
using NetGW.Utility.Communication.Proxy;
using NetGW.Utility.DomainModel.Auth;
using NetGW.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration;
using NetGW.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.Discovery;
using NetGW.Utility.DomainModel.Gateway;
using NetGW.Utility.DomainModel.Gateway.Enum;
using NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface;
using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister;
using GetAgentResponse = VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.GetOBROVIKAgentResponse;
using NetGW.Utility.DomainModel.GWSetup;
using NetGW.Utility.DomainModel.GWSetup.Enum;
using NetGW.Utility.DomainModel.Package.VELVIRELHttpInterface;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;

namespace NetGW.Service.Gateway.Service.Abstract
{
    public interface IGatewayService
    {
        /// <summary>
        /// Creates the gateway from a CreateGatewayRequest plus a ConnectionModel and yields an int
        /// asynchronously.
        /// </summary>
        Task<int> CreateGateway(CreateGatewayRequest request, ConnectionModel connection);

        GatewaySettingsInfo GetGatewayInfo();

        bool CreateAgentProperties(string Id, string jsonValue);

        public bool CreateGatewayExternalProxy(ConnectionModel connectionModel);

        ConnectionModel GetGatewayConnectionModel();

        bool CreateGWJobs(JobType jobType, string jobId);

        bool DeletGWJob(string jobId);

        Task<bool> PostAgentConfig(AgentConfiguration config);

        AutoUpgradeSetting GetAutoUpdateSettings();

        /// <summary>
        /// The proxy parameter is optional and defaults to null, so callers may omit it.
        /// </summary>
        Task<GetAgentResponse> GetAgentDataFromDORDALIX(GWProxy proxy = null);

        Task<GatewaySystemInformation> GetGatewaySystemInformation();

        Task<GatewayConnectionStatus> GetCurrentGatewayConnectionSatus();

        Task<List<DeviceListEntry>> GetAgentDevices();

        Task<List<DiscoveryDetails>> GetDORDALIXDiscoverySettings();

        /// <summary>
        /// This call is asynchronous with a bool result, unlike SaveDORDALIXDiscoverySettingsToGW,
        /// which returns nothing and takes the settings as an array.
        /// </summary>
        Task<bool> LoadDORDALIXDiscoverySettingsToGW();

        /// <summary>
        /// Takes settings in the cloud format and stores them locally; SaveGWDiscoverySettingsToDORDALIX
        /// sends local settings the other way.
        /// </summary>
        void SaveDORDALIXDiscoverySettingsToGW(DiscoverySetting[] dordalixDiscoverySettings);

        bool SaveGWDiscoverySettingsToDORDALIX(List<DiscoveryDetails> discoveryDetails);

        void SyncDeviceRegistrationStatus(List<string> registeredDevices);

        /// <summary>
        /// This overload of the one above also hands back, through the out list, the device ids it
        /// reports as deleted.
        /// </summary>
        void SyncDeviceRegistrationStatus(List<string> registeredDevices, out List<string> deletedDevices);

        void RemoveDiscoverySettings();

        /// <summary>
        /// Returns a nullable int, and createdByUserLogin defaults to admin when the caller gives
        /// none.
        /// </summary>
        Task<int?> StartPostingGWlogs(LogType logType, string createdByUserLogin = "admin");

        /// <summary>
        /// Returns the zip package as a MemoryStream built for the given culture; the audit-log
        /// variant below has the same shape.
        /// </summary>
        MemoryStream ConstructAgentLogsZipPackage(CultureInfo culture);

        MemoryStream ConstructAuditLogsZipPackage(CultureInfo culture);

        ProxyConnectionSetup UpdateGatewayConnection(ConnectionModel connectionModel);

        /// <summary>
        /// The packageType parameter defaults to netgateway_agent when omitted.
        /// </summary>
        Task<GetPackageResponse> GetPackageFromDORDALIX(string packageType = "netgateway_agent");

        /// <summary>
        /// Downloads a file.
        /// </summary>
        /// <param name="url">The relative URL to the file, e.g. scans/ff1597e0-f105-466e-9c32-47b5d4f489e5-1.jpeg</param>
        public Task<Stream> DownloadFileWithAuth(string url);

        bool IsDBConnected();

        GWProxy GetProxy();

        GWProxy GetSinglePointProxy();

        ClientRequestSettings GetClientRequestSettings();

        int CreateDiscoveryTask(IEnumerable<DiscoveryDetails> request);

        void SetupAuditLogSettings(AuditLogSettings auditLogSettings);

        void InitAlertDetectedEvent();

        /// <summary>
        /// Returns a Tuple that pairs an int with the DeviceRegistrationTasks list for the request,
        /// with a CultureInfo supplied alongside.
        /// </summary>
        public Tuple<int, List<DeviceRegistrationTasks>> GetDeviceRegistrationTasks(GetDeviceRegistrationTasksRequest request, CultureInfo culture);

        PasswordPolicySettings GetPasswordPolicySettings();

        List<FailedPostOperationTasks> GetFailedPostAlertsTasks();

        int RetryFailedPostAlertTask(FailedPostOperationTasks task);

        void InitDeviceReadyEvent();

        public Task RepostConuterConsumablesIfNeeded();

        public bool CreateDatabaseDump();

        public bool isHealthCheckJobExists();

        public void UpdateGatewayRestartTime();

        public bool isAnyOperationSuccessfull(int taskId);

        string GatewayNVersion();

        public void UpdateGatewayGroupName(string groupName);

        /// <summary>
        /// Both parameters are optional: uninstallNetGW defaults to false and reason to null.
        /// </summary>
        void RestartGatewayOnError(bool uninstallNetGW = false, Reasons? reason = null);

        bool UpdateGWProperties(string propertyId, string jsonValue);

        public void UpdateDevicesGroupName(DevicesGroupedByGroupName groupInfo);

        Task<bool> ReRegisterGateway();

        public Task<GatewayConnectionStatus> GetCurrentGatewayConnectionSatusVIAAuth();

        Dictionary<string, RegistrationType> GetSuccessfulRegisteredDevices(int taskId);

        ResetPasswordResponse ResetPassword(ResetPasswordRequest resetPasswordRequest);

        GatewayPorts GetPorts();

        bool SetPorts(GatewayPorts ports);

        /// <summary>
        /// Takes a ConnectionModel where IStoneService.Start takes a StoneConfig, and both default
        /// stopOnFailedStart to true.
        /// </summary>
        bool StartStone(ConnectionModel connection, bool stopOnFailedStart = true);

        bool RestartStone(ConnectionModel connection);

        void StopStone();

        Task DeviceListSync();

        void UpdateDeviceRegistrationStatus(List<string> registeredDevices, DeviceRegistrationStatus registrationStatus);

        List<string> BackDoorEntryForAgentDevices(IReadOnlyCollection<DeviceListEntry> devices);

        void UninstallNetGw();

        MemoryStream GetLocalAgentInstallerStream();

        bool UpdateLocalAgentInstaller();

        void ReSyncLocalAgentInstallerIfDeleted();

        Task PostAlertsAfterDeviceListSync(List<string> deviceIds);

        void UpdateAgentLogs();

        /// <summary>
        /// Same Task&lt;Stream&gt; signature as DownloadFileWithAuth, taking a url string.
        /// </summary>
        Task<Stream> DownloadFile(string url);
    }
}

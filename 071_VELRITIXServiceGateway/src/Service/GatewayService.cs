/*
 * Registers this gateway as an agent with a remote REST service, reports its registration and
 * connection state, and schedules device status posts. GetAgentSettings and CreateAgent share one
 * stored agent record in the gateway data access. CreateAgent refuses to run while that record
 * exists, and GetAgentSettings deletes it when the remote service returns no agent. Both methods
 * build an optional proxy from system settings and create a fresh REST client for each call.
 * Registration gathers device details from the agent information manager, authenticates, posts the
 * agent, and only then persists the record with its tokens. A level L1 maintenance event leads to
 * PostDataToDORDALIX, which hands a one-off status-update task to the task manager client.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.Linq;
using VELRITIX.Utility.DomainModel.Gateway;
using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister;
using VELRITIX.Service.Gateway.Service.Abstract;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.DataAccess.Data.Gateway.Model;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.Task;
using VELRITIX.Utility.DomainModel.Gateway.Enum;
using VELRITIX.Service.Gateway.Models;
using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum;
using OBROVIK.Utility.Communication.Proxy;
using System.Net;
using System.Net.Http;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Common.Security;
using VELRITIX.Utility.Communication.Clients.Abstract;
using VELRITIX.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Maintenance;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace VELRITIX.Service.Gateway.Service
{
    public class GatewayService : IGatewayService
    {
        #region member variables

        /// <summary>
        /// Client reference sent as ClientRef in every access token request built by this class,
        /// both for registration and for token refresh.
        /// </summary>
        private const string PC_AGENT = "PC_AGENT";

        private ILogger<IGatewayService> logger;
        private IGatewayDataAccess gatewayDataAccess;
        private ISystemDataAccess sysDataAccess;
        private IAgentInformationManager agentInformationManager;
        /// <summary>
        /// One static encryption instance shared by all service instances; it is used here only to
        /// encrypt the registration password before it is stored.
        /// </summary>
        private static IEncryption encryption = EncryptWithRijndaelAlgorithm.Instance;
        private OBROVIK.Utility.Communication.Clients.Abstract.ITaskManagerClient taskClient;

        #endregion

        #region constructor
        /// <summary>
        /// Throws on a null logger or either data access; the agent information manager and task
        /// client are stored as given and first used by the status, registration and posting calls.
        /// </summary>
        public GatewayService(ILogger<IGatewayService> logger, IGatewayDataAccess gatewayDataAccess,
            ISystemDataAccess sysDataAccess, IAgentInformationManager agentInformationManager, OBROVIK.Utility.Communication.Clients.Abstract.ITaskManagerClient taskClient)
        {
            if (logger == null)
                throw new ArgumentNullException("logger");

            if (gatewayDataAccess == null)
                throw new ArgumentNullException("gatewayDataAccess");

            if (sysDataAccess == null)
                throw new ArgumentNullException("sysDataAccess");

            this.logger = logger;
            this.gatewayDataAccess = gatewayDataAccess;
            this.sysDataAccess = sysDataAccess;
            this.agentInformationManager = agentInformationManager;
            this.taskClient = taskClient;

        }
        #endregion

        /// <summary>
        /// Has three outcomes: no stored record or an agent unknown to the remote service gives
        /// NotRegistered/NotConnected, a successful lookup gives Registered/Connected with the
        /// remote group name, and an HttpRequestException gives Registered/NotReachable.
        /// </summary>
        public async Task<VELRITIX.Utility.DomainModel.Gateway.AgentSettings> GetAgentSettings()
        {
            this.logger.LogDebug("GatewayService.GetAgentSettings()");

            //Get agent details from DB
            var agentSetings = this.gatewayDataAccess.GetAgentSettings();

            // not registred
            if (agentSetings == null)
            {
                this.logger.LogDebug("GatewayController.GetAgent(): no agent found in db");
                // Without a stored record the agent id is derived from the MAC address, so the
                // caller still gets an id to show before registration.
                return GetNotRegisteredAgentSettings(GatewayConnectionStatus.NotConnected, GatewayRegsitrationStatus.NotRegistered);

            }
            // A proxy is built only when proxy settings exist, and credentials are attached only
            // when both user name and password are non-null; otherwise proxy stays null and is
            // passed through as such.
            var proxySettings = this.sysDataAccess.GetProxySettings();
            OBROVIKProxy proxy = null;
            if (proxySettings != null)
            {
                proxy = new OBROVIKProxy(proxySettings.Uri, proxySettings.username, proxySettings.password);
                if (proxySettings.username != null && proxySettings.password != null)
                {
                    proxy.Credentials = new NetworkCredential(proxySettings.username, proxySettings.password);
                }
            }

            // The client targets the URL saved at registration, and the callback lets it write a
            // new access token back to the stored record.
            VELRITIX.Utility.Communication.Clients.Abstract.IKFSClient restClient = DORDALIXClient.Create(agentSetings.DeviceRestURL);
            restClient.UpdateAccessTokenCallback = UpdateAccessToken;

            // Get access token
            var accessTokenRequest = GetAccessTokenRequest(agentSetings.AgentId, PC_AGENT, TokenGrantType.refresh_token, null, null, null, agentSetings.RefreshToken);

            try
            {
                // Get Agent from DORDALIX using access token
                var response = await restClient.GetAgent(agentSetings.AgentId, accessTokenRequest, proxy);
                // A null response means the remote service no longer knows this agent, so the
                // local record is removed. The next status call then reports NotRegistered and
                // CreateAgent may register again.
                if (response == null)
                {
                    this.gatewayDataAccess.DeleteAgent(agentSetings.AgentId);
                    this.logger.LogDebug("Agent deleted from database");
                    return GetNotRegisteredAgentSettings(GatewayConnectionStatus.NotConnected, GatewayRegsitrationStatus.NotRegistered);

                }
                // agent is registered. If able to connect then status 1 else status 2
                return new AgentSettings { AgentId = agentSetings.AgentId, Description = agentSetings.Description, DeviceRestUrl = agentSetings.DeviceRestURL, GroupName = response.AgentDetails.AgentConfiguration.GroupInformation.GroupName, ConnectionMode = agentSetings.ConnectionMode, RegistrationStatus = GatewayRegsitrationStatus.Registered, ConnectionStatus = GatewayConnectionStatus.Connected };
            }
            catch (HttpRequestException)
            {
                // Status 2 = Device Not Reachable
                return GetNotRegisteredAgentSettings(GatewayConnectionStatus.NotReachable, GatewayRegsitrationStatus.Registered);
            }
        }

        /// <summary>
        /// Blocks on the network information task with .Result. The MAC is used as returned, so
        /// "AA:BB" gives "ndmgw-AA:BB" here, while the registration request strips colons to
        /// "ndmgw-AABB".
        /// </summary>
        public AgentSettings GetNotRegisteredAgentSettings(GatewayConnectionStatus connectionStatus, GatewayRegsitrationStatus registrationStatus)
        {
            return new AgentSettings { AgentId = $"ndmgw-{this.agentInformationManager.GetNetworkInformation().Result.MACAddress}", RegistrationStatus = registrationStatus, ConnectionStatus = connectionStatus };

        }

        /// <summary>
        /// Returns -1 when a record already exists, when authentication returns null, or when the
        /// post fails; otherwise it returns the id that the data access gives for the new record.
        /// </summary>
        public async Task<int> CreateAgent(CreateAgentRequest request)
        {
            var createAgentId = -1;
            if (this.gatewayDataAccess.GetAgentSettings() != null)
            {
                this.logger.LogDebug("GatewayController.CreateAgent(): agent has previously registered");
                return createAgentId;
            }
            var proxySettings = this.sysDataAccess.GetProxySettings();
            OBROVIKProxy proxy = null;
            if (proxySettings != null)
            {
                proxy = new OBROVIKProxy(proxySettings.Uri, proxySettings.username, proxySettings.password);
                if (proxySettings.username != null && proxySettings.password != null)
                {
                    proxy.Credentials = new NetworkCredential(proxySettings.username, proxySettings.password);
                }
            }
            // Create DORDALIX REST client using input device URL
            var restClient = DORDALIXClient.Create(request.DeviceRestUrl);

            // Get Agent registration request
            var registerAgentRequest = await GetAgentRegistrationRequest(request.ConnectionMode, request.Description);

            // Uses the grant type chosen by the caller and passes its user name, password and
            // access code; no refresh token exists yet at this point.
            var accessTokenRequest = GetAccessTokenRequest(registerAgentRequest.AgentDetails.AgentId, PC_AGENT, request.GrantType, request.UserName, request.Password, request.AccessCode);

            // Use access token request to authenticate
            var tokenResponse = await restClient.Auth(accessTokenRequest, proxy);

            // Nothing is stored when authentication fails, so a later attempt starts clean.
            if (tokenResponse == null)
            {
                return createAgentId;
            }

            // Register agent
            var agentRegistrationResult = await restClient.PostAgent(registerAgentRequest, accessTokenRequest, null, proxy);
            // The record is saved only after the remote post succeeds. A password grant maps to
            // TETHERED and any other grant to HYBRID. An empty password is stored as null, and the
            // tokens come from the Auth response.
            if (agentRegistrationResult)
            {
                // Save agent details in DB
                var createAgent = new CreateAgent
                {
                    AgentId = registerAgentRequest.AgentDetails.AgentId,
                    ConnectionMode = request.ConnectionMode,
                    DeviceRegistraionMode = request.GrantType == TokenGrantType.password ? DeviceRegistrationMode.TETHERED : DeviceRegistrationMode.HYBRID,
                    UserName = request.UserName,
                    Password = string.IsNullOrEmpty(request.Password) ? null : encryption.Encrypt(request.Password).ToString(),
                    AccessCode = request.AccessCode,
                    Description = request.Description,
                    DeviceRestURL = request.DeviceRestUrl,
                    RefreshToken = tokenResponse.RefreshToken,
                    AccessToken = tokenResponse.AccessToken

                };

                createAgentId = this.gatewayDataAccess.CreateAgent(createAgent);
            }
            return createAgentId;
        }

        /// <summary>
        /// This function is written to create the agent registration request.
        /// </summary>
        /// <returns>Agent registration request object</returns>
        private async Task<OBROVIKAgentRegistrationRequest> GetAgentRegistrationRequest(ConnectionMode connectionMode, string agentDescription)
        {
            // Create initial registration request
            var registerAgentRequest = new OBROVIKAgentRegistrationRequest
            {
                AgentDetails = new AgentDetails
                {
                    AgentProperties = new AgentProperties()
                }
            };

            // Network information is fetched once and reused for the unique information, the
            // network block and the agent id, so all three describe the same adapter.
            var networkInformation = await this.agentInformationManager.GetNetworkInformation();

            // Set agent type
            registerAgentRequest.AgentDetails.AgentProperties.AgentType = AgentType.MFP;

            // Get agent properties
            var agentProperties = registerAgentRequest.AgentDetails.AgentProperties;

            // Get production information
            agentProperties.AgentProductInformation = await this.agentInformationManager.GetAgentProductionInformation();

            // Get version information
            agentProperties.AgentVersionInformation = (await this.agentInformationManager.GetAgentVersionInfo()).ToList();

            // Get unique agent information
            agentProperties.AgentUniqueInformation = await this.agentInformationManager.GetAgentUniqueInformation(agentDescription, networkInformation);

            // Get network informaiton
            registerAgentRequest.AgentDetails.AgentProperties.NetworkInformation = networkInformation.NetworkInformation;

            // Get agent capability
            agentProperties.AgentCapability = await this.agentInformationManager.GetAgentCapability();

            // Get time zone
            var localOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow);
            // TimeSpan text is "hh:mm:ss", so joining hours and minutes gives an hhmm integer:
            // +05:30 becomes "05"+"30" = 530, -08:00 becomes "-08"+"00" = -800, and UTC gives 0.
            var offsetProperties = localOffset.ToString().Split(':');
            registerAgentRequest.AgentDetails.AgentProperties.TimeZone = Convert.ToInt32(offsetProperties[0] + offsetProperties[1]);

            // Only Online mode sets a connection setting; for any other mode
            // AgentConnectionSetting stays null in the request.
            if (connectionMode == ConnectionMode.Online)
            {
                registerAgentRequest.AgentDetails.AgentProperties.AgentConnectionSetting = new AgentConnectionSetting();
                registerAgentRequest.AgentDetails.AgentProperties.AgentConnectionSetting.XMPPConnectionMode = XMPPConnectionType.Online;
            }

            // Colons are removed from the MAC, so "AA:BB:CC:DD:EE:FF" becomes
            // "ndmgw-AABBCCDDEEFF". The returned id is also the client id in the token request and
            // the key saved by CreateAgent.
            if (networkInformation != null)
            {
                registerAgentRequest.AgentDetails.AgentId = $"ndmgw-{networkInformation.MACAddress.Replace(":", string.Empty)}";
            }

            return registerAgentRequest;

        }



        /// <summary>
        /// All optional fields default to null, so each caller sets only the credentials its grant
        /// type uses.
        /// </summary>
        private AccessTokenRequest GetAccessTokenRequest(string clientId, string clientRef, TokenGrantType grantType, string userName = null, string password = null, string code = null, string refreshToken = null)
        {
            return new AccessTokenRequest
            {
                ClientId = clientId,
                ClientRef = clientRef,
                GrantType = grantType,
                UserName = userName,
                Password = password,
                Code = code,
                RefreshToken = refreshToken
            };
        }

        /// <summary>
        /// Handed to the REST client in GetAgentSettings, and it overwrites the stored access token
        /// with the value the client supplies.
        /// </summary>
        private void UpdateAccessToken(string accessToken)
        {
            this.logger.LogDebug("GatewayService.UpdateAccessToken(): update access token");
            this.gatewayDataAccess.UpdateAccessToken(accessToken);
        }

        /// <summary>
        /// Schedules nothing when the store has no registered devices. Otherwise it builds one
        /// non-persistent, enabled task triggered on start, with one device target per id and a
        /// single SendStatusUpdate operation.
        /// </summary>
        public void PostDataToDORDALIX()
        {
            this.logger.LogDebug("GatewayService.PostDataToDORDALIX()");

            var deviceIds = gatewayDataAccess.GetOBROVIKRegisteredDevices();
            if (deviceIds != null && deviceIds.Count > 0)
            {
                var request = new ScheduleTaskRequest()
                {
                    TaskName = "Post device data to DORDALIX",
                    Description = "Post device data to DORDALIX",
                    Schedule = TaskTrigger.OnStart,
                    Persistent = false,
                    IsEnabled = true,
                    Targets = deviceIds.Select(x => new OperationTarget { Target = x, TargetType = TargetType.Device }).ToList(),
                    Operations = { new Operation { Type = OBROVIK.Utility.DomainModel.Service.OperationType.SendStatusUpdate } }
                };
                taskClient.ScheduleTask(request);

            }

        }

        /// <summary>
        /// The event arguments carry a JSON MaintenanceEventModel. Only level L1 starts the online
        /// handling; every other level is logged and ignored.
        /// </summary>
        public void StartMaintenance(ApplicationEvent appEvent)
        {
            this.logger.LogDebug("GatewayService.StartMaintenance()");

            var maintenanceEvenetModel = JsonConvert.DeserializeObject<MaintenanceEventModel>(appEvent.EventArgs.Value);
            var maintenanceLevel = maintenanceEvenetModel.Level;

            this.logger.LogDebug($"GatewayService.StartMaintenance(): received {maintenanceLevel} maintenance event");

            if (maintenanceLevel is MaintenanceLevel.L1)
            {
                HandleMaintenanceOnline();
                return;
            }
            this.logger.LogDebug($"GatewayService.StartMaintenance(): received {maintenanceLevel} maintenance event, but not applied");
        }

        #region Handle maintenance operations on online mode
        /// <summary>
        /// Parallel.Invoke with a single action runs it and returns only after it finishes, so the
        /// caller waits until the task has been handed to the task manager.
        /// </summary>
        private void HandleMaintenanceOnline()
        {
            Parallel.Invoke(() => PostDataToDORDALIX());
        }
        #endregion
    }
}

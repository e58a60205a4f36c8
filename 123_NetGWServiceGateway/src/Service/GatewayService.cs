/*
 * Implements the gateway agent's service layer. It registers the gateway with the remote DORDALIX
 * service and stores its proxy and connection settings. It reports connection status and system
 * information, syncs discovery settings and device lists in both directions, and builds CSV and
 * zip exports of task and audit results. Most remote calls follow one pattern: read the stored
 * gateway record, pick a proxy through GetProxy, create a KFSGWClient for the stored REST URL with
 * UpdateAccessToken as its token callback, and authenticate with a refresh-token request from
 * CreateAccessTokenRequest. The static _loadLocker serializes the cached status checks, the local
 * agent installer cache and the read of the default discovery config, while connStatus and
 * connStatusCacheTime are shared by both status methods. Until CreateGateway has stored a gateway
 * record, the methods that call the remote service mostly return null, false or a not-registered
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading.Tasks;
using OBROVIK.Utility.Common;
using NetGW.Utility.Communication.Routes;
using NetGW.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration;
using NetGW.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.Discovery;
using NetGW.Utility.DomainModel.Gateway;
using NetGW.Utility.DomainModel.Gateway.Enum;
using Microsoft.Extensions.Logging;
using NetGW.DataAccess.Data.Abstract;
using NetGW.Service.Gateway.Service.Abstract;
using Newtonsoft.Json;
using System.Reflection;
using OBROVIK.Utility.DomainModel.TaskManager;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Net;
using NetGW.Service.Gateway.GWSetup.Abstract;
using NetGW.Utility.Communication.Abstract;
using System.Diagnostics;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Net.NetworkInformation;
using NetGW.Utility.DomainModel.GWSetup;
using NetGW.Utility.DomainModel.GWSetup.Enum;
using NetGW.Utility.Communication.Proxy;
using Microsoft.Extensions.Options;
using OBROVIK.Utility.Ioc;
using NetGW.Utility.DomainModel.Package.VELVIRELHttpInterface;
using VELRITIX.Service.FirmwareUpgrade.Abstract;
using NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface;
using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister;
using GetAgentResponse = VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.GetOBROVIKAgentResponse;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.DataAccess.Data.Abstract;
using NetGW.Utility.DomainModel.SiteSystem;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.Resources;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Logger;
using OBROVIK.Utility.Common.Compression.Abstract;
using OBROVIK.Utility.Common.Compression;
using NetGW.Utility.Communication;
using NetGW.Utility.DomainModel.SystemConfiguration;
using NetGW.Utility.DomainModel.AccessToken;
using NetGW.Utility.DomainModel.AccessToken.Enum;
using NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface.Enum;
using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum;
using System.Globalization;
using NetGW.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Discovery.Enums;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Event;
using System.Net.Http.Headers;
using NetGW.DataAccess.Data.Gateway;
using FirebirdSql.Data.FirebirdClient;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;
using OBROVIK.Utility.Communication.Clients;
using NetGW.Service.Gateway.Helpers;
using NetGW.Utility.DomainModel.Gateway.GroupByDevice;
using NetGW.Utility.DomainModel.VelvirelIntegration;
using NetGW.Service.Gateway.Mapper;
using NetGW.Utility.DomainModel.Auth;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using NetGW.Worker.GatewayLogs.Services.Abstract;
using NetGW.Service.Gateway.Service.Mapper;
using OBROVIK.Service.SystemConfiguration.Services.Abstract;
using GWAuditLogs = NetGW.DataAccess.Data.Gateway.GWAuditLogs;
using IDeviceWorkerDataAccess = VELRITIX.DataAccess.Data.Abstract.IDeviceWorkerDataAccess;
using GWResetEventModel = VELRITIX.Utility.DomainModel.Event.EventArgsModel.GWResetEventModel;
using DiscoveryInfo = OBROVIK.Utility.DomainModel.TaskManager.DiscoveryBaseInfo;


namespace NetGW.Service.Gateway.Service{

    /// <summary>
    /// Gateway-wide service that holds no per-request state apart from the cached connection status
    /// and the local agent installer cache. Helpers such as the task manager client, registry
    /// client and audit log manager are resolved from the IoC container inside each method rather
    /// than injected.
    /// </summary>
    public class GatewayService: IGatewayService{
        /// <summary>
        /// Client reference sent in every access token request this class builds. Registration,
        /// re-registration, status checks and downloads all identify themselves with this same
        /// value.
        /// </summary>
        private const string CLIENT_REF = "NETGATEWAY_AGENT";
        private ILogger<IGatewayService> _logger;
        private IGatewayDataAccess _gatewayDataAccess;
        private IAgentInformationManager _agentInformationManager;
        /// <summary>
        /// Last computed connection status. It is read and written only inside lock(_loadLocker) or
        /// in the catch blocks of the two status methods, and it is returned when the cache window
        /// has not expired.
        /// </summary>
        private GatewayConnectionStatus connStatus;
        /// <summary>
        /// Start of the current status cache window. Because it starts at construction time, the
        /// first status call within the window uses the cached branch, which queries the remote
        /// service only when connStatus is Unknown.
        /// </summary>
        private DateTime connStatusCacheTime = DateTime.Now;
        /// <summary>
        /// Single static encryptor shared by all instances. It encrypts the registration password
        /// and proxy passwords before they reach the data access layer.
        /// </summary>
        private static OBROVIK.Utility.Common.Security.Abstract.IEncryption encryptor = OBROVIK.Utility.Common.Security.EncryptWithRijndaelAlgorithm.Instance;
       
        /// <summary>
        /// The logger and data access are required and throw ArgumentNullException when missing.
        /// The agent information manager is only used later, to build the agent model and to read
        /// network information.
        /// </summary>
        public GatewayService(ILogger<IGatewayService> logger, IGatewayDataAccess gatewayDataAccess, IAgentInformationManager agentInformationManager)
        {
            if(logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }

            if(gatewayDataAccess == null)
            {
                throw new ArgumentNullException(nameof(gatewayDataAccess));
            }

            this._logger = logger;
            this._gatewayDataAccess = gatewayDataAccess;
            this._agentInformationManager = agentInformationManager;
            
            // The local agent installer is cached under a "localagent" folder in the process's
            // current working directory. Both paths are fixed here, so a later change of working
            // directory does not move the cache.
            localAgentDirPath  = Path.Combine(Directory.GetCurrentDirectory(), "localagent");
            localAgentFilePath = Path.Combine(localAgentDirPath, "JalrovikAgent.msi");
        }
        /// <summary>
        /// Read from the IoC options on every access, so a changed setting takes effect without
        /// recreating the service. Secure mode strips discovery, XMPP and network details from what
        /// is sent to the remote service.
        /// </summary>
        public bool IsSecureMode => OBROVIK.Utility.Ioc.IoC.Instance().Get<IOptions<AppSettings>>().Value.IsSecureMode;

        #region External APIs
        /// <summary>
        /// Registers this gateway with the remote service and stores it locally. It returns the new
        /// local id, or -1 when a gateway already exists, authentication returns nothing, or the
        /// agent POST fails. Only one gateway record is allowed, so a second call is rejected
        /// before any network traffic happens.
        /// </summary>
        public async Task<int> CreateGateway(CreateGatewayRequest request, ConnectionModel connection)
        {
            int gatewayInternalId = -1;

            // Check if any gateway agent has already been defined - allow only one agent     
            if (_gatewayDataAccess.GetGatewayInfo() != null)
            {
                // Gateway Agent has already been defined - abort the process 
                this._logger.LogDebug($"GatewayController.CreateGateway(): Gateway has previously registered");                
                return gatewayInternalId;
            }
            bool prepareRequestRes;
            // In Auto mode the system default proxy, when it has an address, overrides the host
            // and port in the request, while any user name and password in the request are kept.
            // If the system has no proxy, the given proxy settings are used as they are.
            if (connection.Type == DORDALIXConnectionType.Auto)
            {
                WebProxy proxy = (WebProxy)WebProxy.GetDefaultProxy();
                if (proxy.Address != null)
                {
                    if (connection.Proxy != null)
                    {
                        connection.Proxy.Host = proxy.Address.Host;
                        connection.Proxy.Port = proxy.Address.Port;
                    }
                    else
                    {
                        connection.Proxy = new ProxyInformation();
                        connection.Proxy.Host = proxy.Address.Host;
                        connection.Proxy.Port = proxy.Address.Port;
                    }
                }
            }
            else if (connection.Type == DORDALIXConnectionType.Direct)
            {
                // Direct mode ignores any proxy details in the request, so the remote calls below
                // go out without a proxy.
                connection.Proxy = null;
            }

            // A GWProxy is built only when a host is known. Credentials are attached only when
            // both user name and password are present. Example: a host with a user name but a null
            // password gives a proxy without credentials.
            GWProxy gWProxy = null;
            if (connection.Proxy != null && !string.IsNullOrEmpty(connection.Proxy.Host))
            {
                gWProxy = new GWProxy(connection.Proxy.Uri, connection.Proxy.UserName, connection.Proxy.Password);

                if (connection.Proxy.UserName != null && connection.Proxy.Password != null)
                {
                    gWProxy.Credentials = new NetworkCredential(connection.Proxy.UserName, connection.Proxy.Password);
                }
            }
              
            // Connect to DORDALIX server and create the agent - if the DORDALIX connection fails, we'll abort the agent creation process
            IKFSGWClient dordalixClient = KFSGWClient.Create(request.DeviceRestUrl);
            
            // Auth
            VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.OBROVIKAgentRegistrationRequest agent = await ConstructAgentModel(request.ConnectionMode, request.Description, request.SourceAgentId);
            // In secure mode, XMPP settings, discovery settings and network information are
            // removed from the agent model before it is posted.
            if (IsSecureMode)
            {
                CleanSecureData(agent.AgentDetails);
            }

            // The first authentication uses the grant type chosen by the caller (password or
            // access code) together with the agent id derived from the MAC address.
            var accessReq = CreateAccessTokenRequest(agent.AgentDetails.AgentId, CLIENT_REF, request.GrantType, request.UserName, request.Password, request.AccessCode);
            var authRes = await dordalixClient.Auth(accessReq, gWProxy, true);    

            // A null auth result stops registration, and nothing is written locally in that case.
            if (authRes == null)
            {
                return gatewayInternalId;
            }

            // The same token request is passed to PostAgent so the client can authenticate the
            // POST. Only a true result leads to a local record.
            prepareRequestRes = await dordalixClient.PostAgent(agent, accessReq, proxy: gWProxy);
            this._logger.LogDebug($"GatewayService.CreateGateway(): The response returned by POST Agent API is { prepareRequestRes} for agentId:{agent.AgentDetails.AgentId}");
            if (prepareRequestRes)
            {
                // Create the Gateway entry in the local database 
                CreateGateway newGateway = new NetGW.Utility.DomainModel.Gateway.CreateGateway();
                newGateway.AgentId = agent.AgentDetails.AgentId;
                newGateway.ConnectionMode = request.ConnectionMode;
                // The local registration mode follows the grant type. Example:
                // TokenGrantType.Password gives DiscoverWithCredentials, and any other grant type
                // gives DiscoverWithAccessCode.
                newGateway.DeviceRegistraionMode = request.GrantType == TokenGrantType.Password ? DeviceRegistrationMode.DiscoverWithCredentials : DeviceRegistrationMode.DiscoverWithAccessCode;
                newGateway.UserName = request.UserName;
                // The password is stored encrypted, and empty passwords are stored as null. The
                // tokens returned by the first authentication are stored so later calls can use
                // the refresh-token grant.
                newGateway.Password = !string.IsNullOrEmpty(request.Password) ? encryptor.Encrypt(request.Password): null;
                newGateway.AccessCode = request.AccessCode;
                newGateway.Description = request.Description;
                newGateway.DeviceRestURL = request.DeviceRestUrl;
                newGateway.RefreshToken = authRes.RefreshToken;
                newGateway.AccessToken = authRes.AccessToken;
                newGateway.AutoDeviceRegistrationEnabled = true;
                newGateway.RegistrationMode = request.RegistrationMode;

                // CreateAgent's return value becomes the method result, so the caller sees the
                // data layer's id or whatever failure value that layer returns.
                gatewayInternalId = _gatewayDataAccess.CreateAgent(newGateway);
            }        

            return gatewayInternalId;
        }

        /// <summary>
        /// Re-posts the agent details for the already registered agent using the stored refresh
        /// token. It returns the POST result, or false when anything throws, including the case
        /// where no gateway record exists.
        /// </summary>
        public async Task<bool> ReRegisterGateway()
        {
            try
            {
                GatewaySettingsInfo gatewaySettingsInfo = _gatewayDataAccess.GetGatewayInfo();

                // The request is rebuilt from stored settings. ConnectionMode is always set to
                // XMPP here, whatever the gateway was created with, and only ConnectionMode and
                // Description are actually passed on to ConstructAgentModel.
                CreateGatewayRequest createGatewayRequest = new CreateGatewayRequest()
                {
                    AccessCode = gatewaySettingsInfo.AccessCode,
                    DeviceRestUrl = gatewaySettingsInfo.DeviceRestURL,
                    Description = gatewaySettingsInfo.Description,
                    AutoDeviceRegistrationEnabled = true,
                    RegistrationMode = gatewaySettingsInfo.RegistrationMode,
                    UserName = gatewaySettingsInfo.UserName,
                    Password = gatewaySettingsInfo.Password,
                    ConnectionMode = ConnectionMode.XMPP,
                };

                GWProxy gWProxy = this.GetProxy();

                IKFSGWClient dordalixClient = KFSGWClient.Create(gatewaySettingsInfo.DeviceRestURL);
                // Lets the client persist a refreshed access token through UpdateAccessToken while
                // it makes its calls.
                dordalixClient.UpdateAccessTokenCallback = new Action<string>(this.UpdateAccessToken);
                var accessTokenRequest = CreateAccessTokenRequest(gatewaySettingsInfo.AgentId, CLIENT_REF, TokenGrantType.RefreshToken, refreshToken: gatewaySettingsInfo.RefreshToken);
                VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.OBROVIKAgentRegistrationRequest agent = await ConstructAgentModel(createGatewayRequest.ConnectionMode, createGatewayRequest.Description);
                if (IsSecureMode)
                {
                    CleanSecureData(agent.AgentDetails);
                }

                // ConstructAgentModel derives the id from the current MAC address. Overwriting it
                // with the stored id keeps the update aimed at the registered agent even if the
                // network interface has changed.
                agent.AgentDetails.AgentId = gatewaySettingsInfo.AgentId;
                // The "update-only" argument is passed as PostAgent's mode, unlike CreateGateway,
                // which uses the default.
                bool postAgentRes = await dordalixClient.PostAgent(agent, accessTokenRequest, "update-only", gWProxy);
                this._logger.LogDebug($"GatewayService.ReRegisterGateway(): The response returned by POST Agent API is { postAgentRes} for agentId:{agent.AgentDetails.AgentId}");
                return postAgentRes;
            }
            catch (Exception ex)
            {
                // Errors are logged through the secure logger and turned into a false result, so
                // callers never see the exception.
                _logger.SecureLogError(ex, $"Error in GatewayService.ReRegisterGateway()");
            }
            return false;
        }

        public GatewaySettingsInfo GetGatewayInfo()
        {
            return _gatewayDataAccess.GetGatewayInfo();
        }

        public bool CreateAgentProperties(string Id, string jsonValue)
        {
            return _gatewayDataAccess.CreateAgentProperties(Id, jsonValue);
        }

        /// <summary>
        /// Normalises and stores the proxy part of a connection without validating it. The order
        /// matters: a missing Proxy is created empty first, so the later field assignments cannot
        /// hit a null.
        /// </summary>
        public bool CreateGatewayExternalProxy(ConnectionModel connectionModel)
        {
            if (connectionModel.Proxy == null)
            {
                connectionModel.Proxy = new ProxyInformation();
                connectionModel.Proxy.UserName = null;
                connectionModel.Proxy.Password = null;
                connectionModel.Proxy.Port = null;
                connectionModel.Proxy.Host = null;
            }
          
            // Direct mode clears every proxy field, including the credentials.
            if (connectionModel.Type == DORDALIXConnectionType.Direct)
            {
                connectionModel.Proxy.UserName = null;
                connectionModel.Proxy.Password = null;
                connectionModel.Proxy.Port = null;
                connectionModel.Proxy.Host = null;
            }
            // Auto mode clears only the host and port, because those are looked up from the system
            // proxy when needed. Credentials stay stored for use with that detected proxy.
            if (connectionModel.Type == DORDALIXConnectionType.Auto)
            {
                connectionModel.Proxy.Port = null;
                connectionModel.Proxy.Host = null;
            }
            // Without a user name a password is meaningless, so both are cleared. Example: user ""
            // with password "x" is stored as null and null.
            if (string.IsNullOrEmpty(connectionModel.Proxy.UserName))
            {
                connectionModel.Proxy.UserName = null;
                connectionModel.Proxy.Password = null;
            }

            // The password is encrypted just before storing. This check runs after the clearing
            // steps, so a cleared password is never encrypted.
            if (connectionModel.Proxy.Password != null)
            {
                connectionModel.Proxy.Password = encryptor.Encrypt(connectionModel.Proxy.Password);
            }

            return _gatewayDataAccess.CreateGatewayExternalProxy(connectionModel);
        }

        /// <summary>
        /// Validates and saves a new connection model, writes audit entries, and starts, stops or
        /// restarts the Stone relay when single-point communication settings change. On a
        /// validation failure it returns Failure with the validator's reason and stores nothing.
        /// </summary>
        public ProxyConnectionSetup UpdateGatewayConnection(ConnectionModel connectionModel)
        {
            var auditLogManager = IoC.Instance().Get<IAuditLogManager>();
            ConnectionModel currentConnectionModel = _gatewayDataAccess.GetGatewayConnectionModel();
            string direction = string.Empty;
            // Audit description text. It stays empty for Auto mode, so Auto changes are audited
            // with an empty description.
            if (connectionModel.Type == DORDALIXConnectionType.Direct)
            {
                direction = "Direct connection";
            }
            else if (connectionModel.Type == DORDALIXConnectionType.Proxy)
            {
                direction = "Proxy connection";
            }

            if (connectionModel.Proxy == null)
            {
                connectionModel.Proxy = new ProxyInformation();
                connectionModel.Proxy.UserName = null;
                connectionModel.Proxy.Password = null;
                connectionModel.Proxy.Port = null;
                connectionModel.Proxy.Host = null;
            }

            if (connectionModel.Type == DORDALIXConnectionType.Direct)
            {
                connectionModel.Proxy.UserName = null;
                connectionModel.Proxy.Password = null;
                connectionModel.Proxy.Port = null;
                connectionModel.Proxy.Host = null;
            }
            // When the user keeps an existing user name without asking for a new password and
            // sends an empty one, the stored password is reused. This step runs before validation,
            // so the validator sees the complete credentials.
            if (connectionModel.Proxy.UserName != null && !connectionModel.Proxy.setNewPassword && String.IsNullOrEmpty(connectionModel.Proxy.Password))
            {
                connectionModel.Proxy.Password = currentConnectionModel.Proxy.Password;
            }

            // Validation sees the model before Auto mode's host and port are cleared and before
            // the password is encrypted.
            var reason = IoC.Instance().GetRequiredService<IGatewayProxyService>().ValidateProxyModel(connectionModel);
            // For Auto mode the host and port are cleared after validation, so they are never
            // stored.
            if (connectionModel.Type == DORDALIXConnectionType.Auto)
            {
                connectionModel.Proxy.Port = null;
                connectionModel.Proxy.Host = null;
            }
          

            // A failed validation is audited as a failed proxy change under the "admin" user and
            // returns without touching the database or the relay.
            if (reason != Reasons.Success)
            {
                //Create audit log
                auditLogManager.WriteEvent("admin", OBROVIK.Utility.AuditLogCore.Model.AuditEventType.ChangeHttpProxy, OBROVIK.Utility.AuditLogCore.Model.AuditOutcome.Fail, direction);

                ProxyConnectionSetup setup = new ProxyConnectionSetup()
                {
                    ResultCode = ResultCode.Failure,
                    Reasons = reason,
                };

                return setup;
            }

            // An empty user name removes both credentials and marks setNewPassword, so the stored
            // record does not keep an old password.
            if (String.IsNullOrEmpty(connectionModel.Proxy.UserName))
            {
                connectionModel.Proxy.UserName = null;
                connectionModel.Proxy.Password = null;
                connectionModel.Proxy.setNewPassword = true;
            }

            // Encryption happens after the reuse step at the top, so a reused password copied from
            // the stored model is encrypted again here.
            if (connectionModel.Proxy.Password != null)
            {
                connectionModel.Proxy.Password = encryptor.Encrypt(connectionModel.Proxy.Password);
            }

            // Checks whether there is any changes made to the ConnectionModel
            if (connectionModel.SinglePointCommunication != currentConnectionModel?.SinglePointCommunication)
            {
                // This branch runs when the single-point flag has changed, including when nothing
                // was stored before: a null stored model makes the nullable comparison true.
                // Turning the flag on starts the relay without stopping it on failure, and the
                // stored flag becomes the start result, so a failed start is saved as off.
                if (connectionModel.SinglePointCommunication)
                {
                    var stoneStartRes = StartStone(connectionModel, false);
                    connectionModel.SinglePointCommunication = stoneStartRes;
                }
                else
                {
                    StopStone();
                }
            }
            else if (connectionModel.SinglePointCommunication)
            {
                // With single-point already on, the relay is restarted only when the proxy host or
                // port differs from the stored one. A change of credentials alone does not restart
                // it.
                if (connectionModel.Proxy?.Host != currentConnectionModel?.Proxy?.Host ||
                     connectionModel.Proxy?.Port != currentConnectionModel?.Proxy?.Port)
                {
                    RestartStone(connectionModel);
                }
            }

            // The database update runs after the relay handling, so the stored
            // SinglePointCommunication reflects whether the relay actually started.
            bool result = _gatewayDataAccess.UpdateGWConnection(connectionModel);

            // Audit entries for the update are written only when the connection type changed. A
            // pure credential or host change on the same type is not audited here.
            if(currentConnectionModel != null && currentConnectionModel.Type != connectionModel.Type)
            {
                if(result)
                {
                    //Create audit log
                    auditLogManager.WriteEvent("admin", OBROVIK.Utility.AuditLogCore.Model.AuditEventType.ChangeHttpProxy, OBROVIK.Utility.AuditLogCore.Model.AuditOutcome.Success, direction);

                }
                else
                {
                    auditLogManager.WriteEvent("admin", OBROVIK.Utility.AuditLogCore.Model.AuditEventType.ChangeHttpProxy, OBROVIK.Utility.AuditLogCore.Model.AuditOutcome.Fail, direction);
                }
            }

            // After validation passes, the method reports Success whatever UpdateGWConnection
            // returned. The database outcome only shows in the audit entry, and only when the type
            // changed.
            ProxyConnectionSetup proxyConnectionSetup = new ProxyConnectionSetup()
            {
                ResultCode = ResultCode.Success,
                Reasons = Reasons.Success,
            };

            return proxyConnectionSetup;
        }

        /// <summary>
        /// Returns the stored connection, or a Direct one when none is stored. AutoDetectProxy is
        /// filled whenever the system has a default proxy, whatever the type, so the UI can show
        /// what Auto would use.
        /// </summary>
        public ConnectionModel GetGatewayConnectionModel()
        {
            ConnectionModel connectionModel = _gatewayDataAccess.GetGatewayConnectionModel();

            if (connectionModel == null)
            {
                connectionModel = new ConnectionModel();
                connectionModel.Type = DORDALIXConnectionType.Direct;
            }

            // WebProxy.GetDefaultProxy reads the system proxy settings. Address is null when the
            // system has no proxy configured.
            WebProxy proxy = (WebProxy)WebProxy.GetDefaultProxy();
            if (proxy.Address != null)
            {
                connectionModel.AutoDetectProxy = new AutoDetectProxy();
                connectionModel.AutoDetectProxy.Host = proxy.Address.Host;
                connectionModel.AutoDetectProxy.Port = proxy.Address.Port;
            }

            // Only Auto mode gets the detected host and port written into Proxy. The stored model
            // is not saved back, so the override exists only in the returned object.
            if (connectionModel.Type == DORDALIXConnectionType.Auto && proxy.Address != null)
            {
                if (connectionModel.Proxy != null)
                {
                    connectionModel.Proxy.Host = proxy.Address.Host;
                    connectionModel.Proxy.Port = proxy.Address.Port;
                }
                else
                {
                    connectionModel.Proxy = new ProxyInformation();
                    connectionModel.Proxy.Host = proxy.Address.Host;
                    connectionModel.Proxy.Port = proxy.Address.Port;
                }
            }
          
            return connectionModel;
        }

        public bool CreateGWJobs(JobType jobType, string jobId)
        {
            return _gatewayDataAccess.CreateGWJobs(jobType, jobId);
        }

        public bool DeletGWJob(string jobId)
        {
            return _gatewayDataAccess.DeletGWJob(jobId);
        }

        /// <summary>
        /// Sends the given configuration sections to the remote service as an agent config update.
        /// It returns false without any call when the gateway is not registered.
        /// </summary>
        public async Task<bool> PostAgentConfig(AgentConfiguration config)
        {
            bool getAgentRes = false;
            GatewaySettingsInfo gatewaySettingsInfo = _gatewayDataAccess.GetGatewayInfo();
            if (gatewaySettingsInfo != null)
            {
                // In secure mode the discovery and XMPP sections are dropped before the update
                // list is built, so they are neither sent nor listed.
                if (IsSecureMode)
                {
                    this._logger.LogDebug($"PostAgentConfig: Secure mode enabled, skip some settings");
                    config.DiscoverySetting = null;
                    config.XMPPSettings = null;
                }

                // The update list names exactly the sections that are non-null. Example: a config
                // with only AgentSetting and LogSubmission set gives the list [AgentSetting,
                // LogSubmission].
                List<UpdateItemType> updateTypes = new List<UpdateItemType>();
                if (config.AgentSetting != null)
                {
                    updateTypes.Add(UpdateItemType.AgentSetting);
                }

                if (config.CustomizationSetting != null)
                {
                    updateTypes.Add(UpdateItemType.CustomizationSetting);
                }
                if (config.XMPPSettings != null)
                {
                    updateTypes.Add(UpdateItemType.XMPPSettings);
                }

                if (config.DiscoverySetting != null)
                {
                    updateTypes.Add(UpdateItemType.DiscoverySetting);
                }

                if (config.LogSubmission != null)
                {
                    updateTypes.Add(UpdateItemType.LogSubmission);
                }

                // The request carries a single update entry that pairs the stored agent id with
                // the given configuration.
                var agentConfigUpdate = new AgentConfigUpdateRequest
                {
                    AgentConfigUpdate = new List<AgentConfigUpdate>
                    {
                        new AgentConfigUpdate {
                            UpdateList = new UpdateListEntry()
                            {
                                Update = updateTypes
                            },
                            Agent = new AgentConfigUpdateEntry
                            {
                                AgentId = gatewaySettingsInfo.AgentId,
                                AgentConfiguration = config
                            }
                        }
                    }
                };

                GWProxy gWProxy = this.GetProxy();
                IKFSGWClient dordalixClient = KFSGWClient.Create(gatewaySettingsInfo.DeviceRestURL);
                dordalixClient.UpdateAccessTokenCallback = new Action<string>(this.UpdateAccessToken);

                // Uses the refresh-token grant with the stored token, as every post-registration
                // call in this class does.
                var accessTokenRequest = CreateAccessTokenRequest(gatewaySettingsInfo.AgentId, CLIENT_REF, TokenGrantType.RefreshToken, refreshToken: gatewaySettingsInfo.RefreshToken);
                getAgentRes = await dordalixClient.PostAgentConfigUpdate(agentConfigUpdate, accessTokenRequest, proxy: gWProxy);
            }

            return getAgentRes;
        }

        /// <summary>
        /// Bundles the REST URL, the refresh-token request and the token-update callback so other
        /// components can make authenticated calls with the same settings this class uses.
        /// </summary>
        public ClientRequestSettings GetClientRequestSettings()
        {
            GatewaySettingsInfo gatewaySettingsInfo = this._gatewayDataAccess.GetGatewayInfo();
            // No settings while the gateway is not registered (its callers check for null).
            if (gatewaySettingsInfo == null)
            {
                return null;
            }

            // The request is built fresh from stored settings on each call, so a token saved
            // through UpdateAccessToken is picked up next time.
            var accessTokenRequest = CreateAccessTokenRequest(gatewaySettingsInfo.AgentId, CLIENT_REF, TokenGrantType.RefreshToken, refreshToken: gatewaySettingsInfo.RefreshToken);
            return new ClientRequestSettings
            {
                DeviceRestUrl = gatewaySettingsInfo.DeviceRestURL,
                AccessTokenRequest = accessTokenRequest,
                UpdateAccessTokenCallback = new Action<string>(this.UpdateAccessToken)
            };
        }

        /// <summary>
        /// Works out the outgoing proxy for calls to the remote service from the stored connection
        /// type. It returns null for Direct, and for Auto when the system has no proxy. For the
        /// Proxy type the stored host, port and credentials are used as they are.
        /// </summary>
        public GWProxy GetProxy()
        {
            // No stored connection is a direct one, as GetGatewayConnectionModel takes it.
            ConnectionModel connectionModel = this._gatewayDataAccess.GetGatewayConnectionModel() ?? new ConnectionModel { Type = DORDALIXConnectionType.Direct };
            // Auto mode takes the host and port from the system proxy, keeping any stored
            // credentials, and falls back to no proxy when the system has none.
            if (connectionModel.Type == DORDALIXConnectionType.Auto)
            {
                WebProxy proxy = (WebProxy)WebProxy.GetDefaultProxy();
                if (proxy.Address != null)
                {
                    if (connectionModel.Proxy != null)
                    {
                        connectionModel.Proxy.Host = proxy.Address.Host;
                        connectionModel.Proxy.Port = proxy.Address.Port;
                    }
                    else
                    {
                        connectionModel.Proxy = new ProxyInformation();
                        connectionModel.Proxy.Host = proxy.Address.Host;
                        connectionModel.Proxy.Port = proxy.Address.Port;
                    }
                }
                else
                {
                    connectionModel.Proxy = null;
                }
            }
            else if (connectionModel.Type == DORDALIXConnectionType.Direct)
            {
                connectionModel.Proxy = null;
            }
            GWProxy proxyFromSettings = null;

            // Credentials are attached only when both user name and password are non-null,
            // matching the rule in CreateGateway.
            if (connectionModel.Proxy != null)
            {
                proxyFromSettings = new GWProxy(connectionModel.Proxy.Uri, connectionModel.Proxy.UserName, connectionModel.Proxy.Password);

                if (connectionModel.Proxy.UserName != null && connectionModel.Proxy.Password != null)
                {
                    proxyFromSettings.Credentials = new NetworkCredential(connectionModel.Proxy.UserName, connectionModel.Proxy.Password);
                }
            }

            return proxyFromSettings;
        }

        /// <summary>
        /// Get gateway proxy to use as internal proxy when DORDALIX connection type is Single Point Communication
        /// </summary>
        /// <returns></returns>
        public GWProxy GetSinglePointProxy()
        {
            var config = IoC.Instance().Get<IOptions<AppSettings>>().Value;
            var hostName = Dns.GetHostName();
            // The relay listens on this machine at the configured DORDALIX connection port, defaulting
            // to 8081. Stored proxy credentials are reused for it.
            var port = config?.DORDALIXConnectionPort ?? 8081;
            var url = new UriBuilder(Uri.UriSchemeHttp, hostName, port).Uri;
            var connection = this._gatewayDataAccess.GetGatewayConnectionModel();
            // The stored connection is assumed to exist here. Its proxy credentials, when both are
            // present, are reused for the local relay.
            var proxy = new GWProxy(url, connection.Proxy?.UserName, connection.Proxy?.Password);
            if (connection.Proxy?.UserName != null)
            {
                if (connection.Proxy?.Password != null)
                {
                    proxy.Credentials = new NetworkCredential(connection.Proxy.UserName, connection.Proxy.Password);
                }
            }

            return proxy;
        }

        /// <summary>
        /// Reads the "AutoUpgradeSetting" property as JSON and deserializes it.
        /// </summary>
        public AutoUpgradeSetting GetAutoUpdateSettings()
        {
            string propertyId = "AutoUpgradeSetting";
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AutoUpgradeSetting>(_gatewayDataAccess.GetGatewayPropertiesJson(propertyId));
        }

        public bool UpdateGWProperties(string propertyId, string jsonValue)
        {
            return _gatewayDataAccess.UpdateGatewayProperties(propertyId, jsonValue);
        }

        /// <summary>
        /// Fetches this agent's record from the remote service. A caller-supplied proxy, such as
        /// the single-point one, takes precedence over GetProxy. It returns null when no gateway is
        /// stored.
        /// </summary>
        public async Task<GetAgentResponse> GetAgentDataFromDORDALIX(GWProxy proxy = null)
        {
            _logger.LogDebug("GatewayController.GetAgentDataFromDORDALIX(): Call to GetAgent");

            GatewaySettingsInfo gatewaySettingsInfo = _gatewayDataAccess.GetGatewayInfo();

            if (gatewaySettingsInfo == null)
            {
                // Gateway Agent has previously deleted - abort the process 
                this._logger.LogDebug($"GatewayController.GetAgentDataFromDORDALIX(): Gateway has previously deleted from local db");
                
                return null;
            }

            proxy = proxy ?? GetProxy();
            IKFSGWClient dordalixClient = KFSGWClient.Create(gatewaySettingsInfo.DeviceRestURL);
            dordalixClient.UpdateAccessTokenCallback = new Action<string>(this.UpdateAccessToken);
            var accessTokenRequest = CreateAccessTokenRequest(gatewaySettingsInfo.AgentId, CLIENT_REF, TokenGrantType.RefreshToken, refreshToken: gatewaySettingsInfo.RefreshToken);
            return await dordalixClient.GetAgent(gatewaySettingsInfo.AgentId, accessTokenRequest, proxy);
        }

        /// <summary>
        /// Fills the connection and registration status for the cases where the remote record could
        /// not be read. The group name comes from the local database and is null when no gateway
        /// record exists.
        /// </summary>
        private NetGW.Utility.DomainModel.Gateway.GatewaySystemInformation GetNotRegisteredAgentSettings(NetGW.Utility.DomainModel.Gateway.GatewaySystemInformation systemInformation, GatewayConnectionStatus connectionStatus
            , GatewayRegsitrationStatus registrationStatus)
        {
            systemInformation.GatewayGeneralDetails.ConnectionStatus = connectionStatus;
            systemInformation.GatewayGeneralDetails.RegistrationStatus = registrationStatus;
            var gwSettingsData = this._gatewayDataAccess.GetGatewayInfo();
            systemInformation.GatewayGeneralDetails.GroupName = gwSettingsData?.GroupName;
            return systemInformation;
        }


        /// <summary>
        /// Collects network, host, version and registration details. When the gateway is registered
        /// it also calls the remote service to confirm registration and refresh the group name. An
        /// HttpRequestException from that call is reported as registered but disconnected rather
        /// than thrown.
        /// </summary>
        public async Task<NetGW.Utility.DomainModel.Gateway.GatewaySystemInformation> GetGatewaySystemInformation()
        {
            NetworkInterface networkInterface = NetworkInterfaceHelper.GetNetworkInterface();
            GatewaySettingsInfo gatewayInfo = null;
            NetGW.Utility.DomainModel.Gateway.GatewaySystemInformation systemInformation = null;

            try
            {
                systemInformation = new NetGW.Utility.DomainModel.Gateway.GatewaySystemInformation();
                systemInformation.GatewayIPV4 = this.GetGatewayIPV4();
                systemInformation.GatewayIPV6 = this.GetGatewayIPV6();
                gatewayInfo = _gatewayDataAccess.GetGatewayInfo();

                systemInformation.GatewayGeneralDetails = new GatewayGeneralDetails();
                /* Mac Address */
                string[] MACAddress = Regex.Matches(networkInterface.GetPhysicalAddress().ToString(), "..")
                                           .Cast<Match>()
                                           .Select(m => m.Value)
                                           .ToArray();
                // PhysicalAddress.ToString gives bare hex digits, which the regex splits into
                // pairs. Example: "001A2B3C4D5E" becomes "00-1A-2B-3C-4D-5E".
                systemInformation.GatewayGeneralDetails.MacAddress = string.Join("-", MACAddress);
                /* Hostname */
                systemInformation.GatewayGeneralDetails.HostName = Dns.GetHostName();
                // Versions come from the package manifest file under the conf folder, and a
                // missing file throws here.
                systemInformation.GatewayGeneralDetails.Version = GatewayComponetVersions();

                if (gatewayInfo != null)
                {
                    /* get the registration time */
                    systemInformation.GatewayGeneralDetails.RegistrationTime = gatewayInfo.RegistrationTime;
                    systemInformation.GatewayGeneralDetails.RestartTime = gatewayInfo.RestartTime;
                    systemInformation.GatewayGeneralDetails.DeviceRestUrl = gatewayInfo.DeviceRestURL;
                    systemInformation.GatewayGeneralDetails.AgentId = gatewayInfo.AgentId;
                    this._logger.LogDebug($"GetGatewaySystemInformation:Call to GetAgentDataFromDORDALIX()");
                    // A successful fetch also writes the remote group name into the local
                    // database, so local views follow renames made remotely.
                    GetAgentResponse agentResponse = await this.GetAgentDataFromDORDALIX();

                    if (agentResponse != null)
                    {
                        systemInformation.GatewayGeneralDetails.GroupName = agentResponse.AgentDetails.AgentConfiguration.GroupInformation.GroupName;
                        _gatewayDataAccess.UpdateGroupName(agentResponse.AgentDetails.AgentConfiguration.GroupInformation.GroupName);
                        systemInformation.GatewayGeneralDetails.RegistrationStatus = GatewayRegsitrationStatus.Registered;
                        // Connected becomes Active while any task is processing. This local
                        // variable hides the cached field and does not update it.
                        GatewayConnectionStatus connStatus = GatewayConnectionStatus.Connected;
                        if (_gatewayDataAccess.isAnyTaskProcessing())
                        {
                            connStatus = GatewayConnectionStatus.Active;
                        }
                        systemInformation.GatewayGeneralDetails.ConnectionStatus = connStatus;
                    }
                    else
                    {
                        this._logger.LogDebug($"GatewayService.GetGatewaySystemInformation(): Agent data returned from DORDALIX is NULL");
                        // A stored record without a remote answer is shown as registered but
                        // disconnected.
                        return GetNotRegisteredAgentSettings(systemInformation, GatewayConnectionStatus.Disconnected, GatewayRegsitrationStatus.Registered);
                    }
                }
                else
                {
                    this._logger.LogDebug($"GatewayService.GetGatewaySystemInformation(): Gateway has previously deleted from local db");
                    // No local record means not registered, and the connection state is unknown
                    // because nothing was asked.
                    return GetNotRegisteredAgentSettings(systemInformation, GatewayConnectionStatus.Unknown, GatewayRegsitrationStatus.NotRegistered);
                }
            }
            catch (HttpRequestException)
            {
                this._logger.LogDebug($"GatewayService.GetGatewaySystemInformation(): DORDALIX Communication is broken.");
                return GetNotRegisteredAgentSettings(systemInformation, GatewayConnectionStatus.Disconnected, GatewayRegsitrationStatus.Registered);
            }

            return systemInformation;
        }
         
        /// <summary>
        /// Returns a connection status cached for 20 seconds. Inside the window the remote service
        /// is queried only when the cached value is Unknown. Otherwise only the Active/Connected
        /// split is refreshed from the local task state. After the window, the remote agent record
        /// is fetched again and the window restarts.
        /// </summary>
        public async Task<GatewayConnectionStatus> GetCurrentGatewayConnectionSatus()
        {
            try
            {
                // C# does not allow await inside a lock, so the remote call below blocks on
                // .Result while holding the shared lock. Other callers of _loadLocker wait during
                // that time.
                lock (_loadLocker)
                {
                    // Example: a call 12 seconds after the window started uses the cached branch,
                    // and a call 25 seconds after it refreshes from the remote service.
                    if (DateTime.Now.Subtract(connStatusCacheTime).TotalSeconds < 20)
                    {
                        // Only an Unknown status with a stored gateway triggers a remote check
                        // inside the window. A cached Disconnected stays Disconnected until the
                        // window expires.
                        if (connStatus == GatewayConnectionStatus.Unknown && this._gatewayDataAccess.GetGatewayInfo() != null)
                        {
                            if (this.GetAgentDataFromDORDALIX().Result != null)
                            {
                                connStatus = GatewayConnectionStatus.Connected;
                            }
                            else
                            {
                                connStatus = GatewayConnectionStatus.Disconnected;
                            }
                        }

                        // Inside the window, a connected gateway moves between Active and
                        // Connected depending on whether any task is processing, without
                        // contacting the remote service.
                        if (connStatus == GatewayConnectionStatus.Connected || connStatus == GatewayConnectionStatus.Active)
                        {
                            if (this._gatewayDataAccess.isAnyTaskProcessing())
                            {
                                connStatus = GatewayConnectionStatus.Active;
                            }
                            else
                            {
                                connStatus = GatewayConnectionStatus.Connected;
                            }
                        }
                    }
                    else
                    {
                        // The window restarts before the remote call, so a failing call still
                        // holds its Disconnected result for the next 20 seconds.
                        connStatusCacheTime = DateTime.Now;

                        if (this._gatewayDataAccess.GetGatewayInfo() != null)
                        {
                            // If no gateway is stored, connStatus keeps whatever value it had
                            // before.
                            if (this.GetAgentDataFromDORDALIX().Result != null)
                            {
                                connStatus = GatewayConnectionStatus.Connected;

                                if (this._gatewayDataAccess.isAnyTaskProcessing())
                                {
                                    connStatus = GatewayConnectionStatus.Active;
                                }
                            }
                            else
                            {
                                connStatus = GatewayConnectionStatus.Disconnected;
                            }
                        }
                    }
                }
            }
            catch (HttpRequestException)
            {
                // Any exception, including one wrapped by .Result, is recorded as Disconnected in
                // the shared field.
                connStatus = GatewayConnectionStatus.Disconnected;
            }
            catch (Exception)
            {
                connStatus = GatewayConnectionStatus.Disconnected;
            }

            return connStatus;
        }

        /// <summary>
        /// Like GetCurrentGatewayConnectionSatus, but with a 300-second window. The full check is a
        /// token authentication, and inside the window a plain GET to the REST URL decides
        /// reachability. A NotFound result is kept in the field but reported to the caller as
        /// Disconnected.
        /// </summary>
        public async Task<GatewayConnectionStatus> GetCurrentGatewayConnectionSatusVIAAuth()
        {
            try
            {
                lock (_loadLocker)
                {
                    // Example: a call 100 seconds after the window started runs the lighter GET
                    // check, and a call 400 seconds after it restarts the window with a full
                    // authentication.
                    if (DateTime.Now.Subtract(connStatusCacheTime).TotalSeconds < 300)

                    {
                        // An Unknown status inside the window triggers one authentication with the
                        // refresh token to set an initial Connected or Disconnected.
                        if (connStatus == GatewayConnectionStatus.Unknown)
                        {
                            GatewaySettingsInfo gatewaySettingsInfo = this._gatewayDataAccess.GetGatewayInfo();
                            if (gatewaySettingsInfo != null)
                            {
                                GWProxy proxy = this.GetProxy();
                                IKFSGWClient dordalixClient = KFSGWClient.Create(gatewaySettingsInfo.DeviceRestURL);
                                dordalixClient.UpdateAccessTokenCallback = new Action<string>(this.UpdateAccessToken);
                                var accessTokenRequest = CreateAccessTokenRequest(gatewaySettingsInfo.AgentId, CLIENT_REF, TokenGrantType.RefreshToken, refreshToken: gatewaySettingsInfo.RefreshToken);

                                // Auth is blocked on with .Result because await cannot appear
                                // inside the lock.
                                var authRes = dordalixClient.Auth(accessTokenRequest, proxy, true).Result;
                                if (authRes != null)
                                {
                                    connStatus = GatewayConnectionStatus.Connected;
                                }
                                else
                                {
                                    connStatus = GatewayConnectionStatus.Disconnected;
                                }
                            }
                        }

                        // Connected, Active and Disconnected all get the GET check, so a
                        // previously disconnected gateway can recover within the window. NotFound
                        // and Unknown skip it and stay as they are.
                        if (connStatus == GatewayConnectionStatus.Connected || connStatus == GatewayConnectionStatus.Active || connStatus == GatewayConnectionStatus.Disconnected)
                        {
                            GWProxy multiProxy = null;
                            GatewaySettingsInfo gatewaySettingsInfo = this._gatewayDataAccess.GetGatewayInfo();
                            // A separate handler mirrors the stored connection. Direct disables
                            // the proxy, and any other type uses the stored host, port and
                            // credentials without the Auto detection GetProxy does.
                            var clienthandler = new System.Net.Http.HttpClientHandler();
                            clienthandler.UseCookies = false;

                            ConnectionModel model = this._gatewayDataAccess.GetGatewayConnectionModel();
                            if (model.Type == DORDALIXConnectionType.Direct)
                            {
                                clienthandler.UseProxy = false;
                            }
                            else
                            {
                                clienthandler.UseProxy = true;
                                multiProxy = new GWProxy(model.Proxy.Uri, model.Proxy.UserName, model.Proxy.Password);
                                if (model.Proxy.UserName != null && model.Proxy.Password != null)
                                {
                                    multiProxy.Credentials = new NetworkCredential(model.Proxy.UserName, model.Proxy.Password);
                                }

                                clienthandler.Proxy = multiProxy;
                            }

                            // The response is disposed unread. HttpClient.GetAsync does not throw
                            // for error status codes, so only transport failures, such as an
                            // unreachable host, turn the status into Disconnected through the
                            // catch blocks.
                            using (var client = new System.Net.Http.HttpClient(clienthandler))
                            using (var response = client.GetAsync(gatewaySettingsInfo.DeviceRestURL).Result)
                            {
                            }

                            // Reaching this line means the GET completed, so the status becomes
                            // Active or Connected from the local task state alone.
                            if (this._gatewayDataAccess.isAnyTaskProcessing())
                            {
                                connStatus = GatewayConnectionStatus.Active;
                            }
                            else
                            {
                                connStatus = GatewayConnectionStatus.Connected;
                            }
                        }
                    }
                    else
                    {
                        // The window restarts before authenticating, so a failure is held for the
                        // next 300 seconds.
                        connStatusCacheTime = DateTime.Now;
                        GatewaySettingsInfo gatewaySettingsInfo = this._gatewayDataAccess.GetGatewayInfo();
                        if (gatewaySettingsInfo != null)
                        {
                            GWProxy proxy = this.GetProxy();
                            IKFSGWClient dordalixClient = KFSGWClient.Create(gatewaySettingsInfo.DeviceRestURL);
                            dordalixClient.UpdateAccessTokenCallback = new Action<string>(this.UpdateAccessToken);
                            var accessTokenRequest = CreateAccessTokenRequest(gatewaySettingsInfo.AgentId, CLIENT_REF, TokenGrantType.RefreshToken, refreshToken: gatewaySettingsInfo.RefreshToken);

                            var authRes = dordalixClient.Auth(accessTokenRequest, proxy, true).Result;
                            if (authRes != null)
                            {
                                connStatus = GatewayConnectionStatus.Connected;

                                if (this._gatewayDataAccess.isAnyTaskProcessing())
                                {
                                    connStatus = GatewayConnectionStatus.Active;
                                }
                            }
                            else
                            {
                                connStatus = GatewayConnectionStatus.Disconnected;
                            }
                        }
                    }
                }
            }
            catch (HttpRequestException)
            {
                connStatus = GatewayConnectionStatus.Disconnected;
            }
            catch (Exception ex)
            {
                // The inner exception message is compared against the literal "str_lbl-notfound"
                // to tell NotFound apart from other failures.
                if (ex.InnerException != null && ex.InnerException.Message == "str_lbl-notfound")
                {
                    connStatus = GatewayConnectionStatus.NotFound;
                }
                else
                {
                    connStatus = GatewayConnectionStatus.Disconnected;
                }
            }

            // NotFound stays in connStatus, so later calls inside the window skip the GET check,
            // but callers only ever see Disconnected for it.
            if (connStatus == GatewayConnectionStatus.NotFound)
            {
                return GatewayConnectionStatus.Disconnected;
            }

            return connStatus;
        }

        /// <summary>
        /// Returns the remote device lists for this agent. It returns null when no gateway is
        /// stored.
        /// </summary>
        public async Task<List<DeviceListEntry>> GetAgentDevices()
        {
            GatewaySettingsInfo gatewaySettingsInfo = _gatewayDataAccess.GetGatewayInfo();

            if (gatewaySettingsInfo == null)
            {
                // Gateway Agent has previously deleted - abort the process 
                this._logger.LogDebug($"GatewayController.GetAgentDevices(): Gateway has previously deleted from local db");

                return null;
            }

            GWProxy proxy = this.GetProxy();
            IKFSGWClient dordalixClient = KFSGWClient.Create(gatewaySettingsInfo.DeviceRestURL);
            dordalixClient.UpdateAccessTokenCallback = new Action<string>(this.UpdateAccessToken);
            var accessTokenRequest = CreateAccessTokenRequest(gatewaySettingsInfo.AgentId, CLIENT_REF, TokenGrantType.RefreshToken, refreshToken: gatewaySettingsInfo.RefreshToken);

            // The lists are requested one after another in the order managed, unmanaged, pending,
            // all with the same token request and proxy.
            var resManagedList = await dordalixClient.GetAgentDevices(gatewaySettingsInfo.AgentId, accessTokenRequest, "managed", proxy);
            var resUnmanagedList = await dordalixClient.GetAgentDevices(gatewaySettingsInfo.AgentId, accessTokenRequest, "unmanaged", proxy);
            List<DeviceListEntry> resPendingList = await dordalixClient.GetAgentDevices(gatewaySettingsInfo.AgentId, accessTokenRequest, "pending", proxy);
            List<DeviceListEntry> combinedDeviceList = new List<DeviceListEntry>();
            // The combined list keeps that order. Example: 2 managed, 1 unmanaged and 0 pending
            // devices give 3 entries with the managed ones first.
            combinedDeviceList.AddRange(resManagedList);
            combinedDeviceList.AddRange(resUnmanagedList);
            combinedDeviceList.AddRange(resPendingList);
            return combinedDeviceList;

        }

        /// <summary>
        /// Reads package information of the given type, "netgateway_agent" by default. It returns
        /// null when no gateway is stored.
        /// </summary>
        public async Task<GetPackageResponse> GetPackageFromDORDALIX(string packageType = "netgateway_agent")
        {
            GatewaySettingsInfo gatewaySettingsInfo = _gatewayDataAccess.GetGatewayInfo();

            if (gatewaySettingsInfo == null)
            {
                // Gateway Agent has previously deleted - abort the process 
                this._logger.LogDebug($"GatewayController.GetAgentDataFromDORDALIX(): Gateway has previously deleted from local db");

                return null;
            }

            GWProxy proxy = GetProxy();
            IKFSGWClient dordalixClient = KFSGWClient.Create(gatewaySettingsInfo.DeviceRestURL);
            dordalixClient.UpdateAccessTokenCallback = new Action<string>(this.UpdateAccessToken);
            var accessTokenRequest = CreateAccessTokenRequest(gatewaySettingsInfo.AgentId, CLIENT_REF, TokenGrantType.RefreshToken, refreshToken: gatewaySettingsInfo.RefreshToken);
            GetPackageResponse response;
            // At most two attempts are made. Example: the first failure is logged with attempt 0
            // and retried, and a second failure is logged with attempt 1 and rethrown to the
            // caller.
            int attempt = 0;
            while (true)
            { 
                try
                {
                response = await dordalixClient.GetPackageInfo(accessTokenRequest, proxy, packageType);
                }
                catch (Exception ex)
                {
                    _logger.SecureLogError(ex, $"GatewayController.GetAgentDataFromDORDALIX() exception was thrown attempt {attempt}");
                    if (attempt == 1)
                    {
                        // failure on 2nd attempt, throw exception to communicate error to caller
                        throw;
                    }
                    attempt++;
                    continue;
                }
                break;
            }

            return response;
        }
        /// <summary>
        /// Downloads a file through the authenticated client using the stored refresh token and the
        /// current proxy. It returns null when no gateway is stored.
        /// </summary>
        public async Task<Stream> DownloadFileWithAuth(string url)
        {
            GatewaySettingsInfo gatewaySettingsInfo = _gatewayDataAccess.GetGatewayInfo();

            if (gatewaySettingsInfo == null)
            {
                // Gateway Agent has previously deleted - abort the process 
                this._logger.LogDebug($"GatewayController.GetPackage(): Gateway has previously deleted from local db");

                return null;
            }

            GWProxy proxy = GetProxy();
            IKFSGWClient dordalixClient = KFSGWClient.Create(gatewaySettingsInfo.DeviceRestURL);
            dordalixClient.UpdateAccessTokenCallback = new Action<string>(this.UpdateAccessToken);
            var accessTokenRequest = CreateAccessTokenRequest(gatewaySettingsInfo.AgentId, CLIENT_REF, TokenGrantType.RefreshToken, refreshToken: gatewaySettingsInfo.RefreshToken);
            Stream response = await dordalixClient.GetPackageStream(url,accessTokenRequest, proxy);

            return response;
        }
        /// <summary>
        /// Plain unauthenticated download. The body is copied into memory because the HTTP client
        /// and response stream are disposed when the using blocks end.
        /// </summary>
        public async Task<Stream> DownloadFile(string url)
        {
          
            using (var client = new HttpClient())
            using (var content = await client.GetStreamAsync(url))
            {
                // The MemoryStream is not in a using block, since the caller receives and owns it.
                // Rewinding to 0 lets the caller read from the start.
                var buffer = new MemoryStream();
                await content.CopyToAsync(buffer);
                buffer.Position = 0;
                return buffer;
            }
            
        }

        /// <summary>
        /// Replaces all local scheduled discovery tasks with the remote agent's discovery settings.
        /// It returns false when the remote record or its discovery section is missing, and leaves
        /// local tasks untouched in that case.
        /// </summary>
        public async Task<bool> LoadDORDALIXDiscoverySettingsToGW()
        {
            // Secure mode reports success without syncing, since discovery settings are not
            // exchanged in that mode.
            if (IsSecureMode)
            {
                _logger.LogDebug($"LoadDORDALIXDiscoverySettingsToGW: Skip in secure mode");
                return true;
            }

            _logger.LogDebug("LoadDORDALIXDiscoverySettingsToGW:Calling GetAgentDataFromDORDALIX()");
            var dordalixDiscoverySettings = (await GetAgentDataFromDORDALIX())?.AgentDetails?.AgentConfiguration?.DiscoverySetting?.ToArray();
            if (dordalixDiscoverySettings != null)
            {
                // Local tasks are deleted before the remote ones are saved, so an empty remote
                // list still clears every local task. Both helpers log their errors instead of
                // throwing, so a partial result still returns true.
                RemoveDiscoverySettings();
                SaveDORDALIXDiscoverySettingsToGW(dordalixDiscoverySettings);
                return true;
            }
            else
            {
                return false;
            }


        }

        /// <summary>
        /// Maps the remote discovery settings into local DiscoveryDetails and logs them. It returns
        /// null when the remote record has no discovery section.
        /// </summary>
        public async Task<List<DiscoveryDetails>> GetDORDALIXDiscoverySettings()
        {
            if (IsSecureMode)
            {
                _logger.LogDebug($"GetDORDALIXDiscoverySettings: Skip in secure mode");
                // Secure mode returns an empty list, not null, so callers can tell it apart from a
                // missing remote record.
                return new List<DiscoveryDetails>();
            }

            _logger.LogDebug("GetDORDALIXDiscoverySettings:Calling GetAgentDataFromDORDALIX()");
            var dordalixDiscoverySettings = (await GetAgentDataFromDORDALIX())?.AgentDetails?.AgentConfiguration?.DiscoverySetting;
            if (dordalixDiscoverySettings != null)
            {
                var discoveryDetails = dordalixDiscoverySettings.Select(x => MapDORDALIXDiscoveryToGW(x)).ToList();
                IoC.Instance().Get<IGatewayLogService>().LogDiscoverySettings(discoveryDetails);
                return discoveryDetails;

            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Posts each remote discovery setting to the discovery service as a scheduled task. The
        /// service endpoint is resolved through the registry once before the loop.
        /// </summary>
        public void SaveDORDALIXDiscoverySettingsToGW(VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.DiscoverySetting[] dordalixDiscoverySettings)
        {
            try
            {
                var resBaseUrl = VELRITIX.Utility.Communication.Routes.Discovery.AddScheduledDiscoveryTasks(OBROVIK.Utility.Ioc.IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.Discovery).Result.ServiceEndpoint.ToString());

                foreach (var dordalixSetting in dordalixDiscoverySettings)
                {
                    var discoveryDetails = MapDORDALIXDiscoveryToGW(dordalixSetting);

                    // Settings are posted one by one and each result is discarded. An exception
                    // stops the loop and is logged, so settings before the failing one remain
                    // saved.
                    var response = PostHelper.PostRequest<DiscoveryDetails>(resBaseUrl, discoveryDetails).Result;
                }
                // The settings are mapped a second time for the log service, so every item goes
                // through MapDORDALIXDiscoveryToGW twice.
                IoC.Instance().Get<IGatewayLogService>().LogDiscoverySettings(dordalixDiscoverySettings.Select(x => MapDORDALIXDiscoveryToGW(x)));
            }
            catch (Exception ex)
            {
                _logger.SecureLogError(ex, $"GatewayService.SaveDORDALIXDiscoverySettingsToGW():");
            }
        }

        /// <summary>
        /// Sends local discovery settings to the remote service as an agent config update that
        /// carries only the discovery section.
        /// </summary>
        public bool SaveGWDiscoverySettingsToDORDALIX(List<VELRITIX.Utility.DomainModel.Discovery.DiscoveryDetails> discoveryDetails) {

            if (IsSecureMode)
            {
                _logger.LogDebug($"SaveGWDiscoverySettingsToDORDALIX: Skip in secure mode");
                return true;
            }

            // Mapping happens before logging, so a mapping error throws to the caller, while a
            // logging error is only logged.
            var agentConfig = new AgentConfiguration()
            {
                DiscoverySetting = discoveryDetails.Select(item => MapGWDiscoveryToDORDALIX(item)).ToList()
            };

            try
            {
                IoC.Instance().Get<IGatewayLogService>().LogDiscoverySettings(discoveryDetails);
            }
            catch(Exception ex)
            {
                _logger.SecureLogError(ex, $"GatewayService.SaveGWDiscoverySettingsToDORDALIX():");
            }

            // Blocks on PostAgentConfig. In secure mode this point is never reached, and
            // PostAgentConfig would drop the discovery section anyway.
            return PostAgentConfig(agentConfig).Result;
        }

        /// <summary>
        /// Schedules an immediate, persistent task that posts agent logs or audit logs. Any log
        /// type other than AgentLogs is treated as audit logs.
        /// </summary>
        public async Task<int?> StartPostingGWlogs(LogType logType, string createdByUserLogin = "admin") 
        {
            var taskManagerClient = IoC.Instance().Get<ITaskManagerClient>();
            string name = string.Empty;

            if (logType == LogType.AgentLogs)
            {
                name = "AgentLogs";
            }
            else
            {
                name = "AuditLogs";
            }

            // PhysicalAddress.ToString yields bare hex digits, so the target becomes, for example,
            // "ngw-001A2B3C4D5E", the same form as the agent id built in ConstructAgentModel.
            string mac = NetworkInterfaceHelper.GetNetworkInterface().GetPhysicalAddress().ToString();

            var taskRequest = new ScheduleTaskRequest()
            {
                TaskName = $"Post "+ name + " job",
                Targets = new List<OperationTarget>() { new OperationTarget() { TargetType = TargetType.System, Target = $"ngw-" + mac.Replace(":", string.Empty) } },
                Operations = new List<Operation>() { new Operation() { Type = OBROVIK.Utility.DomainModel.Service.OperationType.PostGwLogsFiles, Parameters = logType.ToString() } },
                Schedule = TaskTrigger.Immediate,
                TaskType = OBROVIK.Utility.DomainModel.TaskManager.Enum.TaskType.PostGWlogs,
                Persistent = true,
                CreatedBy = createdByUserLogin
            };

            int taskId = await taskManagerClient.ScheduleTask(taskRequest);
            return taskId;
        }

        /// <summary>
        /// Deletes every scheduled discovery task known to the discovery service in one request.
        /// Errors are logged, not thrown, so LoadDORDALIXDiscoverySettingsToGW goes on to save even
        /// if deletion failed.
        /// </summary>
        public void RemoveDiscoverySettings()
        {
            try
            {
                var serviceDef = OBROVIK.Utility.Ioc.IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.Discovery).Result;
                var serviceUrl  = serviceDef.ServiceEndpoint;
                var discoveryTasks = PostHelper.GetRequest<IEnumerable<DiscoveryInfo>>(VELRITIX.Utility.Communication.Routes.Discovery.GetDiscoveryTasks(serviceUrl.ToString())).Result;
                if (discoveryTasks != null && discoveryTasks.Count() > 0)
                {
                    // Each job name becomes a separate "jobNames" query parameter. Example: jobs A
                    // and B give jobNames=A&jobNames=B.
                    Tuple<string, string>[] queryParameters = discoveryTasks.Select(x => new Tuple<string, string>("jobNames", x.JobName)).ToArray();
                    PostHelper.DeleteRequestParams(VELRITIX.Utility.Communication.Routes.Discovery.DeleteDiscoveryTasks(serviceUrl.ToString()), queryParameters).Wait();
                }

            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"GatewayService.RemoveDiscoverySettings():");
            }
        }

        /// <summary>
        /// Reconciles local registration state with the remote list. Devices the data layer reports
        /// as no longer registered are deleted through the device service, and the given ids are
        /// marked Registered. deletedDevices is null when anything throws.
        /// </summary>
        public void SyncDeviceRegistrationStatus(List<string> registeredDevices, out List<string> deletedDevices)
        {
            try
            {
                //Update the device registration status to "Not Registered" if the devices are removed from the DORDALIX.  
                deletedDevices = _gatewayDataAccess.GetRegisteredToNotRegisteredDevice(registeredDevices);
                // The device service is called only when there is something to delete.
                if (deletedDevices != null && deletedDevices.Count() > 0)
                {
                    var serviceDel = OBROVIK.Utility.Ioc.IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.Device).Result;
                    var serviceDelUrl = serviceDel.ServiceEndpoint;
                    OBROVIK.Utility.Communication.Helpers.PostHelper.PostRequest<List<string>>(OBROVIK.Utility.Communication.Routes.DeviceRoutes.DeleteDeleteDevices(serviceDelUrl.ToString()), deletedDevices).Wait();
                }

                // An empty list skips the status update, but the deletion step above has already
                // run.
                if (registeredDevices.Count() > 0)
                {
                    UpdateDeviceRegistrationStatus(registeredDevices, DeviceRegistrationStatus.Registered);
                }
            }
            catch (Exception ex)
            {
                // An out parameter must be assigned on every path, so the catch block sets it to
                // null.
                deletedDevices = null;
                _logger.LogError(ex, "Exception thrown in SyncDeviceRegistrationStatus():");
            }
        }
        
        /// <summary>
        /// Convenience overload for callers that do not need the deleted device list.
        /// </summary>
        public void SyncDeviceRegistrationStatus(List<string> registeredDevices)
        {
            List<string> deletedDevices;
            SyncDeviceRegistrationStatus(registeredDevices, out deletedDevices);
        }

        /// <summary>
        /// Builds a zip in memory with one CSV of the last 24 hours of audit logs. With no entries
        /// the zip is created empty.
        /// </summary>
        public MemoryStream ConstructAuditLogsZipPackage(CultureInfo culture)
        {
            // The 24-hour cut-off is taken in UTC. Example: a call at 10:00 UTC includes entries
            // from 10:00 UTC the previous day onwards.
            TimeSpan timeSpan = new TimeSpan(24, 0, 0);
            DateTime dateTime = DateTime.UtcNow - timeSpan;
            List<GWAuditLogs> auditResults = _gatewayDataAccess.GetAuditLogs(dateTime);
            var byteStreamAppLogs = new MemoryStream();

            using (IZipWriter zipWriter = ((IZipService)new FrameworkZipService()).CreateZipWriter(byteStreamAppLogs))
            {
                // The CSV name carries the UTC time down to the second. Example:
                // "GatewayAuditLog-20240101093000.csv" for 09:30:00 UTC.
                if (auditResults.Count > 0)
                {
                    Stream csvFile = ConstructAuditLogCSV(auditResults, culture);
                    string filename = "GatewayAuditLog-" + DateTime.UtcNow.ToString("yyyyMMddHHmmss") + ".csv";
                    zipWriter.Add(filename, csvFile);
                    csvFile.Dispose();
                }
            }

            // The stream is rewound after the zip writer has been disposed, so the caller reads
            // the finished archive from the start.
            byteStreamAppLogs.Position = 0;

            return byteStreamAppLogs;
        }

        /// <summary>
        /// Refreshes the log files first, then asks the logs worker service for the zip. It returns
        /// null when building the zip throws.
        /// </summary>
        public MemoryStream ConstructAgentLogsZipPackage(CultureInfo culture)
        {
            // Runs outside the try, so a failure while writing the log files throws to the caller.
            UpdateAgentLogs();
           
                try
                {
                    var provider = IoC.Instance().Get<IGatewayLogsWorkerService>();
                    return provider.GetAgentLogZipStream(culture);
                }
                catch (Exception ex)
                {
                    _logger.LogError($"ConstructAgentLogsZipPackage(): exception has occured - {ex.Message}");
                }

            return null;
        }
      
        /// <summary>
        /// Writes the current logs, offline device list, and discovery and registration error logs,
        /// in that order, so a following zip includes them.
        /// </summary>
        public void UpdateAgentLogs()
        {
            IGatewayLogService logService = IoC.Instance().Get<IGatewayLogService>();
            logService.SaveLogFiles();
            logService.OfflineDevicesLog();
            logService.DeviceDiscoveryErrorsLog();
            logService.DeviceRegistrationErrorsLog();
        }

        public bool IsDBConnected()
        {
            return this._gatewayDataAccess.IsDBConnected(); ;
        }

        /// <summary>
        /// Starts a partial discovery for the given settings and returns the task id that the
        /// discovery service sends back as the response body text.
        /// </summary>
        public int CreateDiscoveryTask(IEnumerable<DiscoveryDetails> request)
        {
            var baseUrl = IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.Discovery).Result.ServiceEndpoint.ToString();
            // The response body is expected to be plain digits. Convert.ToInt32 throws if it is
            // not.
            var resContent = PostHelper.PostRequest(VELRITIX.Utility.Communication.Routes.Discovery.DiscoveryTask(baseUrl), request, new Dictionary<string, string>() { { "discoveryType", DiscoveryType.Partial.ToString() } }).Result.Content.ReadAsStringAsync().Result;
            return Convert.ToInt32(resContent);
        }

        /// <summary>
        /// Pushes audit log settings to the audit log service with a PUT request and ignores the
        /// response.
        /// </summary>
        public void SetupAuditLogSettings(OBROVIK.Utility.DomainModel.AuditLog.AuditLogSettings auditLogSettings)
        {
            var baseUrl = IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.AuditLog).Result.ServiceEndpoint.ToString();
            var resContent = PostHelper.PutRequest(OBROVIK.Utility.Communication.Routes.AuditLogRoutes.GetSettingsRoute(baseUrl), auditLogSettings).Result;
        }

        /// <summary>
        /// Returns the total number of device registration tasks together with one page of them,
        /// newest first. Progress percentages for running or paused tasks are fetched live from the
        /// task manager.
        /// </summary>
        public Tuple<int, List<NetGW.Utility.DomainModel.Gateway.DeviceRegistrationTasks>> GetDeviceRegistrationTasks(GetDeviceRegistrationTasksRequest request,CultureInfo culture)
            {
            var deviceRegTasks = _gatewayDataAccess.GetDeviceRegistrationTasks() ?? new List<NetGW.Utility.DomainModel.Gateway.DeviceRegistrationTasks>();
           
            if(deviceRegTasks != null)
            {
                foreach (DeviceRegistrationTasks task in deviceRegTasks)
                {
                // Only Started and Paused tasks are asked for progress, one request per task, so a
                // long list of active tasks makes one call each.
                if (task.TaskStatus == OBROVIK.Utility.DomainModel.TaskManager.Enum.Status.Started || task.TaskStatus==OBROVIK.Utility.DomainModel.TaskManager.Enum.Status.Paused)
                    {
                        var restUrl = OBROVIK.Utility.DomainModel.TaskManager.TaskRoutes.TaskRouteHelper(IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.TaskManager).Result.ServiceEndpoint.ToString(), "tasks/{taskId}/progress", task.taskId.ToString());
                        TaskStatusResult progressRes = PostHelper.GetRequest<TaskStatusResult>(restUrl).Result;
                        task.PercentageDone = progressRes.PercentageDone;
                    }

            }
            }
            var deviceRegTasksList = deviceRegTasks;
            // The total is counted before the search filter, so it reflects all tasks, not only
            // the matches.
            var totalTasks = deviceRegTasks.Count;
            if (request.SearchValue != null && request.SearchValue != "")
            {
               // The search matches the task name or the localized status text, ignoring case.
               // Example: "compl" matches a task whose localized status contains that text.
               deviceRegTasksList = deviceRegTasks.Where(x => x.taskName.ToLower().Contains(request.SearchValue.ToLower(culture)) || LocalizeTaskResult(x.TaskStatus,culture).ToLower(culture).Contains(request.SearchValue.ToLower())).ToList();
            }
            // Pages are 1-based. Example: PageNumber 3 with TasksPerPage 10 skips 20 tasks and
            // takes the next 10 after sorting by descending task id.
            var deviceRegTasksListFiltered = deviceRegTasksList.OrderByDescending(t => t.taskId).Skip(request.TasksPerPage * (request.PageNumber - 1)).Take(request.TasksPerPage);
            return new Tuple<int, List<NetGW.Utility.DomainModel.Gateway.DeviceRegistrationTasks>> (totalTasks, deviceRegTasksListFiltered.ToList());
        }

        /// <summary>
        /// Registers an event-triggered task with the task manager that runs the integration
        /// service's alert operations on every new alert.
        /// </summary>
        public void InitAlertDetectedEvent()
        {
            _logger.LogDebug("InitAlertDetectedEvent()");
            var restUrl = VelvirelIntegrationRoutes.GetAlertsOperationsUrl(IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.VelvirelIntegrationService).Result.ServiceEndpoint.ToString());
            var operations = PostHelper.GetRequest<System.Collections.Generic.List<OBROVIK.Utility.DomainModel.TaskManager.Operation>>(restUrl).Result;
            // The task is not persistent and has no retries, and its single target has type
            // NewAlert with the fixed value "1".
            var scheduledTask = new OBROVIK.Utility.DomainModel.TaskManager.ScheduleTaskRequest
            {
                TaskName = "Notify DORDALIX device alert",
                Description = "Notify DORDALIX when device has any alert",
                Persistent = false,
                Schedule = TaskTrigger.OnEvent,
                Retries = 0,
                IsEnabled = true,
                TaskType = OBROVIK.Utility.DomainModel.TaskManager.Enum.TaskType.EventTrigger,
                CreatedBy = "admin",
                TriggerDefinition = new OBROVIK.Utility.DomainModel.TaskManager.TriggerDefinition
                {
                    TriggerEvent = OBROVIK.Utility.DomainModel.TaskManager.Enum.TriggerEventType.NewAlert,
                    PropertyName = OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.TrackedProperty.AlertsNotification,
                    TriggerSetting = OBROVIK.Utility.DomainModel.TaskManager.Enum.TriggerSettings.Allways
                },
                Operations = operations,
                Targets = new List<OperationTarget>()
                {
                    new OperationTarget
                    {
                        TargetType = OBROVIK.Utility.DomainModel.TaskManager.Enum.TargetType.NewAlert,
                        Target = "1",
                    }
                }
            };
            // The task id is read through .Result only for the debug log, which blocks until
            // scheduling completes.
            var scheduled = OBROVIK.Utility.Ioc.IoC.Instance().Get<ITaskManagerClient>().ScheduleTask(scheduledTask);
            _logger.LogDebug($"Alert detected task has been created [{scheduled.Result}]");
        }

        /// <summary>
        /// Registers a persistent event task that fires when a device's DeviceState property
        /// changes. It uses the same operations URL as the alert task, with one retry 300 units
        /// apart and no targets.
        /// </summary>
        public void InitDeviceReadyEvent()
        {
            _logger.LogDebug("InitAlertDetectedEvent()");
            var restUrl = VelvirelIntegrationRoutes.GetAlertsOperationsUrl(IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.VelvirelIntegrationService).Result.ServiceEndpoint.ToString());
            var operations = PostHelper.GetRequest<System.Collections.Generic.List<OBROVIK.Utility.DomainModel.TaskManager.Operation>>(restUrl).Result;
            var scheduledTask = new OBROVIK.Utility.DomainModel.TaskManager.ScheduleTaskRequest
            {
                TaskName = "Notify DORDALIX device ready",
                Description = "Notify DORDALIX when device is having Ready status",
                Persistent = true,
                Schedule = TaskTrigger.OnEvent,
                Retries = 1,
                RetryInterval = 300,
                IsEnabled = true,
                TaskType = OBROVIK.Utility.DomainModel.TaskManager.Enum.TaskType.EventTrigger,
                CreatedBy = "admin",
                TriggerDefinition = new OBROVIK.Utility.DomainModel.TaskManager.TriggerDefinition
                {
                    TriggerEvent = OBROVIK.Utility.DomainModel.TaskManager.Enum.TriggerEventType.DevicePropertyDifferentFrom,
                    PropertyName = OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.TrackedProperty.DeviceState,
                    TriggerSetting = OBROVIK.Utility.DomainModel.TaskManager.Enum.TriggerSettings.Allways
                },
                Operations = operations,
                Targets = new List<OperationTarget>()
                {
                }
            };
            var scheduled = OBROVIK.Utility.Ioc.IoC.Instance().Get<ITaskManagerClient>().ScheduleTask(scheduledTask);
            _logger.LogDebug($"Alert detected task has been created [{scheduled.Result}]");
        }
        /// <summary>
        /// Reads the password policy from the system configuration service, blocking on the
        /// request.
        /// </summary>
        public OBROVIK.Utility.DomainModel.SystemConfiguration.PasswordPolicySettings GetPasswordPolicySettings()
        {
            var baseUrl = IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.SystemConfigurationService).Result.ServiceEndpoint.ToString();

            var resoponse = PostHelper.GetRequest<OBROVIK.Utility.DomainModel.SystemConfiguration.PasswordPolicySettings>(OBROVIK.Utility.Communication.Routes.SystemConfigurationRoutes.SystemConfigurationRouteHelper(baseUrl, "password-policy")).Result;


            return resoponse;
        }
        #endregion

        #region internal methods
        #region Device List Sync
        /// <summary>
        /// Synchronizing Device list from DORDALIX
        ///
        /// 1) Get Agent Devices from DORDALIX
        /// 2) Get Device list from db
        /// 3) Match DORDALIX devices with db, get new devices to sync
        /// 4) Group DORDALIX Devices by Discovery Settings
        /// 5) Start Re-discovering the groups
        /// </summary>
        public async Task DeviceListSync()
        {
            try
            {
                _logger.LogInformation($"DeviceListSync(): started");
                //get DORDALIX devices 
                var dordalixDevices = await GetAgentDevices();

                _logger.LogInformation($"DeviceListSync(): Devices from DORDALIX: {dordalixDevices?.Count}: {(dordalixDevices != null ? string.Join(",", dordalixDevices.Select(d => LogProtector.Hash(d.DeviceId))) : null)}");
                // No remote devices means nothing to sync, including when the gateway is not
                // registered and GetAgentDevices returned null.
                if (dordalixDevices == null || dordalixDevices.Count == 0) return;

                // get device list from db
                var dbDevices = _gatewayDataAccess.GetRegisteredDevices();

                //for missmatch get dordalix devices for sync
                var dordalixDevicesForSync = dordalixDevices.Where(d => !dbDevices.Contains(d.DeviceId)).ToList();
                _logger.LogInformation($"DeviceListSync(): matches: {string.Join(",", dordalixDevicesForSync.Select(d=>LogProtector.Hash(d.DeviceId)))}");
                // Only remote devices that are missing from the local registered list are
                // rediscovered. An empty difference ends the sync here.
                if (dordalixDevicesForSync.Count == 0) return;

                DiscoveryDetails defaultSettings;
                // The default discovery config is read under the shared lock. Its first entry
                // supplies login, timeout, retry and port values for the rediscovery.
                lock (_loadLocker)
                {
                    defaultSettings = IoC.Instance().GetRequiredService<IConfigFilesService>().GetDiscoveryDefaultConfig()[0];
                }
                //group dordalix devices for sync by discovery settings
                var dordalixDevicesGrouped = GroupByDiscoverySettings(dordalixDevicesForSync, defaultSettings);
               
                // One discovery task is started for all the groups, with the DordalixSync
                // discovery type.
                await IoC.Instance().GetRequiredService<ITaskHelper>().StartDiscoveryTask(dordalixDevicesGrouped, DiscoveryType.DordalixSync);
            }
            catch (Exception ex)
            {
                _logger.SecureLogError(ex, $"DeviceListSync(): Error");
                // The error is logged and rethrown, so callers see the failure.
                throw;
            }
        }

        /// <summary>
        /// Turns remote devices into discovery requests, one per distinct set of communication
        /// settings. Devices sharing all eleven key fields share one request.
        /// </summary>
        private List<DiscoveryDetails> GroupByDiscoverySettings(List<DeviceListEntry> dordalixDevicesForSync, DiscoveryDetails defaultSettings)
        {
            // The anonymous key type compares by value, so devices with identical SSL and SNMP
            // settings fall into one group. Example: devices A and B on SNMPv1/2 with the same
            // communities, plus C on SNMPv3, give two groups.
            var deviceGroups = dordalixDevicesForSync.GroupBy(d =>
            {
                //grouping DORDALIX devices by this parameters. The only one group is needed for the DORDALIX sync
                var communication = d.DeviceConfiguration.CommunicationSetting;
                return new
                {
                    communication.WSUseSSL,
                    communication.SNMPProtocolModeType,
                    communication.SNMPReadCommunity,
                    communication.SNMPWriteCommunity,
                    communication.SNMPUsername,
                    communication.SNMPPassword,
                    communication.SNMPAuthentication,
                    communication.SNMPAuthenticationType,
                    communication.SNMPPrivacy,
                    communication.SNMPPrivacyType,
                    communication.SNMPContext,
                };
            })
            .Select(group =>
            {
                // All network entries of the group's devices are flattened before their addresses
                // are collected.
                var devIpAddresses = group
                .SelectMany(d => d.DeviceProperties.NetworkInformation)
                .ToList();
                HashSet<string> finalIpAddresses = new HashSet<string>(devIpAddresses.Select(net => net.IPV4?.IPAddress));
                finalIpAddresses.UnionWith(devIpAddresses.Select(net => net.IPV6?.ManualIPAddress));
                finalIpAddresses.RemoveWhere(ip => string.IsNullOrWhiteSpace(ip));

                // Settings the remote device record does not carry come from the default config,
                // while SNMP and SSL settings come from the group key.
                var deviceConnectionParams = defaultSettings.DeviceConnectionParams;

                var newDiscovery = new DiscoveryDetails
                {
                    ByAddresses = new VELRITIX.Utility.DomainModel.Discovery.ByAddresses { Addresses = finalIpAddresses },
                    // Enabling the discovery of usb devices after the registration.
                    // For the case when TrueTop + Agent will restart, but the first discovery does not find USB
                    DiscoverUSBDevice = true,

                    DeviceConnectionParams = new VELRITIX.Utility.DomainModel.Device.DeviceConnectionParams
                    {
                        //client
                        IsUseSSL = group.Key.WSUseSSL == VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.OnOffType.On,

                        //client
                        IsUseSnmpv1v2 = group.Key.SNMPProtocolModeType == VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.SNMPProtocolModeType.Snmp1_2,
                        IsUseSnmpv3 = group.Key.SNMPProtocolModeType == VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.SNMPProtocolModeType.Snmp3,


                        //client
                        ReadCommunity = group.Key.SNMPReadCommunity,
                        WriteCommunity = group.Key.SNMPWriteCommunity,
                        SnmpV3UserName = group.Key.SNMPUsername,
                        SnmpV3Password = group.Key.SNMPPassword,

                        SnmpV3ContextName = group.Key.SNMPContext,

                        SnmpV3Authentycation = group.Key.SNMPAuthentication == VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.OnOffType.On,
                        SnmpV3AuthentycationMethod = group.Key.SNMPAuthenticationType == VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.SNMPAuthenticationType.MD5 ? AuthProtocol.MD5 : AuthProtocol.SHA,

                        SnmpV3IsEncryption = group.Key.SNMPPrivacy == VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.OnOffType.On,
                        SnmpV3EncryptionType = group.Key.SNMPPrivacyType == VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.SNMPPrivacyType.AES ? PrivProtocol.CFB128_AES : PrivProtocol.DES,

                        CommandCenterPassword = "",
                        LoginPassword = "",

                        //agent
                        LoginUserName = deviceConnectionParams.LoginUserName,
                        
                        SnmpRetries = deviceConnectionParams.SnmpRetries,
                        SnmpTimeout = deviceConnectionParams.SnmpTimeout,
                        TcpPort = deviceConnectionParams.TcpPort,
                        IsLocalDeviceAgent = deviceConnectionParams.IsLocalDeviceAgent,
                        IsNewPasswordSet = new VELRITIX.Utility.DomainModel.Device.NewPasswordSet
                        {
                            IsNewCCRXPasswordSet = true,
                            IsNewLoginPasswordSet = true,
                            IsNewSnmpv3PasswordSet = true
                        }
                    }
                };

                return newDiscovery;				
            });

            return deviceGroups.ToList();
        }

        #endregion
        /// <summary>
        /// Forwards the ids and status to the data access layer.
        /// </summary>
        public void UpdateDeviceRegistrationStatus(List<string> registeredDevices, DeviceRegistrationStatus registrationStatus)=> _gatewayDataAccess.UpdateDeviceRegistrationStatus(registeredDevices, registrationStatus);

        /// <summary>
        /// Writes remote device entries straight into the local device tables. This covers
        /// inserting the device, updating its general properties and setting registration and
        /// connection types. It returns the ids whose insert succeeded.
        /// </summary>
        public List<string> BackDoorEntryForAgentDevices(IReadOnlyCollection<DeviceListEntry> devices)
        {
            _logger.LogInformation($"BackDoorEntryForAgentDevices(): {string.Join(",", devices.Select(x => LogProtector.Hash(x.DeviceId)))}");
            var deviceDataAccess = IoC.Instance().Get<VELRITIX.DataAccess.Data.Abstract.IDeviceDataAccess>();
            var deviceDataAccessVelvirel = OBROVIK.Utility.Ioc.IoC.Instance().Get<NetGW.DataAccess.Data.Abstract.IDeviceDataAccess>();
            var deviceWorkerDataAccess = IoC.Instance().Get<IDeviceWorkerDataAccess>();
            var insertedGatewayDeviceId = new List<string>();
            // Each device is processed on its own, so one failure is logged and the loop continues
            // with the next.
            foreach (DeviceListEntry device in devices)
            {
                try
                {
                    _logger.LogInformation($"BackDoorEntryForAgentDevices(): {LogProtector.Hash(device.DeviceId)} started");
                    var deviceModel = Helpers.DeviceModelConverter.ToDeviceModel(device);
                    _logger.LogInformation($"BackDoorEntryForAgentDevices(): {LogProtector.Hash(device.DeviceId)} ToDeviceModel completed");

                    deviceDataAccess.InsertOrUpdate(deviceModel);
                    _logger.LogInformation($"BackDoorEntryForAgentDevices(): {LogProtector.Hash(device.DeviceId)} inserted");

                    // The id is recorded right after the insert, so a device whose later property
                    // or type update fails is still in the returned list.
                    insertedGatewayDeviceId.Add(deviceModel.DeviceId);

                    var mapper = Helpers.DeviceModelConverter.ConvertToGeneralDeviceProperties(deviceModel, device);
                    _logger.LogInformation($"BackDoorEntryForAgentDevices(): {LogProtector.Hash(device.DeviceId)} ConvertToGeneralDeviceProperties completed");
                    deviceWorkerDataAccess.UpdateGeneralDeviceProperties(deviceModel.DeviceId, deviceModel.IpAddress, mapper);
                    _logger.LogInformation($"BackDoorEntryForAgentDevices(): {LogProtector.Hash(device.DeviceId)} UpdateGeneralDeviceProperties completed");

                    // Registration and connection types are derived from the remote device type
                    // and the gateway connection type.
                    RegistrationType registrationType = Helpers.DeviceModelConverter.ConvertToRegistrationType(device.DeviceProperties.DeviceType);
                    VELRITIX.Utility.DomainModel.Device.Enums.ConnectionType connectionType = Helpers.DeviceModelConverter.ConvertToConnectionType(device.DeviceProperties.GatewayInformation.GatewayConnectionType);

                    _logger.LogInformation($"BackDoorEntryForAgentDevices(): {LogProtector.Hash(device.DeviceId)} Registration type: {registrationType}. Connection type {connectionType}");
                    deviceDataAccessVelvirel.UpdateDeviceInfo(deviceModel.DeviceId, registrationType, connectionType);
                }
                catch(Exception ex)
                {
                    _logger.LogError($"BackDoorEntryForAgentDevices(): Error in BackDoorEntryForAgentDevices for device {LogProtector.Hash(device.DeviceId)}, {ex}");
                }
            }

            return insertedGatewayDeviceId;
        }

        /// <summary>
        /// Runs Uninstall.exe from the parent of the current directory with "-s" and then ends this
        /// process. If the file is missing, it only logs and returns.
        /// </summary>
        public void UninstallNetGw()
        {
            // The parent of the working directory is both where the uninstaller is looked up and
            // its working directory.
            var path = System.IO.Directory.GetParent(System.Environment.CurrentDirectory.ToString()).FullName;

            _logger.LogInformation($"UninstallNetGw(): {path}");

            var fileName = Path.Combine(path, "Uninstall.exe");

            if (!File.Exists(fileName))
            {
                _logger.LogError($"UninstallNetGw(): {fileName} not found");
                return;
            }

            _logger.LogInformation($"UninstallNetGw(): start");

            // UseShellExecute is false and the window is hidden, so the uninstaller starts
            // directly without a visible window.
            Process UninstallProcess = new Process()
            {
                StartInfo = new ProcessStartInfo()
                {
                        FileName = fileName,
                        Arguments = "-s",
                        WorkingDirectory = path,
                        UseShellExecute = false,
                        WindowStyle = ProcessWindowStyle.Hidden,
                }
            };

            UninstallProcess.Start();

            // The process exits right after starting the uninstaller, without waiting for it to
            // finish.
            Environment.Exit(0);
        }
        #region LocalAgentManaging

        /// <summary>
        /// Static lock shared by all instances. It guards the status caches, the local agent
        /// installer cache and the default discovery config read.
        /// </summary>
        static  object _loadLocker = new object();
        /// <summary>
        /// Last package information fetched for the "usb_agent" package. It is kept for the
        /// 60-second cache window.
        /// </summary>
        private GetPackageResponse localAgentPackage;
        private readonly string localAgentDirPath;
        private readonly string localAgentFilePath;
        const string LocalAgentInstallerProperty = "LocalAgentInstaller";
        /// <summary>
        /// Start of the 60-second window for the cached local agent package information. It starts
        /// at construction time.
        /// </summary>
        private DateTime dordalixLocalAgentCacheTime = DateTime.Now;
        /// <summary>
        /// Version of the cached package. Empty means nothing has been fetched in the current
        /// window.
        /// </summary>
        private string dordalixLocalAgentPackageVersion = string.Empty;

        /// <summary>
        /// Gets the local agent from cloud if it's necessary and saves it to instance directory
        /// </summary>
        /// <returns></returns>
        public bool UpdateLocalAgentInstaller()
        {
            // The whole check and download runs under the shared lock, so parallel callers never
            // write the installer file at the same time.
            lock (_loadLocker)
            {
                var currentTime = DateTime.Now;
                var timeDifference = currentTime.Subtract(dordalixLocalAgentCacheTime);
                // Within 60 seconds the cached package info is reused, and it is fetched only if
                // nothing is cached yet. Example: calls at 10 s and 50 s share one fetch.
                if (timeDifference.TotalSeconds < 60)
                {
                    if (string.IsNullOrEmpty(dordalixLocalAgentPackageVersion) && localAgentPackage == null)
                    {
                        localAgentPackage = GetPackageFromDORDALIX("usb_agent").Result;
                        dordalixLocalAgentPackageVersion = localAgentPackage.PackageList.PackageInfo.FirstOrDefault().PackageVersion;
                    }

                }
                else
                {
                    // After 60 seconds the window restarts and the package info is fetched again.
                    dordalixLocalAgentCacheTime = DateTime.Now;
                    localAgentPackage = null;
                    dordalixLocalAgentPackageVersion = string.Empty;
                    localAgentPackage = GetPackageFromDORDALIX("usb_agent").Result;
                    dordalixLocalAgentPackageVersion = localAgentPackage.PackageList.PackageInfo.FirstOrDefault().PackageVersion;
                }
                // The folder is created if missing, and CreateDirectory does nothing when it
                // already exists.
                Directory.CreateDirectory(localAgentDirPath);
            

                bool isLatestLocalAgentNeeded;
                // A missing installer file always triggers a download, whatever version is
                // recorded.
                if (!File.Exists(localAgentFilePath))
                {
                    isLatestLocalAgentNeeded = true;
                }
                else
                {
                    // The recorded version of the file on disk comes from the
                    // "LocalAgentInstaller" property, which WriteLocalAgentInstaller sets.
                    var localAgentFromDb = _gatewayDataAccess.GetGatewayPropertiesJson(LocalAgentInstallerProperty);
                    var cachedVersionString = string.IsNullOrEmpty(localAgentFromDb) ? null
                        : JsonConvert.DeserializeObject<LocalAgent>(localAgentFromDb).Version;
                    isLatestLocalAgentNeeded = IsLatestLocalAgentNeeded(cachedVersionString, dordalixLocalAgentPackageVersion);
                }

                // The file is replaced only when the remote version is newer or nothing is
                // recorded.
                if (isLatestLocalAgentNeeded)
                {
                    var url = localAgentPackage.PackageList.PackageInfo.FirstOrDefault().Url;
                    WriteLocalAgentInstaller(url, dordalixLocalAgentPackageVersion);
                }

                // Returns true when a new installer was written.
                return isLatestLocalAgentNeeded;
            }
        }

        /// <summary>
        /// Returns the local agent installer stream
        /// </summary>
        /// <returns></returns>
        public MemoryStream GetLocalAgentInstallerStream()
        {
            UpdateLocalAgentInstaller();

            // The file is copied into memory so its handle is released before returning, and the
            // caller owns the rewound stream.
            using (FileStream file = new FileStream(localAgentFilePath, FileMode.Open, FileAccess.Read))
            {
                var outStream = new MemoryStream();
                file.CopyTo(outStream);
                outStream.Position = 0;
                return outStream;
            }
        }

        /// <summary>
        /// Recovers the instance Local Agent Installer field if it is deleted
        /// </summary>
        public void ReSyncLocalAgentInstallerIfDeleted()
        {
            try
            {
                // An existing file is left alone. This method only restores a deleted one.
                if (File.Exists(localAgentFilePath))
                {
                    return;
                }

                var localAgentFromDb =
                    _gatewayDataAccess.GetGatewayPropertiesJson(LocalAgentInstallerProperty);
                var cachedVersionString = string.IsNullOrEmpty(localAgentFromDb)
                    ? null
                    : JsonConvert.DeserializeObject<LocalAgent>(localAgentFromDb).Version;

                //Download and overwrite local agent only if it's already been downloaded previously
                if (string.IsNullOrEmpty(cachedVersionString))
                {
                    return;
                }

                // The current remote version is downloaded, which may be newer than the one
                // previously recorded.
                Directory.CreateDirectory(localAgentDirPath);
                var dordalixLocalAgentPackage = GetPackageFromDORDALIX("usb_agent").Result;
                var version = dordalixLocalAgentPackage.PackageList.PackageInfo.FirstOrDefault().PackageVersion;
                var url = dordalixLocalAgentPackage.PackageList.PackageInfo.FirstOrDefault().Url;

                WriteLocalAgentInstaller(url, version);
            }
            catch (Exception ex)
            {
                _logger.SecureLogError(ex, $"ReSyncLocalAgentInstallerIfDeleted(): Error in ReSyncLocalAgentInstallerIfDeleted");
            }
        }

        /// <summary>
        /// Downloads the installer with authentication, overwrites the file on disk, and records
        /// its version in the "LocalAgentInstaller" property.
        /// </summary>
        private void WriteLocalAgentInstaller(string url, string version)
        {
            var cloudContent = DownloadFileWithAuth(url).Result;
            // FileMode.Create truncates an existing file, so an older installer is fully replaced.
            using (FileStream file = new FileStream(localAgentFilePath, FileMode.Create))
            {
                cloudContent.CopyTo(file);
                file.Position = 0;
            }

            // The property is deleted and recreated so only one version record exists afterwards.
            _gatewayDataAccess.DeleteGatewayProperty(LocalAgentInstallerProperty);
            _gatewayDataAccess.CreateAgentProperties(LocalAgentInstallerProperty,
                           JsonConvert.SerializeObject(new LocalAgent() { Version = version}));

        }
        #endregion

        /// <summary>
        /// Schedules an immediate NotifyOnAlerts task for the given devices. A PostRequestOrigin
        /// with IsRegistration set is serialized as the operation parameters.
        /// </summary>
        public async Task PostAlertsAfterDeviceListSync(List<string> deviceIds)
        {
            // The flag will be placed inside of the "target" field
            var target = new PostRequestOrigin { IsRegistration = true };
            await CreateImmediateTask(deviceIds, OBROVIK.Utility.DomainModel.Service.OperationType.NotifyOnAlerts, JsonHelpers.Serialize(target));
        }

        /// <summary>
        /// Removes XMPP settings, clears the discovery setting list, and drops network information
        /// from agent details. Null parts are skipped.
        /// </summary>
        private static void CleanSecureData(AgentDetails agent)
        {
            if (agent == null)
            {
                return;
            }

            if (agent.AgentConfiguration != null)
            {
                agent.AgentConfiguration.XMPPSettings = null;
                agent.AgentConfiguration.DiscoverySetting?.Clear();
            }

            if (agent.AgentProperties != null)
            {
                agent.AgentProperties.NetworkInformation = null;
            }
        }
        /// <summary>
        /// Decides whether the remote installer should replace the one on disk. True when nothing
        /// is recorded, or when the remote version is strictly newer.
        /// </summary>
        private bool IsLatestLocalAgentNeeded(string cachedVersionString, string dordalixAgentVerionString)
        {
            if (string.IsNullOrEmpty(cachedVersionString))
            {
                return true;
            }

            // Version parses dotted numbers. Example: recorded "1.2.0" and remote "1.3.0" compare
            // as 1, so the download runs, while equal versions compare as 0 and do not.
            Version cachedVersion = new Version(cachedVersionString);
            Version dordalixVersion = new Version(dordalixAgentVerionString);
            int comparison = dordalixVersion.CompareTo(cachedVersion);

            if (comparison <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds one Device target per id and a single operation, then uses the operation type's
        /// name as the task name.
        /// </summary>
        private async Task<int?> CreateImmediateTask(IEnumerable<string> deviceIds, OBROVIK.Utility.DomainModel.Service.OperationType operationType, string parameters = null, string createdBy = null)
        {
            var targets = deviceIds.Select(x => new OperationTarget { TargetType = TargetType.Device, Target = x }).ToList();

            var operations = new List<Operation>
            {
                new Operation { Type = operationType, Parameters = parameters }
            };

            return await CreateImmediateTask(targets, operations, operationType.ToString(), createdBy);
        }

        /// <summary>
        /// Variant targeting the whole system. The target value is the text of TargetType.System.
        /// </summary>
        private async Task<int?> CreateImmediateTask(OBROVIK.Utility.DomainModel.Service.OperationType operationType, string parameters = null, string createdBy = null)
        {
            var operations = new List<Operation> { new Operation { Type = operationType, Parameters = parameters } };
            var targets = new List<OperationTarget> { new OperationTarget { Target = TargetType.System.ToString(), TargetType = TargetType.System } };
            return await CreateImmediateTask(targets, operations, operationType.ToString(), createdBy);
        }

        /// <summary>
        /// Common builder: an immediate, event-type task without retries, non-persistent by
        /// default. It returns the task id, or null when scheduling throws.
        /// </summary>
        private async Task<int?> CreateImmediateTask(List<OperationTarget> targets, List<Operation> operations, string taskName = null, string createdBy = null, bool isPersistense = false)
        {
            var taskRequest = new ScheduleTaskRequest
            {
                TaskName = taskName,
                CreatedBy = createdBy,
                Persistent = isPersistense,
                TaskType = TaskType.EventTrigger,
                Schedule = TaskTrigger.Immediate,
                Retries = 0,
                Operations = operations,
                Targets = targets
            };

            var taskManagerClient = IoC.Instance().Get<ITaskManagerClient>();

            try
            {
                int taskId = await taskManagerClient.ScheduleTask(taskRequest);
                return taskId;
            }
            catch (Exception ex)
            {
                // Failures are logged and reported as null instead of being thrown.
                _logger.LogError($"Failed CreateImmediateTask, ex: {ex}");
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Returns the assembly file version with its last dot removed.
        /// </summary>
        public string GatewayNVersion()
        {
            string version = Assembly
                        .GetExecutingAssembly()
                        .GetCustomAttribute<AssemblyFileVersionAttribute>()
                        .Version;
            return version.Remove(version.LastIndexOf('.'), 1);
        }

        /// <summary>
        /// Builds the token request. Password and access-code grants fill the user name, password
        /// and code, while refresh grants pass only refreshToken.
        /// </summary>
        private AccessTokenRequest CreateAccessTokenRequest(string clientId,
                                                          string clientRef,
                                                          TokenGrantType grantType,
                                                          string username = null,
                                                          string password = null,
                                                          string code = null,
                                                          string refreshToken = null)
        {
            var accessTokenRequest = new AccessTokenRequest
            {
                ClientId = clientId,
                ClientRef = clientRef,
                GrantType = grantType,
                UserName = username,
                Password = password,
                Code = code,
                RefreshToken = refreshToken
            };

            return accessTokenRequest;
        }

        /// <summary>
        /// Converts a remote discovery setting into the local model. The scope sets exactly one of
        /// the local network, ranges or address list parts. Any other scope type leaves all three
        /// null.
        /// </summary>
        private VELRITIX.Utility.DomainModel.Discovery.DiscoveryDetails MapDORDALIXDiscoveryToGW(VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.DiscoverySetting disc)
        {
            var discoveryDetails = new VELRITIX.Utility.DomainModel.Discovery.DiscoveryDetails();
            // For a local network scope, each IP family is on only when the remote flag is On.
            if (disc.DiscoveryScopeType == DiscoveryScopeType.LocalNetwork)
            {
                discoveryDetails.ByLocalNetwork = new VELRITIX.Utility.DomainModel.Discovery.ByLocalNetwork();

                if (disc.UseIPV4 == OnOffType.On)
                {
                    discoveryDetails.ByLocalNetwork.UseIPv4 = true;
                }
                else
                {
                    discoveryDetails.ByLocalNetwork.UseIPv4 = false;
                }

                if (disc.UseIPV6 == OnOffType.On)
                {
                    discoveryDetails.ByLocalNetwork.UseIPv6 = true;
                }
                else
                {
                    discoveryDetails.ByLocalNetwork.UseIPv6 = false;
                }
            }
            else if (disc.DiscoveryScopeType == DiscoveryScopeType.RangesAddresses)
            {
                discoveryDetails.ByRangesAddresses = new VELRITIX.Utility.DomainModel.Discovery.ByRangesAddresses();
                discoveryDetails.ByRangesAddresses.RangesAddresses =
                                disc.IPRange.Select(x => new
                                    VELRITIX.Utility.DomainModel.Discovery.DiscoveryRange()
                                {
                                    EndIp = x.EndIP,
                                    StartIp = x.StartIP
                                }).ToArray();
            }
            else if (disc.DiscoveryScopeType == DiscoveryScopeType.List)
            {
                discoveryDetails.ByAddresses = new VELRITIX.Utility.DomainModel.Discovery.ByAddresses();
                discoveryDetails.ByAddresses.Addresses = disc.IP;
            }

            discoveryDetails.Label = disc.Description;

            discoveryDetails.DeviceConnectionParams = new VELRITIX.Utility.DomainModel.Device.DeviceConnectionParams();
            // The print port maps to the local TCP port. The SNMP timeout and retries are copied
            // directly.
            discoveryDetails.DeviceConnectionParams.TcpPort = disc.CommunicationSetting.PrintPort;
            discoveryDetails.DeviceConnectionParams.SnmpTimeout = disc.CommunicationSetting.SNMPTimeout;
            discoveryDetails.DeviceConnectionParams.SnmpRetries = disc.CommunicationSetting.SNMPRetries;

            // SNMP modes other than 1/2 and 3 leave both protocol flags at their defaults.
            if (disc.CommunicationSetting.SNMPProtocolModeType == VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.SNMPProtocolModeType.Snmp1_2)
            {
                discoveryDetails.DeviceConnectionParams.IsUseSnmpv1v2 = true;
                discoveryDetails.DeviceConnectionParams.IsUseSnmpv3 = false;
            }
            else if (disc.CommunicationSetting.SNMPProtocolModeType == VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.SNMPProtocolModeType.Snmp3)
            {
                discoveryDetails.DeviceConnectionParams.IsUseSnmpv1v2 = false;
                discoveryDetails.DeviceConnectionParams.IsUseSnmpv3 = true;
            }

            discoveryDetails.DeviceConnectionParams.ReadCommunity = disc.CommunicationSetting.SNMPReadCommunity;
            discoveryDetails.DeviceConnectionParams.WriteCommunity = disc.CommunicationSetting.SNMPWriteCommunity;
            discoveryDetails.DeviceConnectionParams.SnmpV3UserName = disc.CommunicationSetting.SNMPUsername;
            discoveryDetails.DeviceConnectionParams.SnmpV3Password = disc.CommunicationSetting.SNMPPassword;
            discoveryDetails.DeviceConnectionParams.SnmpV3ContextName = disc.CommunicationSetting.SNMPContext;
            discoveryDetails.DeviceConnectionParams.SnmpV3Authentycation = (disc.CommunicationSetting.SNMPAuthentication == OnOffType.On ? true : false);
            if (disc.CommunicationSetting.SNMPAuthenticationType == VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.SNMPAuthenticationType.MD5)
            {
                discoveryDetails.DeviceConnectionParams.SnmpV3AuthentycationMethod = VELRITIX.Utility.DomainModel.DeviceController.Enum.AuthProtocol.MD5;
            }
            else if (disc.CommunicationSetting.SNMPAuthenticationType == VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.SNMPAuthenticationType.SHA)
            {
                discoveryDetails.DeviceConnectionParams.SnmpV3AuthentycationMethod = VELRITIX.Utility.DomainModel.DeviceController.Enum.AuthProtocol.SHA;
            }
            discoveryDetails.DeviceConnectionParams.SnmpV3IsEncryption = (disc.CommunicationSetting.SNMPPrivacy == OnOffType.On ? true : false);
            if (disc.CommunicationSetting.SNMPPrivacyType == VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.SNMPPrivacyType.AES)
            {
                discoveryDetails.DeviceConnectionParams.SnmpV3EncryptionType = VELRITIX.Utility.DomainModel.DeviceController.Enum.PrivProtocol.CFB128_AES;
            }
            else if (disc.CommunicationSetting.SNMPPrivacyType == VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.SNMPPrivacyType.DES)
            {
                discoveryDetails.DeviceConnectionParams.SnmpV3EncryptionType = VELRITIX.Utility.DomainModel.DeviceController.Enum.PrivProtocol.DES;
            }

            // Empty or missing web service credentials default to "Admin" for both the user name
            // and the password.
            discoveryDetails.DeviceConnectionParams.LoginUserName = disc.CommunicationSetting.WSUserName?.Length > 0 ? disc.CommunicationSetting.WSUserName : "Admin";
            discoveryDetails.DeviceConnectionParams.LoginPassword = disc.CommunicationSetting.WSPassword?.Length > 0 ? disc.CommunicationSetting.WSPassword : "Admin";

            discoveryDetails.DeviceConnectionParams.IsUseSSL = (disc.CommunicationSetting.WSUseSSL == OnOffType.On ? true : false);
            // All three "new password set" flags are true, marking the given passwords as values
            // to apply.
            discoveryDetails.DeviceConnectionParams.IsNewPasswordSet = new VELRITIX.Utility.DomainModel.Device.NewPasswordSet()
            {
                IsNewCCRXPasswordSet = true,
                IsNewLoginPasswordSet = true,
                IsNewSnmpv3PasswordSet = true,
            };

            // Auto registration and USB discovery are on only when the remote value is On.
            discoveryDetails.AutoRegistration = (disc.AutoDeviceRegistration == OnOffType.On);
            discoveryDetails.DiscoverUSBDevice = (disc.DiscoverUSBDevice == OnOffType.On);
            if (disc.LastRefreshTime.HasValue)
            {
                discoveryDetails.LastRefreshTime = disc.LastRefreshTime.Value;
            }
            discoveryDetails.DiscoveryId = disc.DiscoveryId;
            return discoveryDetails;
        }

        /// <summary>
        /// Converts a local discovery into the remote setting. If more than one scope is set, the
        /// address list wins over ranges, and ranges win over the local network.
        /// </summary>
        private VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.DiscoverySetting MapGWDiscoveryToDORDALIX(VELRITIX.Utility.DomainModel.Discovery.DiscoveryDetails disc)
        {
            var discoverySetting = new VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.DiscoverySetting();
            // The local address set is copied to a list.
            if (disc.ByAddresses != null)
            {
                discoverySetting.DiscoveryScopeType = DiscoveryScopeType.List;
                discoverySetting.IP = disc.ByAddresses.Addresses.ToList();
            }
            else if (disc.ByRangesAddresses != null)
            {
                discoverySetting.DiscoveryScopeType = DiscoveryScopeType.RangesAddresses;
                discoverySetting.IPRange = disc.ByRangesAddresses.RangesAddresses.Select(range => new VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.IPRange()
                {
                    EndIP = range.EndIp,
                    StartIP = range.StartIp
                }).ToList();
            }
            else if (disc.ByLocalNetwork != null)
            {
                discoverySetting.DiscoveryScopeType = DiscoveryScopeType.LocalNetwork;
                discoverySetting.UseIPV4 = disc.ByLocalNetwork.UseIPv4 == true ? OnOffType.On : OnOffType.Off;
                discoverySetting.UseIPV6 = disc.ByLocalNetwork.UseIPv6 == true ? OnOffType.On : OnOffType.Off;
            }

            discoverySetting.Description = disc.Label;
            discoverySetting.CommunicationSetting = new VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.CommunicationSetting();
            discoverySetting.CommunicationSetting.PrintPort = disc.DeviceConnectionParams.TcpPort;
            discoverySetting.CommunicationSetting.SNMPRetries = disc.DeviceConnectionParams.SnmpRetries;
            discoverySetting.CommunicationSetting.SNMPTimeout = disc.DeviceConnectionParams.SnmpTimeout;
            if (disc.DeviceConnectionParams.IsUseSnmpv1v2)
            {
                discoverySetting.CommunicationSetting.SNMPProtocolModeType = VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.SNMPProtocolModeType.Snmp1_2;
            }
            else if (disc.DeviceConnectionParams.IsUseSnmpv3)
            {
                discoverySetting.CommunicationSetting.SNMPProtocolModeType = VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.SNMPProtocolModeType.Snmp3;
            }
            discoverySetting.CommunicationSetting.SNMPReadCommunity = disc.DeviceConnectionParams.ReadCommunity;
            discoverySetting.CommunicationSetting.SNMPWriteCommunity = disc.DeviceConnectionParams.WriteCommunity;
            discoverySetting.CommunicationSetting.SNMPUsername = disc.DeviceConnectionParams.SnmpV3UserName;
            discoverySetting.CommunicationSetting.SNMPPassword = disc.DeviceConnectionParams.SnmpV3Password;
            discoverySetting.CommunicationSetting.SNMPContext = disc.DeviceConnectionParams.SnmpV3ContextName;
            discoverySetting.CommunicationSetting.SNMPAuthentication = (disc.DeviceConnectionParams.SnmpV3Authentycation ? OnOffType.On : OnOffType.Off);
            // With authentication off, the authentication type is sent as null, whatever method is
            // stored locally.
            if (discoverySetting.CommunicationSetting.SNMPAuthentication == OnOffType.Off)
            {
                discoverySetting.CommunicationSetting.SNMPAuthenticationType = null;
            }
            else if (disc.DeviceConnectionParams.SnmpV3AuthentycationMethod == VELRITIX.Utility.DomainModel.DeviceController.Enum.AuthProtocol.MD5)
            {
                discoverySetting.CommunicationSetting.SNMPAuthenticationType = VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.SNMPAuthenticationType.MD5;
            }
            else if (disc.DeviceConnectionParams.SnmpV3AuthentycationMethod == VELRITIX.Utility.DomainModel.DeviceController.Enum.AuthProtocol.SHA)
            {
                discoverySetting.CommunicationSetting.SNMPAuthenticationType = VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.SNMPAuthenticationType.SHA;
            }
            discoverySetting.CommunicationSetting.SNMPPrivacy = (disc.DeviceConnectionParams.SnmpV3IsEncryption ? OnOffType.On : OnOffType.Off);
            if (discoverySetting.CommunicationSetting.SNMPPrivacy == OnOffType.Off)
            {
                discoverySetting.CommunicationSetting.SNMPPrivacyType = null;
            }
            else if (disc.DeviceConnectionParams.SnmpV3EncryptionType == VELRITIX.Utility.DomainModel.DeviceController.Enum.PrivProtocol.CFB128_AES)
            {
                discoverySetting.CommunicationSetting.SNMPPrivacyType = VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.SNMPPrivacyType.AES;
            }
            else if (disc.DeviceConnectionParams.SnmpV3EncryptionType == VELRITIX.Utility.DomainModel.DeviceController.Enum.PrivProtocol.DES)
            {
                discoverySetting.CommunicationSetting.SNMPPrivacyType = VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.SNMPPrivacyType.DES;
            }
            // Login credentials are sent only when non-empty. A local "Admin" default created by
            // the reverse mapping is sent back as an actual value.
            if (disc.DeviceConnectionParams.LoginUserName?.Length > 0)
            {
                discoverySetting.CommunicationSetting.WSUserName = disc.DeviceConnectionParams.LoginUserName;
            }

            if (disc.DeviceConnectionParams.LoginPassword?.Length > 0)
            {
                discoverySetting.CommunicationSetting.WSPassword = disc.DeviceConnectionParams.LoginPassword;
            }

            discoverySetting.CommunicationSetting.WSUseSSL = (disc.DeviceConnectionParams.IsUseSSL ? OnOffType.On : OnOffType.Off);
            discoverySetting.AutoDeviceRegistration = (disc.AutoRegistration ? OnOffType.On : OnOffType.Off);
            discoverySetting.DiscoverUSBDevice = (disc.DiscoverUSBDevice ? OnOffType.On : OnOffType.Off);
            // A zero refresh time is sent as null. Example: 0 becomes null, and 1700000000 is sent
            // as is.
            discoverySetting.LastRefreshTime = (disc.LastRefreshTime != 0 ? (long?)disc.LastRefreshTime : null);
            discoverySetting.DiscoveryId = disc.DiscoveryId;
            return discoverySetting;
        }

        /// <summary>
        /// Collects tasks completed in the last 24 hours and their per-device operation rows, then
        /// renders them with ConstructGatewayTaskResultCSV. It returns null when there are none.
        /// </summary>
        private Stream ConstructConsolidatedTaskResultCSV(CultureInfo culture)
        {
            TimeSpan timeSpan = new TimeSpan(24, 0, 0);
            DateTime dateTime = DateTime.UtcNow - timeSpan;
            List<CombinedTaskResult> completedTask = new List<CombinedTaskResult>();

            // The data layer gets the UTC cut-off and returns task ids, and each task is then
            // loaded on its own.
            var completedTasksId = _gatewayDataAccess.GetCompletedTasksForAgentLog(dateTime);
           
            foreach (var id in completedTasksId)
            {
                CombinedTaskResult combinedTask = new CombinedTaskResult();
                combinedTask.taskResult = _gatewayDataAccess.GetTaskByTaskId(id);

                var jsonDef = JsonConvert.DeserializeObject<ScheduleTaskRequest>(combinedTask.taskResult.JsonDefinitions);

                // The task's JSON definition decides where device rows come from. Single Device
                // targets use task device info, Devices targets use discovery task info, and other
                // targets have no device rows.
                var validateDeviceTargets = jsonDef.Targets.Any(item => item.TargetType == TargetType.Device);
                var validateDevicesTargets = jsonDef.Targets.Any(item => item.TargetType == TargetType.Devices);

                if (validateDeviceTargets)
                {
                    IEnumerable<GroupedOperationDetailsDownload> groupByList = new List<GroupedOperationDetailsDownload>();
                    // Rows are grouped by model, serial number, IP and host name, so each device
                    // appears once with its list of operations.
                    groupByList = _gatewayDataAccess.GetDeviceInfoForTaskDownload(id).GroupBy(c => new { c.ModelName, c.SerialNumber, c.IPAddress, c.HostName })
                                .Select(gcs => new GroupedOperationDetailsDownload()
                                {
                                    ModelName = gcs.Key.ModelName,
                                    SerialNumber = gcs.Key.SerialNumber,
                                    IPAddress = gcs.Key.IPAddress,
                                    HostName = gcs.Key.HostName,
                                    DeviceOperation = gcs.ToList(),
                                });
                    combinedTask.deviceDetails = groupByList.ToList();

                }
                else if (validateDevicesTargets)
                {
                    IEnumerable<GroupedOperationDetailsDownload> groupByList = new List<GroupedOperationDetailsDownload>();
                    groupByList = _gatewayDataAccess.GetDiscoverTaskInfoForDownload(id).GroupBy(c => new { c.ModelName, c.SerialNumber, c.IPAddress, c.HostName })
                                .Select(gcs => new GroupedOperationDetailsDownload()
                                {
                                    ModelName = gcs.Key.ModelName,
                                    SerialNumber = gcs.Key.SerialNumber,
                                    IPAddress = gcs.Key.IPAddress,
                                    HostName = gcs.Key.HostName,
                                    DeviceOperation = gcs.ToList(),
                                });
                    combinedTask.deviceDetails = groupByList.ToList();

                }
                else
                {
                    combinedTask.deviceDetails = null;
                }
                completedTask.Add(combinedTask);
            }  

            if (completedTask.Count > 0)
            {
                return ConstructGatewayTaskResultCSV(completedTask, culture);
            }

            return null;
        }
        /// <summary>
        /// Renders each task as a header row, a task row and a blank line, followed by a device
        /// table when present. The output is UTF-8 with a BOM, and every data cell is wrapped in
        /// double quotes.
        /// </summary>
        private Stream ConstructGatewayTaskResultCSV(List<CombinedTaskResult> combinedTask, CultureInfo culture)
        {
            int count = 0;
            OperationDetailedJSONResult jsonResult = null;
            
            string cultureText = culture.ToString();
            IResourceManager rm = OBROVIK.Utility.Ioc.IoC.Instance().Get<IResourceManager>();
            var strBuilder = new StringBuilder();

            // The task headers are repeated for every task, so each task forms its own block.
            foreach (CombinedTaskResult task in combinedTask)
            {               
                //Headers
                strBuilder.Append(rm.GetString(StringKey.csv_tasks_name, culture));
                strBuilder.Append("," + rm.GetString(StringKey.csv_tasks_status, culture));
                strBuilder.Append("," + rm.GetString(StringKey.lbl_description, culture));
                strBuilder.Append("," + rm.GetString(StringKey.csv_tasks_createBy, culture));
                strBuilder.Append("," + rm.GetString(StringKey.csv_tasks_startTime, culture));
                strBuilder.Append("," + rm.GetString(StringKey.csv_tasks_endTime, culture));
                strBuilder.Append("\r\n");

                //Task properties
                strBuilder.AppendFormat("\"{0}\",", Convert.ToString(task.taskResult.TaskName));
                Status taskStatus = (Status)task.taskResult.StatusId;
                strBuilder.AppendFormat("\"{0}\",", LocalizeTaskResult(taskStatus, culture));
                strBuilder.AppendFormat("\"{0}\",", task.taskResult.TaskDescription);
                strBuilder.AppendFormat("\"{0}\",", SensitiveValuesProtection.GetProtectedValue(task.taskResult.CreatedBy));
                // Start and finish times are stored as milliseconds, converted to local time, and
                // formatted with the culture's date format. A missing finish time gives an empty
                // cell.
                strBuilder.AppendFormat("\"{0}\",", DateTimeUtil.MilliSecToDateTime(task.taskResult.StartTime.Value).ToLocalTime().ToString(DateTimeUtil.GetDateFormat(cultureText)));

                if (task.taskResult.FinishTime.HasValue)
                {
                    strBuilder.AppendFormat("\"{0}\"\r\n", DateTimeUtil.MilliSecToDateTime(task.taskResult.FinishTime.Value).ToLocalTime().ToString(DateTimeUtil.GetDateFormat(cultureText)));
                }
                else
                {
                    strBuilder.AppendFormat("\"{0}\"\r\n", string.Empty);
                }

                strBuilder.AppendFormat("\r\n");

                // The device table has ten columns: four device columns, operation, sub-operation,
                // details, value, status and status text.
                if (task.deviceDetails !=null && task.deviceDetails.ToList().Count>0)
                {
                    //headers
                    strBuilder.Append(rm.GetString(StringKey.lbl_model_name, culture));
                    strBuilder.Append("," + rm.GetString(StringKey.msg_serial_number, culture));
                    strBuilder.Append("," + rm.GetString(StringKey.msg_ip_address, culture));
                    strBuilder.Append("," + rm.GetString(StringKey.lbl_address, culture));

                    strBuilder.Append("," + rm.GetString(StringKey.lblOperation, culture));
                    strBuilder.Append("," + rm.GetString(StringKey.csv_tasks_subOperation, culture));
                    strBuilder.Append("," + rm.GetString(StringKey.csv_tasks_details, culture));
                    strBuilder.Append("," + rm.GetString(StringKey.csv_tasks_value, culture));
                    strBuilder.Append("," + rm.GetString(StringKey.csv_tasks_opStatus, culture));
                    strBuilder.Append("," + rm.GetString(StringKey.csv_tasks_statusText, culture));
                    strBuilder.Append("\r\n");

                    foreach (GroupedOperationDetailsDownload deviceGroup in task.deviceDetails)
                    {
                        // The counter restarts for each device. Only the first operation row of a
                        // device shows the device cells.
                        count = 0;
                        
                        strBuilder.AppendFormat("\"{0}\",", deviceGroup.ModelName);
                        strBuilder.AppendFormat("\"{0}\",", deviceGroup.SerialNumber);
                        strBuilder.AppendFormat("\"{0}\",", SensitiveValuesProtection.GetProtectedValue(deviceGroup.IPAddress));
                        strBuilder.AppendFormat("\"{0}\",", SensitiveValuesProtection.GetProtectedValue(deviceGroup.HostName));

                        foreach (DeviceInfoTaskResultDownload operationResults in deviceGroup.DeviceOperation)
                        {
                            // Later operation rows of the same device start with four empty cells,
                            // so the operation lines up under its column.
                            if (count > 0)
                            {
                                strBuilder.AppendFormat("\"{0}\",", "");
                                strBuilder.AppendFormat("\"{0}\",", "");
                                strBuilder.AppendFormat("\"{0}\",", "");
                                strBuilder.AppendFormat("\"{0}\",", "");
                            }

                            strBuilder.AppendFormat("\"{0}\",", LocalizeOperation(operationResults.OperationType, culture));

                            // Without a JSON result, the sub-operation, details and value cells
                            // are empty and the operation's own status is written.
                            if (string.IsNullOrEmpty(operationResults.jsonResult))
                            {
                                strBuilder.AppendFormat("\"{0}\",", "");
                                strBuilder.AppendFormat("\"{0}\",", "");
                                strBuilder.AppendFormat("\"{0}\",", "");
                                strBuilder.AppendFormat("\"{0}\",", LocalizeOperationStatus(operationResults.Status, culture));
                                strBuilder.AppendFormat("\"{0}\"", LocalizeStatusInfo(operationResults.StatusInfo, culture));
                                strBuilder.Append("\r\n");
                                count++;
                                continue;
                            }

                            // A JSON result that cannot be parsed falls back to the same row as an
                            // empty result. This path does not increase count, so the next
                            // operation of the device starts without the four padding cells.
                            try
                            {
                                jsonResult = JsonConvert.DeserializeObject<OperationDetailedJSONResult>(operationResults.jsonResult);
                            }
                            catch(Exception ex)
                            {
                                strBuilder.AppendFormat("\"{0}\",", "");
                                strBuilder.AppendFormat("\"{0}\",", "");
                                strBuilder.AppendFormat("\"{0}\",", "");
                                strBuilder.AppendFormat("\"{0}\",", LocalizeOperationStatus(operationResults.Status, culture));
                                strBuilder.AppendFormat("\"{0}\"", LocalizeStatusInfo(operationResults.StatusInfo, culture));
                                strBuilder.Append("\r\n");
                                continue;
                            }


                            // Each sub-operation gets its own line. From the second one on, five
                            // empty cells pad out the device and operation columns. Example: two
                            // sub-operations give one full line and one line starting with five
                            // empty cells.
                            int count2 = 0;
                            if (jsonResult != null && jsonResult.SubOperation != null && jsonResult.SubOperation.Count() > 0)
                            {
                                foreach (SubOperationDetailedJSONResult subOperationResult in jsonResult.SubOperation)
                                {
                                    if (count2 > 0)
                                    {
                                        strBuilder.AppendFormat("\"{0}\",", "");
                                        strBuilder.AppendFormat("\"{0}\",", "");
                                        strBuilder.AppendFormat("\"{0}\",", "");
                                        strBuilder.AppendFormat("\"{0}\",", "");
                                        strBuilder.AppendFormat("\"{0}\",", "");
                                    }

                                    strBuilder.AppendFormat("\"{0}\",", LocalizeSubOperation(subOperationResult.Type, culture));
                                    strBuilder.AppendFormat("\"{0}\",", subOperationResult.Name);

                                    // Values whose name contains "user", in any case, are passed
                                    // through SensitiveValuesProtection before being written.
                                    var value = subOperationResult.Name.IndexOf("user", StringComparison.InvariantCultureIgnoreCase) > -1 ? SensitiveValuesProtection.GetProtectedValue(subOperationResult.Value) : subOperationResult.Value;

                                    strBuilder.AppendFormat("\"{0}\",", value);
                                    strBuilder.AppendFormat("\"{0}\",", LocalizeOperationStatus(subOperationResult.Result, culture));
                                    strBuilder.AppendFormat("\"{0}\"", LocalizeStatusInfo(subOperationResult.Reason, culture));
                                    strBuilder.Append("\r\n");
                                    count2++;
                                }
                                count++;
                                continue;
                            }
                            strBuilder.AppendFormat("\"{0}\",", "");
                            strBuilder.AppendFormat("\"{0}\",", "");
                            strBuilder.AppendFormat("\"{0}\",", "");
                            strBuilder.AppendFormat("\"{0}\",", LocalizeOperationStatus(operationResults.Status, culture));
                            strBuilder.AppendFormat("\"{0}\"", LocalizeStatusInfo(operationResults.StatusInfo, culture));
                            strBuilder.Append("\r\n");
                            count++;
                        }
                    }
                    strBuilder.Append("\r\n");
                }

            }
            // The UTF-8 preamble bytes are put in front so readers detect the encoding of
            // localized text.
            byte[] bytes = Encoding.UTF8.GetBytes(strBuilder.ToString());
            bytes = Encoding.UTF8.GetPreamble().Concat(bytes).ToArray();

            return new MemoryStream(bytes);
        }

        /// <summary>
        /// Builds the audit CSV: a localized header row and one row per entry, with the timestamp
        /// in local time and the culture's date format, prefixed with the UTF-8 BOM.
        /// </summary>
        private Stream ConstructAuditLogCSV(List<GWAuditLogs> auditResults, CultureInfo culture)
        {
            IResourceManager rm = OBROVIK.Utility.Ioc.IoC.Instance().Get<IResourceManager>();
            StringBuilder strBuilder = new StringBuilder();

            string cultureText = culture.ToString();
            strBuilder.Append(rm.GetString(StringKey.lbl_timestamp, culture));
            strBuilder.Append("," + rm.GetString(StringKey.csv_EventType, culture));
            strBuilder.Append("," + rm.GetString(StringKey.csv_EventOutcome, culture));
            strBuilder.Append("," + rm.GetString(StringKey.csv_EventUser, culture));
            strBuilder.Append("," + rm.GetString(StringKey.csv_EventDescription, culture));
            strBuilder.Append("\r\n");

            foreach (GWAuditLogs audit in auditResults)
            {
                    strBuilder.AppendFormat("\"{0}\",", Convert.ToString(audit.timeStamp.ToLocalTime().ToString(DateTimeUtil.GetDateFormat(cultureText))));
                    strBuilder.AppendFormat("\"{0}\",", LocalizeEventType(audit.eventType, culture));
                    strBuilder.AppendFormat("\"{0}\",", LocalizeOutcome(audit.outcome, culture));
                    // User name and description go through FormatAsSecureString with the "csv"
                    // format in the interpolation, unlike the other cells, which are written
                    // directly.
                    strBuilder.Append(SecureLoggerExtension.FormatAsSecureString($"\"{audit.userName:csv}\","));
                    strBuilder.Append(SecureLoggerExtension.FormatAsSecureString($"\"{audit.description:csv}\","));
                    strBuilder.Append("\r\n");
            }

            byte[] bytes = Encoding.UTF8.GetBytes(strBuilder.ToString());
            bytes = Encoding.UTF8.GetPreamble().Concat(bytes).ToArray();

            return new MemoryStream(bytes);
        }
        /// <summary>
        /// Uses the enum value's name as a StringKey to get localized text. Enum.Parse throws for
        /// names without a matching key, and the catch then returns the raw name.
        /// </summary>
        private string LocalizeEventType(NetGW.Utility.DomainModel.Gateway.EventType eventType, CultureInfo culture)
        {
            IResourceManager rm = OBROVIK.Utility.Ioc.IoC.Instance().Get<IResourceManager>();
            var val = eventType.ToString();

            try
            {
                StringKey key = (StringKey)Enum.Parse(typeof(StringKey), val);
                return rm.GetString(key, culture);
            }
            catch
            {
                return val;
            }
        }

        /// <summary>
        /// Same lookup as LocalizeEventType, applied to audit outcomes.
        /// </summary>
        private string LocalizeOutcome(NetGW.Utility.DomainModel.Gateway.Outcome outcome, CultureInfo culture)
        {
            IResourceManager rm = OBROVIK.Utility.Ioc.IoC.Instance().Get<IResourceManager>();
            var val = outcome.ToString();

            try
            {
                StringKey key = (StringKey)Enum.Parse(typeof(StringKey), val);
                return rm.GetString(key, culture);
            }
            catch
            {
                return val;
            }
        }
        


        /// <summary>
        /// Directory of the file this class's assembly was loaded from, with URI escapes such as
        /// %20 turned back into characters.
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                UriBuilder uri = new UriBuilder(typeof(GatewayService).GetTypeInfo().Assembly.CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
        }

        /// <summary>
        /// Localizes an operation type by its enum name, falling back to the name itself when there
        /// is no matching key.
        /// </summary>
        private string LocalizeOperation(OBROVIK.Utility.DomainModel.Service.OperationType operationType, CultureInfo culture)
        {
            IResourceManager rm = OBROVIK.Utility.Ioc.IoC.Instance().Get<IResourceManager>();
            var val = operationType.ToString();

            try
            {
                StringKey key = (StringKey)Enum.Parse(typeof(StringKey), val);
                return rm.GetString(key, culture);
            }
            catch
            {
                return val;
            }
        }
        /// <summary>
        /// None is rendered as an empty cell. Other values are localized by name with the raw-name
        /// fallback.
        /// </summary>
        private string LocalizeStatusInfo(OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo operationStatusInfo, CultureInfo culture)
        {
            IResourceManager rm = OBROVIK.Utility.Ioc.IoC.Instance().Get<IResourceManager>();
            if (operationStatusInfo == OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.None)
            {
                return string.Empty;
            }

            var val = operationStatusInfo.ToString();

            try
            {
                StringKey key = (StringKey)Enum.Parse(typeof(StringKey), val);
                return rm.GetString(key, culture);
            }
            catch
            {
                return val;
            }
        }

        /// <summary>
        /// Localizes an operation status by enum name, returning the raw name when no string key
        /// matches.
        /// </summary>
        private string LocalizeOperationStatus(OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatus operationStatusInfo, CultureInfo culture)
        {
            IResourceManager rm = OBROVIK.Utility.Ioc.IoC.Instance().Get<IResourceManager>();
            var val = operationStatusInfo.ToString();

            try
            {
                StringKey key = (StringKey)Enum.Parse(typeof(StringKey), val);
                return rm.GetString(key, culture);
            }
            catch
            {
                return val;
            }
        }

        /// <summary>
        /// Localizes a sub-operation type by enum name, with the same raw-name fallback.
        /// </summary>
        private string LocalizeSubOperation(OBROVIK.Utility.DomainModel.TaskManager.Enum.SubOperationType subOperation, CultureInfo culture)
        {
            IResourceManager rm = OBROVIK.Utility.Ioc.IoC.Instance().Get<IResourceManager>();
            var val = subOperation.ToString();

            try
            {
                StringKey key = (StringKey)Enum.Parse(typeof(StringKey), val);
                return rm.GetString(key, culture);
            }
            catch
            {
                return val;
            }
        }
        /// <summary>
        /// Localizes a task status by enum name. It is used both for CSV output and for the search
        /// in GetDeviceRegistrationTasks.
        /// </summary>
        private string LocalizeTaskResult(OBROVIK.Utility.DomainModel.TaskManager.Enum.Status taskStatus, CultureInfo culture)
        {
            IResourceManager rm = OBROVIK.Utility.Ioc.IoC.Instance().Get<IResourceManager>();
            var val = taskStatus.ToString();

            try
            {
                StringKey key = (StringKey)Enum.Parse(typeof(StringKey), val);
                return rm.GetString(key, culture);
            }
            catch
            {
                return val;
            }
        }

        public Dictionary<string, RegistrationType> GetSuccessfulRegisteredDevices(int taskId)
        {
            return _gatewayDataAccess.GetSuccessfulRegisteredDevices(taskId);
        }

        /// <summary>
        /// Builds a WebProxy from stored settings without bypassing local addresses.
        /// </summary>
        public static WebProxy CreateProxy( ProxyInformation settings)
        {
            // The address is "host:port". Example: host "proxy.local" and port 3128 give
            // "proxy.local:3128".
            var proxy = new WebProxy(string.Format("{0}:{1}", settings.Host, settings.Port), false);
            // Unless both user name and password are set, the process's default credentials are
            // used.
            if (string.IsNullOrEmpty(settings.UserName) || string.IsNullOrEmpty(settings.Password))
                proxy.Credentials = CredentialCache.DefaultCredentials;
            else
                proxy.Credentials = new NetworkCredential(settings.UserName, settings.Password);

            return proxy;
        }

        /// <summary>
        /// Delegates the CSV dump of the database to the data access layer.
        /// </summary>
        public bool CreateDatabaseDump()
        {
            return _gatewayDataAccess.SaveDbToCSV();
        }

        /// <summary>
        /// Stores the restart time, logging instead of throwing on failure.
        /// </summary>
        public void UpdateGatewayRestartTime()
        {
            try
            {
                _gatewayDataAccess.UpdateGatewayRestartTime();
            }
            catch (Exception ex)
            {
                _logger.LogError($"GatewayService.UpdateGatewayRestartTime():" + ex);
            }            
        }

        /// <summary>
        /// Stores the group name, logging instead of throwing on failure.
        /// </summary>
        public void UpdateGatewayGroupName(string groupName)
        {
            try
            {
                _gatewayDataAccess.UpdateGroupName(groupName);
            }
            catch(Exception ex)
            {
                _logger.LogError($"GatewayService.UpdateGatewayGroupName():" + ex);
            }
        }
        /// <summary>
        /// Reads PackageManifest.json from the conf folder beside the parent of the agent
        /// information manager's assembly directory.
        /// </summary>
        private GatewayPackageVersions GatewayComponetVersions()
        {
            string path = Path.GetFullPath(Path.Combine(Path.GetFullPath(Path.Combine(AgentInformationManager.AssemblyDirectory.ToString(), "..\\")), "conf"));
            string packageJson = File.ReadAllText(path + "//PackageManifest.json");
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GatewayPackageVersions>(packageJson);
        }

        /// <summary>
        /// Reports a registration error, then prepares files in the conf folder that ask the hosts
        /// to stop, reset the database and optionally uninstall, and finally restarts the hosts.
        /// </summary>
        public void RestartGatewayOnError(bool uninstallNetGW = false, Reasons? reason = null)
        {
            IoC.Instance().Get<ISetupManager>().RegistrationError(reason);
            // Waits 7 seconds after reporting the error before the database connection pools are
            // cleared and the files are written.
            Thread.Sleep(7000);
            // Clears all Firebird connection pools so pooled connections to the current database
            // are closed before it is reset.
            FirebirdSql.Data.FirebirdClient.FbConnection.ClearAllPools();
            var path = AssemblyDirectory.ToString();
            path = Path.GetFullPath(Path.Combine(path, "..\\"));
            path = Path.GetFullPath(Path.Combine(path, "conf"));
            // The database configuration is rewritten to point at the local Firebird NetGW
            // database with no port, user or password.
            var dbSettings = new DatabaseSettings()
            {
                DatabaseType = DatabaseType.Firebird,
                Server = "(local)",
                PortNumber = null,
                UserID = null,
                Password = null,
                DatabaseName = OBROVIK.Utility.DomainModel.SystemConfiguration.Enums.DatabaseName.NetGW,
            };
            System.IO.File.WriteAllText(path + "\\DatabaseConfiguration.json", JsonConvert.SerializeObject(dbSettings, Formatting.Indented), Encoding.UTF8);

            // TerminateGW.json asks for a stop with ResetDb set. The uninstall file, when
            // requested, holds the same content under a different name.
            var terminateGW = new GWResetEventModel
            {
                EventType = ApplicationEventType.ShouldStopGW,
                ResetDb = true,
            };
            System.IO.File.WriteAllText(path + "\\TerminateGW.json", JsonConvert.SerializeObject(terminateGW, Formatting.Indented), Encoding.UTF8);
            if(uninstallNetGW)
            {
                System.IO.File.WriteAllText(path + "\\UninstallNetGW.json", JsonConvert.SerializeObject(terminateGW, Formatting.Indented), Encoding.UTF8);
            }
            // The restart runs on the calling thread after all files are written.
            var restartService = IoC.Instance().Get<IRestartService>();
            restartService.RestartHosts();
        }
        /// <summary>
        /// Stores the group names for the given devices, logging instead of throwing on failure.
        /// </summary>
        public void UpdateDevicesGroupName(DevicesGroupedByGroupName groupInfo)
        {
            try
            {
                _gatewayDataAccess.UpdateDevicesGroupName(groupInfo);
            }
            catch (Exception ex)
            {
                _logger.LogError($"GatewayService.UpdateDevicesGroupName():" + ex);
            }
        }

        /// <summary>
        /// Returns the stored gateway ports.
        /// </summary>
        public NetGW.Utility.DomainModel.Gateway.GatewayPorts GetPorts()
        {
            return this._gatewayDataAccess.GetGatewayPorts();
        }
        
        /// <summary>
        /// Stores the ports and schedules a restart on a background thread, so the caller receives
        /// the result before the 5-second delay. The restart is scheduled whatever SetGatewayPorts
        /// returned.
        /// </summary>
        public bool SetPorts(GatewayPorts ports)
        {
            try
            {
                var result = this._gatewayDataAccess.SetGatewayPorts(ports);
                System.Threading.Tasks.Task.Run(() =>
                {
                    RestartGateway();
                }
                );

                return result;
            }
            catch (Exception ex)
            {
                _logger.LogError("GatewayService.SetPorts(): An error occurred while setting port: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Waits 5 seconds and then restarts all hosts. It blocks the calling thread for the wait.
        /// </summary>
        public void RestartGateway()
        {
            Thread.Sleep(5000);
            IoC.Instance().Get<IRestartService>().RestartHosts();
        }
        #region Stone

        /// <summary>
        /// Starts the relay without the restart flag. Callers can choose whether a failed start
        /// should stop it.
        /// </summary>
        public bool StartStone(ConnectionModel connection, bool stopOnFailedStart = true)
        {
            return StartStone(connection, false, stopOnFailedStart);
        }

        /// <summary>
        /// Starts the relay with the restart flag set and the default stop-on-failure behaviour.
        /// </summary>
        public bool RestartStone(ConnectionModel connection)
        {
            return StartStone(connection, restart: true);
        }

        /// <summary>
        /// Does nothing and returns true when single-point communication is off. Exceptions are
        /// logged and returned as false.
        /// </summary>
        private bool StartStone(ConnectionModel connection, bool restart, bool stopOnFailedStart = true)
        {
            try
            {
                if (connection.SinglePointCommunication)
                {
                    var appSettings = IoC.Instance().Get<IOptions<AppSettings>>().Value;
                    var config = new Utility.DomainModel.Stone.StoneConfig { Restart = restart, Port = appSettings?.DORDALIXConnectionPort };
                    // Only the Proxy type forwards a proxy host and port to the relay. Auto and
                    // Direct leave them empty.
                    if (connection.Type == DORDALIXConnectionType.Proxy)
                    {
                        config.ProxyHost = connection.Proxy.Host;
                        config.ProxyPort = connection.Proxy.Port;
                    }

                    // The relay port comes from the app settings and is null when no settings are
                    // available.
                    return IoC.Instance().GetRequiredService<IStoneService>().Start(config, stopOnFailedStart);
                }

                return true;
            }
            catch (Exception ex)
            {
                _logger.LogError($"GatewayService.StartStone(): {ex}");
                return false;
            }
        }
        /// <summary>
        /// Stops the relay through the Stone service.
        /// </summary>
        public void StopStone()
        {
            IoC.Instance().GetRequiredService<IStoneService>().Stop();
        }

        #endregion
        /// <summary>
        /// Asks the data layer whether any operation of the task succeeded.
        /// </summary>
        public bool isAnyOperationSuccessfull(int taskId)
        {
            return this._gatewayDataAccess.isAnyOperationSuccessfull(taskId);
        }

        /// <summary>
        /// Checks fresh credentials or an access code against the remote service and, on success,
        /// resets the local password. It returns a Reason: Success, DBUnavailable without a
        /// gateway, or a specific failure mapped from the error.
        /// </summary>
        public ResetPasswordResponse ResetPassword(ResetPasswordRequest resetPasswordRequest)
        {
            GWProxy proxy = this.GetProxy();
            GatewaySettingsInfo gatewaySettingsInfo = _gatewayDataAccess.GetGatewayInfo();
            if (gatewaySettingsInfo == null)
            {
                return new ResetPasswordResponse()
                {
                    Reason = Reasons.DBUnavailable
                };
            }
            IKFSGWClient dordalixClient = KFSGWClient.Create(gatewaySettingsInfo.DeviceRestURL);
            TokenGrantType tokenGrantType;
            // A non-empty user name selects the password grant, and anything else selects the
            // access-code grant.
            if (!string.IsNullOrEmpty(resetPasswordRequest.UserName) && !string.IsNullOrEmpty(resetPasswordRequest.UserName))
            {
                tokenGrantType = TokenGrantType.Password;
            }
            else
            {
                tokenGrantType = TokenGrantType.AccessCode;
            }
            var accessTokenRequest = CreateAccessTokenRequest(gatewaySettingsInfo.AgentId, CLIENT_REF, tokenGrantType, resetPasswordRequest.UserName, resetPasswordRequest.Password, resetPasswordRequest.AccessCode);
            try
            {
                // Auth is called with its two flags set to false and true, unlike registration,
                // which passes only true.
                var authRes = dordalixClient.Auth(accessTokenRequest, proxy, false, true).Result;
                if (authRes != null)
                {
                    // The local reset happens only after the remote service accepted the
                    // credentials.
                    this._gatewayDataAccess.ResetPassword();
                    return new ResetPasswordResponse()
                    {
                        Reason = Reasons.Success
                    };
                }
                else
                {
                    return new ResetPasswordResponse()
                    {
                        Reason = tokenGrantType == TokenGrantType.AccessCode ? Reasons.InvalidAccessCode : Reasons.InvalidCredentials
                    };
                }
            }
            catch(Exception ex)
            {
                //Invalid Credentials, Invalid Access Code, Unauthorized, etc.
                if (ex.InnerException != null)
                {
                    // The inner exception message is compared against fixed literal strings, each
                    // of which maps to one Reason value.
                    if (ex.InnerException.Message == "str_lbl-invalid-url")
                    {
                        return new ResetPasswordResponse()
                        {
                            Reason = Reasons.GatewayUrlInvalid
                        };
                    }
                    else if (ex.InnerException.Message == "str_lbl-invalid-connection")
                    {
                        return new ResetPasswordResponse()
                        {
                            Reason = Reasons.DORDALIXConnectionFailed
                        };
                    }
                    else if (ex.InnerException.Message == "str_lbl-unauthorizeduser")
                    {
                        return new ResetPasswordResponse()
                        {
                            Reason = Reasons.Unauthorized
                        };
                    }
                    else if (ex.InnerException.Message == "str_lbl-bad-code")
                    {
                        return new ResetPasswordResponse()
                        {
                            Reason = Reasons.InvalidAccessCode
                        };
                    }
                    else if (ex.InnerException.Message == "str_lbl-bad-password")
                    {
                        return new ResetPasswordResponse()
                        {
                            Reason = Reasons.InvalidCredentials
                        };
                    }
                    else if (ex.InnerException.Message == "str_lbl-user-locked")
                    {
                        return new ResetPasswordResponse()
                        {
                            Reason = Reasons.UserLocked
                        };
                    }
                }
                // Unrecognised errors report an invalid access code or invalid credentials,
                // depending on the grant type used.
                return new ResetPasswordResponse()
                {
                    Reason = tokenGrantType == TokenGrantType.AccessCode ? Reasons.InvalidAccessCode : Reasons.InvalidCredentials
                };
            }
        }

        /// <summary>
        /// Returns the failed alert-posting tasks recorded locally.
        /// </summary>
        public List<FailedPostOperationTasks> GetFailedPostAlertsTasks()
        {
            return this._gatewayDataAccess.GetFailedPostAlertsTasks();
        }

        /// <summary>
        /// Resubmits a failed task through the task manager's resubmit route and returns the id
        /// from the response body. The local record of the old task is then deleted.
        /// </summary>
        public int RetryFailedPostAlertTask(FailedPostOperationTasks task)
        {
            int id = task.taskId;
            var taskJson = JsonConvert.DeserializeObject<OBROVIK.Utility.DomainModel.TaskManager.ScheduleTaskRequest>(task.jsonDefinition);
            //Calling task Manager Rest //tasks/{taskId}/resubmit 
            var baseUrl = IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.TaskManager).Result.ServiceEndpoint.ToString();
            var resubmitEndpoint = OBROVIK.Utility.DomainModel.TaskManager.TaskRoutes.TaskRouteHelper(baseUrl, "tasks/{taskId}/resubmit", id.ToString());
            // The resubmit response body is parsed as the new task id, and a non-numeric body
            // throws before the old task is deleted.
            int taskID = Convert.ToInt32(PostHelper.PostRequest(resubmitEndpoint, taskJson).Result.Content.ReadAsStringAsync().Result);

            this._gatewayDataAccess.DeleteTask(task.taskId);

            return taskID;
        }

        /// <summary>
        /// For counters and toners separately, creates new sync tasks when skipped ones exist,
        /// otherwise resubmits the last task of that type if there is one. Example: skipped
        /// counters and no skipped toners give a new counter task and a resubmitted toner task.
        /// </summary>
        public async Task RepostConuterConsumablesIfNeeded()
        {
            _logger.LogDebug("CheckSkippedCounterConsumableSyncTasks(): Check any skipped task");

            var hasSkippedCounterTask = _gatewayDataAccess.IsAnyTasksSkipped(OBROVIK.Utility.DomainModel.Service.OperationType.SetCounters);
            var hasSkippedTonerTask = _gatewayDataAccess.IsAnyTasksSkipped(OBROVIK.Utility.DomainModel.Service.OperationType.SetToners);

            // Runs before the resubmits, and posts only for the kinds that have skipped tasks.
            await CreateSkippedTask(hasSkippedCounterTask, hasSkippedTonerTask);

            var taskClient = IoC.Instance().Get<ITaskManagerClient>();

            if (!hasSkippedCounterTask)
            {
                var lastCounterTask = _gatewayDataAccess.GetLastCounterConsumableTask(OBROVIK.Utility.DomainModel.Service.OperationType.SetCounters);

                if (lastCounterTask != null)
                {
                    await taskClient.ResubmitTask(lastCounterTask.taskId, JsonConvert.DeserializeObject<ScheduleTaskRequest>(lastCounterTask.jsonDefinition));
                }
            }

            if (!hasSkippedTonerTask)
            {
                var lastTonerTask = _gatewayDataAccess.GetLastCounterConsumableTask(OBROVIK.Utility.DomainModel.Service.OperationType.SetToners);

                if (lastTonerTask != null)
                {
                    await taskClient.ResubmitTask(lastTonerTask.taskId, JsonConvert.DeserializeObject<ScheduleTaskRequest>(lastTonerTask.jsonDefinition));
                }
            }
        }

        public bool isHealthCheckJobExists()
        {
            return this._gatewayDataAccess.isHealthCheckJobExists();
        }

        private async Task CreateSkippedTask(bool hasSkippedCounterTask, bool hasSkippedTonerTask)
        {
            // All registered devices are sent, not only the ones from the skipped tasks.
            var deviceIds = _gatewayDataAccess.GetRegisteredDevices();

            var service = await IoC.Instance().Get<IRegistryClient>().GetService(ServiceName.VelvirelIntegrationService);

            // Run counter taks
            if (hasSkippedCounterTask)
            {
                var response = await PostHelper.PostRequest(VelvirelIntegrationRoutes.GetScheduleCountersTaskUrl(service.ServiceEndpoint.ToString()), deviceIds);

                // Only an OK response is logged. Other status codes pass silently.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    _logger.LogDebug($"Device counter data sync created = [" + await response.Content.ReadAsStringAsync() + "]");
                }
            }

            if (hasSkippedTonerTask)
            {
                // run toner task
                var response = await PostHelper.PostRequest(VelvirelIntegrationRoutes.GetScheduleConsumablesTaskUrl(service.ServiceEndpoint.ToString()), deviceIds);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    _logger.LogDebug($"Device consumables data sync created = [" + await response.Content.ReadAsStringAsync() + "]");
                }
            }
        }

        #region Privates
        /// <summary>
        /// Returns null when the network information has no IPv4 section, otherwise copies address,
        /// mask, gateway, domain and primary DNS.
        /// </summary>
        private GatewayIPV4 GetGatewayIPV4()
        {
            GatewayIPV4 gatewayIPV4 = null;
            NetGW.Utility.DomainModel.Gateway.NetworkInterfaceInformation networkInterfaceInformation = this._agentInformationManager.GetNetworkInformation().Result;
            if (networkInterfaceInformation.NetworkInformation.IPV4 != null)
            {
                gatewayIPV4 = new GatewayIPV4();
                gatewayIPV4.DefaultGateway = networkInterfaceInformation.NetworkInformation.IPV4.DefaultGateway;
                gatewayIPV4.IPV4Address = networkInterfaceInformation.NetworkInformation.IPV4.IPAddress;
                gatewayIPV4.SubNetMask = networkInterfaceInformation.NetworkInformation.IPV4.SubNetMask;
                gatewayIPV4.DomainName = networkInterfaceInformation.NetworkInformation.IPV4.DomainName;
                gatewayIPV4.PrimaryDNSServer = networkInterfaceInformation.NetworkInformation.IPV4.PrimaryDNSServer;
            }
            return gatewayIPV4;
        }

        /// <summary>
        /// Picks one link-local and one other IPv6 address from the host's DNS entry. Both stay
        /// empty when the host has no IPv6 address.
        /// </summary>
        private GatewayIPV6 GetGatewayIPV6()
        {
            GatewayIPV6 gatewayIPV6 = new GatewayIPV6();
            IPAddress ipAddress;
            /* Hostname */
            IPAddress[] ips = Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList;
            foreach (IPAddress hostIPv6Address in ips)
            {
                // Scanning continues until both slots are filled, so a later link-local address
                // can replace an earlier one. Example: [fe80::1, fe80::2, 2001:db8::5] gives
                // fe80::2 and 2001:db8::5.
                if (string.IsNullOrEmpty(gatewayIPV6.IPV6LinkLocalAddress) || string.IsNullOrEmpty(gatewayIPV6.IPV6Address))
                {
                    if (IPAddress.TryParse(hostIPv6Address.ToString(), out ipAddress) && ipAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                    {
                        if (ipAddress.IsIPv6LinkLocal)
                        {
                            gatewayIPV6.IPV6LinkLocalAddress = ipAddress.ToString();
                        }
                        else
                        {
                            gatewayIPV6.IPV6Address = ipAddress.ToString();
                        }
                    }
                }
            }
            return gatewayIPV6;
        }
        /// <summary>
        /// Callback given to each client so a refreshed access token is stored in the local
        /// database.
        /// </summary>
        private void UpdateAccessToken(string accessToken)
        {
            this._logger.LogDebug("GatewayService.UpdateAccessToken(): update access token");
            this._gatewayDataAccess.UpdateAccessToken(accessToken);
        }

        /// <summary>
        /// Builds the agent registration model from local product, version, capability, network and
        /// time zone information. The agent id is derived from the MAC address, and a source agent
        /// id is added when one is given.
        /// </summary>
        private async Task<VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.OBROVIKAgentRegistrationRequest> ConstructAgentModel(NetGW.Utility.DomainModel.Gateway.Enum.ConnectionMode connectionMode, string description, string sourceAgentId = null)
        {
            var agent = new VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.OBROVIKAgentRegistrationRequest();

            agent.AgentDetails = new AgentDetails();
            agent.AgentDetails.AgentProperties = new AgentProperties();

            NetGW.Utility.DomainModel.Gateway.NetworkInterfaceInformation netInfo = await _agentInformationManager.GetNetworkInformation();

            // Gateway 
            agent.AgentDetails.AgentProperties.AgentType = AgentType.Gateway;
            agent.AgentDetails.AgentProperties.AgentProductInformation = await _agentInformationManager.GetAgentProductionInformation();
            agent.AgentDetails.AgentProperties.AgentVersionInformation = (await _agentInformationManager.GetAgentVersionInfo()).ToList();
            agent.AgentDetails.AgentProperties.AgentUniqueInformation = await _agentInformationManager.GetAgentUniqueInformation(description, netInfo);
            agent.AgentDetails.AgentProperties.NetworkInformation = netInfo.NetworkInformation;
            agent.AgentDetails.AgentProperties.AgentCapability = await _agentInformationManager.GetAgentCapability();

            /* get the timezone information */
            var offset = TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow);
            // The offset is turned into hours and minutes digits. Example: +05:30 gives "0530",
            // stored as 530, and -05:00 gives "-0500", stored as -500.
            var split = offset.ToString().Split(':');
            agent.AgentDetails.AgentProperties.TimeZone = Convert.ToInt32(split[0]+split[1]);

            // Anonymous mode follows secure mode. The XMPP connection mode is set to Dynamic only
            // for XMPP connections.
            var connSetting = new AgentConnectionSetting
            {
                AnonymousMode = IsSecureMode ? OnOffType.On : OnOffType.Off,
            };

            if (connectionMode == ConnectionMode.XMPP)
            {
                connSetting.XMPPConnectionMode = XMPPConnectionType.Dynamic;
            }

            agent.AgentDetails.AgentProperties.AgentConnectionSetting = connSetting;

            if (netInfo != null)
            {
                // Example: MAC "00:1A:2B:3C:4D:5E" gives the agent id "ngw-001A2B3C4D5E". Without
                // network information the id stays unset.
                agent.AgentDetails.AgentId = "ngw-"+ netInfo.MACAddress.Replace(":", string.Empty);
            }

            // A migration setting is added only when a source agent id is supplied, as
            // CreateGateway can pass one from its request.
            if (!string.IsNullOrEmpty(sourceAgentId))
            {
                agent.AgentDetails.AgentProperties.AgentMigrationSetting = new AgentMigrationSetting
                {
                    SourceAgentId = sourceAgentId
                };
            }

            return agent;
        }
        #endregion
    }
}

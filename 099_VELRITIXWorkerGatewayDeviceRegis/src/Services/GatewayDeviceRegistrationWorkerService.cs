/*
 * Pushes one printer's stored registration data, consumables, counters and alerts to a remote
 * device REST service through an IKFSClient. RegisterDevice first checks that the service does not
 * know the device yet and posts a new registration. PostDataToDORDALIX requires the device to
 * exist already and posts with "update-only". Both then send consumables, counters and alerts in
 * that order, reporting progress steps 20, 40, 60 and 80 through the caller's callback, and both
 * set up the proxy, client and refresh-token credentials the same way. The private Construct
 * methods turn database rows, plus values read live from the IDeviceController, into request
 * objects, using the static tables to convert text to enums.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.DataAccess.Data.DeviceRegistration.Models;
using VELRITIX.DataAccess.Data.Gateway.Model;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Utility.Communication.Clients;
using VELRITIX.Utility.Communication.Clients.Abstract;
using VELRITIX.Utility.DomainModel.Alerts;
using VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;
using VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition;
using VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;
using VELRITIX.Utility.DomainModel.Gateway;
using DeviceConsumables = VELRITIX.Utility.DomainModel.Device.DeviceConsumables;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using VELRITIX.Worker.GatewayDeviceRegistration.Services.Abstract;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Proxy;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Worker.Base.Models;
using System.Reflection;
using System.Xml.Linq;
using VELRITIX.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Worker.GatewayDeviceRegistration.Services
{
    /// <summary>
    /// This class provides interface to register new Printer device to GatewayDevice REST API.
    /// </summary>
    public class GatewayDeviceRegistrationWorkerService : WorkerServiceExtension, IGatewayDeviceRegistrationWorkerService
    {
        /// <summary>
        /// Resolved from the IoC container each time an instance is created. It supplies agent
        /// settings and the stored device rows, and it persists refreshed access tokens for both
        /// posting methods.
        /// </summary>
        private IGatewayDataAccess _gatewayDataAccess = IoC.Instance().Get<IGatewayDataAccess>();
        /// <summary>
        /// Used only to read the external proxy settings. A null result means every request in that
        /// call goes out without a proxy.
        /// </summary>
        private ISystemDataAccess _systemDataAccess = IoC.Instance().Get<ISystemDataAccess>();
        /// <summary>
        /// Gives the brand name that RegisterDevice checks first and records a successful
        /// registration afterwards. It also receives the status writes made by UpdateDeviceStatus.
        /// </summary>
        private IDeviceRegistrationDataAccess _deviceRegistrationDataAccess = IoC.Instance().Get<IDeviceRegistrationDataAccess>();
        /// <summary>
        /// Passed as the ClientRef of every token request built in this class, together with the
        /// agent id and the stored refresh token.
        /// </summary>
        private const string decryptionKey = "PC_AGENT";
        /// <summary>
        /// Manifest resource name of the alert table read by GetStatusIdentifierBasedOnAlertCode.
        /// It is looked up in the assembly that defines AlertStatusIdentifierCategory, so it must
        /// match that assembly's embedded resource exactly; otherwise GetManifestResourceStream
        /// returns null and XDocument.Load throws for every alert.
        /// </summary>
        const string ALERTSTATUSINDETIFIERXMLFILE = "VELRITIX.Utility.DomainModel.Alerts.AlertStatusIdentifier.xml";
        /// <summary>
        /// Every message that names a device passes the id through LogProtector.Hash before it is
        /// logged.
        /// </summary>
        private readonly ILogger<GatewayDeviceRegistrationWorkerService> _logger = IoC.Instance().Get<ILogger<GatewayDeviceRegistrationWorkerService>>();
        private static IEncryption encryptionAlgorithm = EncryptWithRijndaelAlgorithm.Instance;

        /// <summary>
        /// Maps the Ethernet mode text read from the controller to EtherModeType. Keys must match
        /// exactly and case-sensitively, for example "100-Base(Full)". Empty text, null and any
        /// unlisted text fall back to Auto in ConstructDeviceRegistrationModel, so only these six
        /// spellings select another mode.
        /// </summary>
        private static readonly Dictionary<string, EtherModeType> EtherModeConverter = new Dictionary<string, EtherModeType> {
            {"Auto", EtherModeType.Auto},
            {"10-Base(Half)", EtherModeType._10_Base_Half_},
            {"10-Base(Full)", EtherModeType._10_Base_Full_},
            {"100-Base(Half)", EtherModeType._100_Base_Half_},
            {"100-Base(Full)", EtherModeType._100_Base_Full_},
            {"1000-BASE-T", EtherModeType._1000_BASE_T }
        };

        /// <summary>
        /// Maps stored optional function types to the option kit types of the registration request.
        /// Functions are filtered by ContainsKey before the indexer is used, so a new
        /// OptionalFunctionType needs an entry here before it can appear in a registration.
        /// </summary>
        private static readonly Dictionary<OptionalFunctionType, OptionKitType> OptionKitTypeConverter = new Dictionary<OptionalFunctionType, OptionKitType> {
            {OptionalFunctionType.AddressSize, OptionKitType.Address_Size},
            {OptionalFunctionType.Random, OptionKitType.Random},
            {OptionalFunctionType.PrintSpeed, OptionKitType.Print_Speed},
            {OptionalFunctionType.Duplex, OptionKitType.Duplex},
            {OptionalFunctionType.PanelLanguage, OptionKitType.Panel_Language},
            {OptionalFunctionType.AppliedOption, OptionKitType.Applied_Option},
            {OptionalFunctionType.FirmwareVersion, OptionKitType.Firware_Version},
            {OptionalFunctionType.SubMenu, OptionKitType.SubMenu}
        };

        /// <summary>
        /// Turns the display language text read from the controller into DisplayLanguage. Matching
        /// is exact and case-sensitive, so "english" or an unlisted language ends up as English
        /// through the same fallback as an empty result.
        /// </summary>
        private static readonly Dictionary<string, DisplayLanguage> DisplayLanguageConverter = new Dictionary<string, DisplayLanguage> {
            {"English", DisplayLanguage.English},
            {"Russian", DisplayLanguage.Russian},
            {"Dutch", DisplayLanguage.Dutch},
            {"French", DisplayLanguage.French},
            {"Spanish", DisplayLanguage.Spanish},
            {"Hungarian", DisplayLanguage.Hungarian},
            {"Italian", DisplayLanguage.Italian},
            {"Danish", DisplayLanguage.Danish},
            {"Swedish", DisplayLanguage.Swedish},
            {"Norwegian", DisplayLanguage.Norwegian},
            {"German", DisplayLanguage.German},
            {"Portuguese (Brazil)", DisplayLanguage.Portuguese_Brazil_},
            {"Japanese", DisplayLanguage.Japanese},
            {"Romanian", DisplayLanguage.Romanian},
            {"Thai", DisplayLanguage.Thai},
            {"Greek", DisplayLanguage.Greek},
            {"Polish", DisplayLanguage.Polish},
            {"Turkish", DisplayLanguage.Turkish},
            {"Hindi", DisplayLanguage.Hindi},
            {"Portuguese", DisplayLanguage.Portuguese},
            {"Finnish", DisplayLanguage.Finnish},
            {"Lithuanian", DisplayLanguage.Lithuanian},
            {"Czech", DisplayLanguage.Czech},
            {"Korean", DisplayLanguage.Korean},
            {"Simplified Chinese", DisplayLanguage.Simplified_Chinese},
            {"Traditional Chinese", DisplayLanguage.Traditional_Chinese},
            {"Arabic", DisplayLanguage.Arabic},
            {"Hebrew", DisplayLanguage.Hebrew},
            {"Catalonian(Catalan)", DisplayLanguage.Catalonian_Catalan_}
        };

        /// <summary>
        /// Registers a device remotely and then uploads its current data. It returns E_UNSUPPORTED
        /// for other brands, E_NO_AGENT without agent settings, E_DEVICE_REGISTERED when the
        /// service already knows the device, E_NO_DATA without a stored registration row and
        /// E_NO_DEVICE when the registration post returns false. Otherwise it returns S_OK, even
        /// when a later consumables, counters or alerts post returns false, because those results
        /// are only logged. There is no catch, so exceptions from builders or from waits on .Result
        /// reach the caller.
        /// </summary>
        public OperationStatusInfo RegisterDevice(string deviceId, IDeviceController controller, Action<OperationProgressDetails> UpdateProgressCallback)
        {
            // The stored brand is upper-cased before comparing, so any casing passes. Every other
            // brand stops here, before agent settings, the proxy or the network are touched.
            if (this._deviceRegistrationDataAccess.GetDeviceBrandName(deviceId).ToUpper() != "JALROVIK")
                return OperationStatusInfo.E_UNSUPPORTED;

            // Agent settings provide the REST URL, the agent id, the refresh token and the
            // registration mode. Without them no client can be built, so the method stops here.
            AgentSettingsInfo agentSettings = _gatewayDataAccess.GetAgentSettings();
            if (agentSettings == null)
            {
                this._logger.LogDebug("GatewayController.GetAgent(): no agent found in db");
                return OperationStatusInfo.E_NO_AGENT;
            }

            // The proxy is optional. When settings exist, a proxy is built from them, and a
            // NetworkCredential is attached only if both username and password are non-null; an
            // empty string still counts as present.
            ExternalProxySettings proxySettings = _systemDataAccess.GetProxySettings();
            OBROVIKProxy myProxy = null;
            if (proxySettings != null)
            {
                myProxy = new OBROVIKProxy(proxySettings.Uri, proxySettings.username, proxySettings.password);
                if (proxySettings.username != null && proxySettings.password != null)
                    myProxy.Credentials = new NetworkCredential(proxySettings.username, proxySettings.password);
            }

            // A new client is created on every call from the stored URL. The token callback is set
            // before the first request, so a token the client refreshes during GetDevice or any
            // later post is written back through UpdateAccessToken.
            IKFSClient clientAgent = DORDALIXClient.Create(agentSettings.DeviceRestURL);
            clientAgent.UpdateAccessTokenCallback = UpdateAccessToken;

            // The credentials use the refresh_token grant, and username, password and code stay
            // null. The same object serves every request made in this call.
            AccessTokenRequest tokenCredentials = this.ConstructTokenCredentials(agentSettings.AgentId, decryptionKey, TokenGrantType.refresh_token, refreshToken: agentSettings.RefreshToken);

            // .Result blocks until the lookup finishes. A non-null device means the service
            // already has this id, so nothing is posted and the remote record is left as it is.
            if (clientAgent.GetDevice(deviceId, tokenCredentials, myProxy).Result != null)
            {
                this._logger.LogDebug("Device " + LogProtector.Hash(deviceId) + " is already registered");
                return OperationStatusInfo.E_DEVICE_REGISTERED;
            }

            VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.DeviceRegistrationRequest constructRegistration = null;
            // The stored registration row is required. The optional functions and applications
            // fetched next may be null or empty, and the builder then leaves those sections out.
            DeviceRegistrationModel model = _gatewayDataAccess.GetDeviceRegistrationInfo(deviceId);
            if (model == null)
            {
                return OperationStatusInfo.E_NO_DATA;
            }

            List<OptionalFunction> optionalFuntionModel = _gatewayDataAccess.GetOptionalFunctions(deviceId);
            List<DeviceOptionUnit> deviceOptionModel = _gatewayDataAccess.GetDeviceOptionUnit(deviceId);
            List<HyPASApplication> appModel = _gatewayDataAccess.GetHyPASApplications(deviceId);

            // Building the request reads live properties through the controller. Several of those
            // reads are outside any try block, so an exception from them leaves RegisterDevice
            // before anything has been posted.
            constructRegistration = this.ConstructDeviceRegistrationModel(model, optionalFuntionModel, deviceOptionModel, appModel, controller);

            string deviceRegistraionStatusType = string.Empty;

            // In Full mode the registration is posted with the status type "partial", and every
            // other mode passes null. PostDataToDORDALIX passes "update-only" in this position
            // instead.
            if (agentSettings.DeviceRegistraionMode == DeviceRegistrationMode.Full)
            {
                deviceRegistraionStatusType = "partial";
            }
            else
            {
                deviceRegistraionStatusType = null;
            }

            // Only this post gates the rest. A false result returns E_NO_DEVICE before any
            // progress is reported or other data is sent.
            bool postDeviceStatus = clientAgent.PostDevice(constructRegistration, tokenCredentials, deviceRegistraionStatusType, myProxy).Result;
            if (!postDeviceStatus)
            {
                return OperationStatusInfo.E_NO_DEVICE;
            }

            // Progress comes in fixed steps, and UpdateProgressCallback must be non-null. A step
            // is reported only when its section has stored data. For example, with no consumables
            // and no counters the caller sees 20 and then 80.
            OperationProgressDetails progressDetails = new OperationProgressDetails();
            progressDetails.Progress = OperationProgressState.PROGRESS_20;
            UpdateProgressCallback(progressDetails);

            // Consumables are read once and used twice: for their own post, and in
            // ConstructPostAlertModel, which copies their toner levels into the alert request.
            DeviceConsumables currentDeviceConsumables = _gatewayDataAccess.GetCurrentDeviceConsumables(deviceId);
            if (currentDeviceConsumables != null)
            {
                PostConsumablesRequest consumables = ConstructConsumables(currentDeviceConsumables, deviceId);
                // The result is only logged. A false value does not stop counters or alerts from
                // being sent.
                bool postConsumables = clientAgent.PostConsumables(consumables, deviceId, tokenCredentials, myProxy).Result;
                progressDetails = new OperationProgressDetails();
                progressDetails.Progress = OperationProgressState.PROGRESS_40;
                UpdateProgressCallback(progressDetails);

                this._logger.LogDebug($"The device post consumable status for deviceId:{LogProtector.Hash(deviceId)} is {postConsumables}");
            }

            // Every counter passes through GetCounterValue, whose UInt32 conversion throws on
            // negative or oversized values. That exception leaves RegisterDevice before the local
            // registration status is updated.
            DeviceCounters currentDeviceCounters = _gatewayDataAccess.GetDeviceCounters(deviceId);
            if (currentDeviceCounters != null)
            {
                PostCountersRequest counters = this.ConstructCounters(currentDeviceCounters, deviceId);
                bool postCounters = clientAgent.PostCounters(counters, deviceId, tokenCredentials, myProxy).Result;
                progressDetails = new OperationProgressDetails();
                progressDetails.Progress = OperationProgressState.PROGRESS_60;
                UpdateProgressCallback(progressDetails);

                this._logger.LogDebug($"The device post counter status for deviceId:{LogProtector.Hash(deviceId)} is {postCounters}");
            }

            // Alerts are posted whenever the query returns a collection, including an empty one.
            IEnumerable<CurrentDeviceAlert> alerts = _gatewayDataAccess.GetCurrentDeviceAlerts(deviceId);
            if (alerts != null)
            {
                // The request combines the alerts with the consumables read above. With an empty
                // collection, DetectedErrors is an empty list and AcquiredTime is computed from
                // DateTime's default value.
                PostAlertRequest alertRequest = this.ConstructPostAlertModel(alerts, deviceId, currentDeviceConsumables);
                bool postAlerts = clientAgent.PostAlerts(alertRequest, deviceId, tokenCredentials, myProxy).Result;
                progressDetails = new OperationProgressDetails();
                progressDetails.Progress = OperationProgressState.PROGRESS_80;
                UpdateProgressCallback(progressDetails);
                this._logger.LogDebug($"The device post alert status for deviceId:{LogProtector.Hash(deviceId)} is {postAlerts}");
            }
            if (postDeviceStatus)
            {
                // The local registered flag is set only after all sections have been tried. If an
                // exception occurs earlier, the local status stays unchanged even though the
                // remote registration has already succeeded.
                this._deviceRegistrationDataAccess.UpdateDeviceRegistrationStatus(deviceId);
            }
            return OperationStatusInfo.S_OK;
        }

        /// <summary>
        /// Re-sends the data of a device that the remote service already knows. Agent, proxy,
        /// client and credential setup match RegisterDevice, but there is no brand check, and a
        /// missing registration row skips only the properties post. Exceptions during the posts are
        /// caught and turned into E_POST_DEVICE_DATA. Individual false post results are only
        /// logged, and the method still returns S_OK.
        /// </summary>
        public OperationStatusInfo PostDataToDORDALIX(string deviceId, IDeviceController controller, Action<OperationProgressDetails> UpdateProgressCallback)
        {
            AgentSettingsInfo agentSettings = _gatewayDataAccess.GetAgentSettings();
            if (agentSettings == null)
            {
                this._logger.LogDebug("GatewayController.GetAgent(): no agent found in db");
                return OperationStatusInfo.E_NO_AGENT;
            }

            ExternalProxySettings proxySettings = _systemDataAccess.GetProxySettings();
            OBROVIKProxy myProxy = null;
            if (proxySettings != null)
            {
                myProxy = new OBROVIKProxy(proxySettings.Uri, proxySettings.username, proxySettings.password);
                if (proxySettings.username != null && proxySettings.password != null)
                    myProxy.Credentials = new NetworkCredential(proxySettings.username, proxySettings.password);
            }

            // Client setup and the device lookup sit outside the try block below. Failures there
            // reach the caller directly instead of turning into E_POST_DEVICE_DATA.
            IKFSClient clientAgent = DORDALIXClient.Create(agentSettings.DeviceRestURL);
            clientAgent.UpdateAccessTokenCallback = UpdateAccessToken;
            AccessTokenRequest tokenCredentials = this.ConstructTokenCredentials(agentSettings.AgentId, decryptionKey, TokenGrantType.refresh_token, refreshToken: agentSettings.RefreshToken);

            // When the service does not know the device, the local record is updated through
            // UpdateSpecificDeviceRegistrationStatus and E_DEVICE_NOT_REGISTERED is returned
            // without posting anything.
            if (clientAgent.GetDevice(deviceId, tokenCredentials, myProxy).Result == null)
            {
                this._gatewayDataAccess.UpdateSpecificDeviceRegistrationStatus(deviceId);
                return OperationStatusInfo.E_DEVICE_NOT_REGISTERED;
            }

            // All four sections share one catch. An exception in any of them, including a .Result
            // wait or a counter conversion, skips every later section; for example, a counter
            // overflow means no alerts are sent.
            try
            {
                DeviceRegistrationModel model = this._gatewayDataAccess.GetDeviceRegistrationInfo(deviceId);
                // Without a stored registration row, the properties post and its 20 progress step
                // are skipped, but consumables, counters and alerts are still sent.
                if (model != null)
                {
                    List<OptionalFunction> optionalFuntionModel = this._gatewayDataAccess.GetOptionalFunctions(deviceId);
                    List<DeviceOptionUnit> deviceOptionModel = this._gatewayDataAccess.GetDeviceOptionUnit(deviceId);
                    List<HyPASApplication> appModel = this._gatewayDataAccess.GetHyPASApplications(deviceId);
                    VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.DeviceRegistrationRequest constructRegistration = this.ConstructDeviceRegistrationModel(model, optionalFuntionModel, deviceOptionModel, appModel, controller);
                    // "update-only" takes the place of RegisterDevice's "partial" or null. Unlike
                    // there, a false result here is only logged, and the following sections still
                    // run.
                    bool postDeviceStatus = clientAgent.PostDevice(constructRegistration, tokenCredentials, "update-only", myProxy).Result;
                    OperationProgressDetails progressDetails = new OperationProgressDetails();
                    progressDetails.Progress = OperationProgressState.PROGRESS_20;
                    UpdateProgressCallback(progressDetails);
                    this._logger.LogDebug($"The device properties post status for deviceId:{LogProtector.Hash(deviceId)} is {postDeviceStatus}");
                }
                // Kept in a local because the alert section below reads its toner levels.
                DeviceConsumables currentDeviceConsumables = this._gatewayDataAccess.GetCurrentDeviceConsumables(deviceId);
                if (currentDeviceConsumables != null)
                {
                    PostConsumablesRequest consumables = this.ConstructConsumables(currentDeviceConsumables, deviceId);
                    bool postConsumables = clientAgent.PostConsumables(consumables, deviceId, tokenCredentials, myProxy).Result;
                    OperationProgressDetails progressDetails = new OperationProgressDetails();
                    progressDetails.Progress = OperationProgressState.PROGRESS_40;
                    UpdateProgressCallback(progressDetails);
                    this._logger.LogDebug($"The device post consumable status for deviceId:{LogProtector.Hash(deviceId)} is {postConsumables}");
                }
                DeviceCounters currentDeviceCounters = this._gatewayDataAccess.GetDeviceCounters(deviceId);
                if (currentDeviceCounters != null)
                {
                    PostCountersRequest counters = this.ConstructCounters(currentDeviceCounters, deviceId);
                    bool postCounters = clientAgent.PostCounters(counters, deviceId, tokenCredentials, myProxy).Result;
                    OperationProgressDetails progressDetails = new OperationProgressDetails();
                    progressDetails.Progress = OperationProgressState.PROGRESS_60;
                    UpdateProgressCallback(progressDetails);
                    this._logger.LogDebug($"The device post counter status for deviceId:{LogProtector.Hash(deviceId)} is {postCounters}");
                }
                IEnumerable<CurrentDeviceAlert> alerts = this._gatewayDataAccess.GetCurrentDeviceAlerts(deviceId);
                if (alerts != null)
                {
                    PostAlertRequest alertRequest = this.ConstructPostAlertModel(alerts, deviceId, currentDeviceConsumables);
                    bool postAlerts = clientAgent.PostAlerts(alertRequest, deviceId, tokenCredentials, myProxy).Result;
                    OperationProgressDetails progressDetails = new OperationProgressDetails();
                    progressDetails.Progress = OperationProgressState.PROGRESS_80;
                    UpdateProgressCallback(progressDetails);
                    this._logger.LogDebug($"The device post alert status for deviceId:{LogProtector.Hash(deviceId)} is {postAlerts}");
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, with the device id hashed. The stack trace
                // is not recorded, and the caller receives only the status code.
                this._logger.LogError("Device data posting has error: " + LogProtector.Hash(deviceId) + ", Msg=" + ex.Message);
                return OperationStatusInfo.E_POST_DEVICE_DATA;
            }
            return OperationStatusInfo.S_OK;
        }

        /// <summary>
        /// Forwards to the base class method unchanged.
        /// </summary>
        public DeviceAdaptorParams GetAdaptorsParams(string deviceId)
        {
            return base.GetAddaptorsParams(deviceId);
        }

        /// <summary>
        /// Writes the status straight through the device registration data access. No remote call
        /// is made.
        /// </summary>
        public void UpdateDeviceStatus(string deviceId, DeviceStatus status)
        {
            this._deviceRegistrationDataAccess.UpdateDeviceStatus(deviceId, status);
        }

        /// <summary>
        /// Builds the token request. The optional arguments default to null, so the calls in this
        /// class set only the refresh token and leave username, password and code empty.
        /// </summary>
        private AccessTokenRequest ConstructTokenCredentials(string clientId, string clientref, TokenGrantType tokenGrantType, string username = null, string password = null, string code = null, string refreshToken = null)
        {
            return new AccessTokenRequest
            {
                ClientId = clientId,
                ClientRef = clientref,
                GrantType = tokenGrantType,
                UserName = username,
                Password = password,
                Code = code,
                RefreshToken = refreshToken,
            };
        }

        /// <summary>
        /// Set as the client's UpdateAccessTokenCallback in both posting methods. Each token passed
        /// in is persisted through the gateway data access, and a debug line records the update.
        /// </summary>
        private void UpdateAccessToken(string accessToken)
        {
            this._logger.LogDebug("GatewayService.UpdateAccessToken(): update access token");
            this._gatewayDataAccess.UpdateAccessToken(accessToken);
        }

        /// <summary>
        /// Maps a stored consumables row to a consumables request. A toner entry is added only when
        /// its name is non-empty, in the order black, cyan, magenta, yellow, waste. Level is sent
        /// only when a value is stored. Exist is None when the level is missing or negative and
        /// Exist otherwise. Example: a black level of -1 gives Level -1 with LevelSpecified and
        /// Exist None, while a null cyan level gives no Level and Exist None.
        /// </summary>
        private VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.PostConsumablesRequest ConstructConsumables(DeviceConsumables consumables, string deviceId)
        {
            // Time is the row's DateAdded converted to milliseconds by DateTimeUtil, not the
            // moment of posting.
            VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.ConsumableDetails availableConsumables = new VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.ConsumableDetails()
            {
                DeviceId = deviceId,
                Time = DateTimeUtil.DateTimeToMilliSec(consumables.DateAdded)
            };
            // The list starts empty, so a row without any toner names posts an empty
            // TonerInformation list rather than null.
            availableConsumables.TonerInformation = new List<VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation>();
            if (!string.IsNullOrEmpty(consumables.BlackTonerName))
            {
                VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation blackTonerInfo = new VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation();
                blackTonerInfo.TonerType = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerType.Black;
                blackTonerInfo.Name = consumables.BlackTonerName;
                blackTonerInfo.TonerStatus = new VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerStatus();
                // Level and LevelSpecified are always set together. Without a stored value the
                // level stays unset and only Exist None is sent.
                if (consumables.Black.HasValue)
                {
                    blackTonerInfo.TonerStatus.Level = consumables.Black.Value;
                    blackTonerInfo.TonerStatus.LevelSpecified = true;
                    // Only a negative level counts as no toner present. A level of 0 still reports
                    // Exist.
                    if (consumables.Black.Value < 0)
                    {
                        blackTonerInfo.TonerStatus.Exist = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerExistType.None;
                    }
                    else
                    {
                        blackTonerInfo.TonerStatus.Exist = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerExistType.Exist;
                    }

                }
                else
                {
                    blackTonerInfo.TonerStatus.Exist = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerExistType.None;
                }
                // ExistSpecified is set on every path, so Exist is always part of the entry,
                // whether or not a level was stored.
                blackTonerInfo.TonerStatus.ExistSpecified = true;
                availableConsumables.TonerInformation.Add(blackTonerInfo);
            }
            // Cyan follows the black rules: the name decides whether the entry appears, and a
            // missing or negative level gives None.
            if (!string.IsNullOrEmpty(consumables.CyanTonerName))
            {
                VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation cyanTonerInfo = new VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation();
                cyanTonerInfo.TonerType = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerType.Cyan;
                cyanTonerInfo.Name = consumables.CyanTonerName;
                cyanTonerInfo.TonerStatus = new VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerStatus();
                if (consumables.Cyan.HasValue)
                {
                    cyanTonerInfo.TonerStatus.Level = consumables.Cyan.Value;
                    cyanTonerInfo.TonerStatus.LevelSpecified = true;
                    if (consumables.Cyan.Value < 0)
                    {
                        cyanTonerInfo.TonerStatus.Exist = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerExistType.None;
                    }
                    else
                    {
                        cyanTonerInfo.TonerStatus.Exist = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerExistType.Exist;
                    }

                }
                else
                {
                    cyanTonerInfo.TonerStatus.Exist = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerExistType.None;
                }
                cyanTonerInfo.TonerStatus.ExistSpecified = true;
                availableConsumables.TonerInformation.Add(cyanTonerInfo);
            }
            // Magenta comes after cyan in the list because entries are appended in code order, not
            // sorted.
            if (!string.IsNullOrEmpty(consumables.MagentaTonerName))
            {
                VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation magentaTonerInfo = new VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation();
                magentaTonerInfo.TonerType = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerType.Magenta;
                magentaTonerInfo.Name = consumables.MagentaTonerName;
                magentaTonerInfo.TonerStatus = new VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerStatus();
                if (consumables.Magenta.HasValue)
                {
                    magentaTonerInfo.TonerStatus.Level = consumables.Magenta.Value;
                    magentaTonerInfo.TonerStatus.LevelSpecified = true;
                    if (consumables.Magenta.Value < 0)
                    {
                        magentaTonerInfo.TonerStatus.Exist = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerExistType.None;
                    }
                    else
                    {
                        magentaTonerInfo.TonerStatus.Exist = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerExistType.Exist;
                    }

                }
                else
                {
                    magentaTonerInfo.TonerStatus.Exist = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerExistType.None;
                }
                magentaTonerInfo.TonerStatus.ExistSpecified = true;
                availableConsumables.TonerInformation.Add(magentaTonerInfo);
            }
            // Yellow uses the same rules. For example, a yellow name with level 0 yields Level 0,
            // LevelSpecified and Exist.
            if (!string.IsNullOrEmpty(consumables.YellowTonerName))
            {
                VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation yellowTonerInfo = new VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation();
                yellowTonerInfo.TonerType = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerType.Yellow;
                yellowTonerInfo.Name = consumables.YellowTonerName;
                yellowTonerInfo.TonerStatus = new VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerStatus();
                if (consumables.Yellow.HasValue)
                {
                    yellowTonerInfo.TonerStatus.Level = consumables.Yellow.Value;
                    yellowTonerInfo.TonerStatus.LevelSpecified = true;
                    if (consumables.Yellow.Value < 0)
                    {
                        yellowTonerInfo.TonerStatus.Exist = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerExistType.None;
                    }
                    else
                    {
                        yellowTonerInfo.TonerStatus.Exist = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerExistType.Exist;
                    }

                }
                else
                {
                    yellowTonerInfo.TonerStatus.Exist = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerExistType.None;
                }
                yellowTonerInfo.TonerStatus.ExistSpecified = true;
                availableConsumables.TonerInformation.Add(yellowTonerInfo);
            }
            // The waste entry uses the same Exist rule, so a negative waste level also reports
            // None.
            if (!string.IsNullOrEmpty(consumables.WasteTonerName))
            {
                VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation wasteTonerInfo = new VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerInformation();
                wasteTonerInfo.TonerType = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerType.Waste;
                wasteTonerInfo.Name = consumables.WasteTonerName;
                wasteTonerInfo.TonerStatus = new VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.TonerStatus();
                if (consumables.Waste.HasValue)
                {
                    wasteTonerInfo.TonerStatus.Level = consumables.Waste.Value;
                    wasteTonerInfo.TonerStatus.LevelSpecified = true;
                    if (consumables.Waste.Value < 0)
                    {
                        wasteTonerInfo.TonerStatus.Exist = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerExistType.None;
                    }
                    else
                    {
                        wasteTonerInfo.TonerStatus.Exist = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerExistType.Exist;
                    }

                }
                else
                {
                    wasteTonerInfo.TonerStatus.Exist = VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.Enum.TonerExistType.None;
                }
                wasteTonerInfo.TonerStatus.ExistSpecified = true;
                availableConsumables.TonerInformation.Add(wasteTonerInfo);
            }
            // Wraps the details in the request type that PostConsumables takes.
            return new VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition.PostConsumablesRequest
            {
                ConsumableDetails = availableConsumables
            };
        }

        /// <summary>
        /// Copies stored counters into the nested counter request: an accounting total, print
        /// counts by function, scan counts, per-size counts by colour mode, colour coverage bands
        /// and the device life counters. Every value goes through GetCounterValue, so a null
        /// counter is sent as 0, and a negative value or one above UInt32 range throws
        /// OverflowException out of this method.
        /// </summary>
        private VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.PostCountersRequest ConstructCounters(DeviceCounters counters, string deviceId)
        {
            // Time comes from the row's Added value in milliseconds.
            VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AllCounterDetails sendingCounters = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AllCounterDetails()
            {
                DeviceId = deviceId,
                Time = DateTimeUtil.DateTimeToMilliSec(counters.Added)
            };

            VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingCounter accounting = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingCounter();

            // TotalTotal also feeds the device life counter below, so both always carry the same
            // number.
            accounting.AccountingPrintTotalCounter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingPrintTotalCounter()
            {
                Counter = this.GetCounterValue(counters.TotalTotal)
            };
            // Print counts by function and colour mode. The two duplex fields take the one-sided
            // and two-sided counts from the same row.
            accounting.AccountingWritingCounter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingWritingCounter()
            {
                accounting_print_fullcolor_copy_counter = this.GetCounterValue(counters.CopierFullColor),
                accounting_print_single_color_copy_counter = this.GetCounterValue(counters.CopierSingleColor),
                accounting_print_color_printer_counter = this.GetCounterValue(counters.PrinterFullColor),
                accounting_print_black_and_white_copy_counter = this.GetCounterValue(counters.CopierBlackAndWhite),
                accounting_print_black_and_white_printer_counter = this.GetCounterValue(counters.PrinterBlackAndWhite),
                accounting_print_black_and_white_fax_counter = this.GetCounterValue(counters.FaxBlackAndWhite),
                accounting_print_duplex_1sided_counter = this.GetCounterValue(counters.DuplexOneSided),
                accounting_print_duplex_2sided_counter = this.GetCounterValue(counters.DuplexTwoSided)
            };
            // Three scan counts, taken from the fax, copier and other totals.
            accounting.AccountingReadingCounter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingReadingCounter()
            {
                accounting_scan_fax_counter = this.GetCounterValue(counters.FaxTotalScaned),
                accounting_scan_copy_counter = this.GetCounterValue(counters.CopierTotalScaned),
                accounting_scan_other_counter = this.GetCounterValue(counters.OtherTotalScaned),
            };
            // Each paper size gets colour, black-and-white and single-colour counts. Fourteen
            // sizes are filled here: A3, B4, A4, B5, A5, ledger, folio, legal, letter, statement,
            // other1, other2, banner1 and banner2.
            accounting.AccountingPrintPaperSizeCounter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingPrintPaperSizeCounter()
            {
                accounting_print_a3_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorModeCounter()
                {
                    color = this.GetCounterValue(counters.A3FullColor),
                    black_and_white = this.GetCounterValue(counters.A3BlackAndWhite),
                    single_color = this.GetCounterValue(counters.A3SingleColor),
                },
                accounting_print_b4_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorModeCounter()
                {
                    color = this.GetCounterValue(counters.B4FullColor),
                    black_and_white = this.GetCounterValue(counters.B4BlackAndWhite),
                    single_color = this.GetCounterValue(counters.B4SingleColor),
                },
                accounting_print_a4_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorModeCounter()
                {
                    color = this.GetCounterValue(counters.A4FullColor),
                    black_and_white = this.GetCounterValue(counters.A4BlackAndWhite),
                    single_color = this.GetCounterValue(counters.A4SingleColor),
                },
                accounting_print_b5_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorModeCounter()
                {
                    color = this.GetCounterValue(counters.B5FullColor),
                    black_and_white = this.GetCounterValue(counters.B5BlackAndWhite),
                    single_color = this.GetCounterValue(counters.B5SingleColor),
                },
                accounting_print_a5_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorModeCounter()
                {
                    color = this.GetCounterValue(counters.A5FullColor),
                    black_and_white = this.GetCounterValue(counters.A5BlackAndWhite),
                    single_color = this.GetCounterValue(counters.A5SingleColor),
                },
                accounting_print_ledger_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorModeCounter()
                {
                    color = this.GetCounterValue(counters.LedgerFullColor),
                    black_and_white = this.GetCounterValue(counters.LedgerBlackAndWhite),
                    single_color = this.GetCounterValue(counters.LedgerSingleColor),
                },
                accounting_print_folio_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorModeCounter()
                {
                    color = this.GetCounterValue(counters.FolioFullColor),
                    black_and_white = this.GetCounterValue(counters.FolioBlackAndWhite),
                    single_color = this.GetCounterValue(counters.FolioSingleColor),
                },
                accounting_print_legal_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorModeCounter()
                {
                    color = this.GetCounterValue(counters.LegalFullColor),
                    black_and_white = this.GetCounterValue(counters.LegalBlackAndWhite),
                    single_color = this.GetCounterValue(counters.LegalSingleColor),
                },
                accounting_print_letter_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorModeCounter()
                {
                    color = this.GetCounterValue(counters.LetterFullColor),
                    black_and_white = this.GetCounterValue(counters.LetterBlackAndWhite),
                    single_color = this.GetCounterValue(counters.LetterSingleColor),
                },
                accounting_print_statement_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorModeCounter()
                {
                    color = this.GetCounterValue(counters.StatementFullColor),
                    black_and_white = this.GetCounterValue(counters.StatementBlackAndWhite),
                    single_color = this.GetCounterValue(counters.StatementSingleColor),
                },
                accounting_print_other1_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorModeCounter()
                {
                    color = this.GetCounterValue(counters.Other1FullColor),
                    black_and_white = this.GetCounterValue(counters.Other1BlackAndWhite),
                    single_color = this.GetCounterValue(counters.Other1SingleColor),
                },
                accounting_print_other2_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorModeCounter()
                {
                    color = this.GetCounterValue(counters.Other2FullColor),
                    black_and_white = this.GetCounterValue(counters.Other2BlackAndWhite),
                    single_color = this.GetCounterValue(counters.Other2SingleColor),
                },
                accounting_print_banner1_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorModeCounter()
                {
                    color = this.GetCounterValue(counters.Banner1FullColor),
                    black_and_white = this.GetCounterValue(counters.Banner1BlackAndWhite),
                    single_color = this.GetCounterValue(counters.Banner1SingleColor),
                },
                accounting_print_banner2_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorModeCounter()
                {
                    color = this.GetCounterValue(counters.Banner2FullColor),
                    black_and_white = this.GetCounterValue(counters.Banner2BlackAndWhite),
                    single_color = this.GetCounterValue(counters.Banner2SingleColor),
                }
            };

            // Coverage splits full-colour output into high, middle and low bands for copy, printer
            // and each paper size. The size list here has twelve entries and does not include
            // folio or legal, unlike the per-size counters above.
            accounting.AccountingColorCoverageCounter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorCoverageCounter()
            {
                full_color_copy = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorCoverageCounterColor()
                {
                    high = this.GetCounterValue(counters.CopierFullColorHigh),
                    middle = this.GetCounterValue(counters.CopierFullColorMiddle),
                    low = this.GetCounterValue(counters.CopierFullColorLow),
                },
                color_printer = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorCoverageCounterColor()
                {
                    high = this.GetCounterValue(counters.PrinterFullColorHigh),
                    middle = this.GetCounterValue(counters.PrinterFullColorMiddle),
                    low = this.GetCounterValue(counters.PrinterFullColorLow)
                },
                size_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorCoveragePaperSizeCounter()
                {
                    accounting_print_a3_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorCoverageCounterColor()
                    {
                        high = this.GetCounterValue(counters.A3FullColorHigh),
                        middle = this.GetCounterValue(counters.A3FullColorMiddle),
                        low = this.GetCounterValue(counters.A3FullColorLow)
                    },
                    accounting_print_b4_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorCoverageCounterColor()
                    {
                        high = this.GetCounterValue(counters.B4FullColorHigh),
                        middle = this.GetCounterValue(counters.B4FullColorMiddle),
                        low = this.GetCounterValue(counters.B4FullColorLow)
                    },
                    accounting_print_a4_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorCoverageCounterColor()
                    {
                        high = this.GetCounterValue(counters.A4FullColorHigh),
                        middle = this.GetCounterValue(counters.A4FullColorMiddle),
                        low = this.GetCounterValue(counters.A4FullColorLow)
                    },
                    accounting_print_b5_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorCoverageCounterColor()
                    {
                        high = this.GetCounterValue(counters.B5FullColorHigh),
                        middle = this.GetCounterValue(counters.B5FullColorMiddle),
                        low = this.GetCounterValue(counters.B5FullColorLow)
                    },
                    accounting_print_a5_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorCoverageCounterColor()
                    {
                        high = this.GetCounterValue(counters.A5FullColorHigh),
                        middle = this.GetCounterValue(counters.A5FullColorMiddle),
                        low = this.GetCounterValue(counters.A5FullColorLow)
                    },
                    accounting_print_ledger_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorCoverageCounterColor()
                    {
                        high = this.GetCounterValue(counters.LedgerFullColorHigh),
                        middle = this.GetCounterValue(counters.LedgerFullColorMiddle),
                        low = this.GetCounterValue(counters.LedgerFullColorLow)
                    },
                    accounting_print_letter_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorCoverageCounterColor()
                    {
                        high = this.GetCounterValue(counters.LetterFullColorHigh),
                        middle = this.GetCounterValue(counters.LetterFullColorMiddle),
                        low = this.GetCounterValue(counters.LetterFullColorLow)
                    },
                    accounting_print_statement_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorCoverageCounterColor()
                    {
                        high = this.GetCounterValue(counters.StatementFullColorHigh),
                        middle = this.GetCounterValue(counters.StatementFullColorMiddle),
                        low = this.GetCounterValue(counters.StatementFullColorLow)
                    },
                    accounting_print_other1_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorCoverageCounterColor()
                    {
                        high = this.GetCounterValue(counters.Other1FullColorHigh),
                        middle = this.GetCounterValue(counters.Other1FullColorMiddle),
                        low = this.GetCounterValue(counters.Other1FullColorLow)
                    },
                    accounting_print_other2_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorCoverageCounterColor()
                    {
                        high = this.GetCounterValue(counters.Other2FullColorHigh),
                        middle = this.GetCounterValue(counters.Other2FullColorMiddle),
                        low = this.GetCounterValue(counters.Other2FullColorLow)
                    },
                    accounting_print_banner1_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorCoverageCounterColor()
                    {
                        high = this.GetCounterValue(counters.Banner1FullColorHigh),
                        middle = this.GetCounterValue(counters.Banner1FullColorMiddle),
                        low = this.GetCounterValue(counters.Banner1FullColorLow)
                    },
                    accounting_print_banner2_counter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.AccountingColorCoverageCounterColor()
                    {
                        high = this.GetCounterValue(counters.Banner2FullColorHigh),
                        middle = this.GetCounterValue(counters.Banner2FullColorMiddle),
                        low = this.GetCounterValue(counters.Banner2FullColorLow)
                    }
                }
            };
            sendingCounters.AccountingCounter = accounting;

            // The life counter repeats TotalTotal, and its colour counter takes
            // TotalFullColorResult.
            VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.DeviceLifeCounter deviceLifeCounter = new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.DeviceLifeCounter()
            {
                counter = this.GetCounterValue(counters.TotalTotal),
                color_counter = this.GetCounterValue(counters.TotalFullColorResult),
            };
            sendingCounters.DeviceLifeCounter = deviceLifeCounter;
            return new VELRITIX.Utility.DomainModel.Counters.VELVIRELCounterDefinition.PostCountersRequest
            {
                AllCounterDetails = sendingCounters
            };
        }

        /// <summary>
        /// Builds one alert request from all current alerts of a device. Each alert gets its status
        /// identifier and type from the embedded table, plus the raw code, group, location,
        /// severity and training values. Alerts are numbered in enumeration order as their
        /// priority. The request also carries an acquired time and, when a black level is stored,
        /// the current toner levels.
        /// </summary>
        private VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.PostAlertRequest ConstructPostAlertModel(IEnumerable<CurrentDeviceAlert> alerts, string deviceId, DeviceConsumables currentDeviceConsumables)
        {
            VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.AlertDetails alertDetails = new VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.AlertDetails
            {
                DeviceId = deviceId
            };

            alertDetails.DetectedErrors = new List<VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.AlertInformation>();
            // Priority is the 1-based position in the sequence: the first alert gets 1 and the
            // third gets 3. Changing the order of the data access query therefore changes the
            // priorities that are sent.
            int priorityCount = 0;
            foreach (CurrentDeviceAlert alert in alerts)
            {
                priorityCount++;
                VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.AlertInformation alertInformation = new VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.AlertInformation();
                alertInformation.AlertDetailInformation = new VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.AlertDetailInformation();
                // One table lookup per alert. An alert that the table does not list gets a null
                // StatusIdentifier and the type NORMAL.
                AlertStatusIdentifierCategory identifierCategory = GetStatusIdentifierBasedOnAlertCode(alert);
                alertInformation.AlertDetailInformation.StatusIndentifier = identifierCategory.StatusIdentifier;
                // Category is a plain int from the table, cast straight to AlertType. The cast
                // does not check that the number is a defined member.
                alertInformation.AlertDetailInformation.AlertType = (VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.Enum.AlertType)identifierCategory.Category;
                // AlertCodeName is the code's ToString text, while AlertCode below sends the same
                // code cast to int.
                alertInformation.AlertDetailInformation.AlertCodeName = alert.Code.ToString();
                alertInformation.AlertDetailInformation.AlertDescription = alert.Description;
                alertInformation.AlertDetailInformation.Priority = priorityCount;
                // A null receive time becomes DateTime's default value before the conversion to
                // milliseconds, instead of throwing.
                alertInformation.Time = DateTimeUtil.DateTimeToMilliSec(alert.ReceiveTime.GetValueOrDefault());
                alertInformation.AlertMIBInformation = new VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.AlertMIBInformation();
                alertInformation.AlertMIBInformation.AlertCode = (int)alert.Code;
                alertInformation.AlertMIBInformation.AlertGroup = (int)alert.Group;
                alertInformation.AlertMIBInformation.AlertGroupIndex = alert.GroupIndex;
                alertInformation.AlertMIBInformation.AlertLocation = alert.Location;
                alertInformation.AlertMIBInformation.AlertSeverityLevel = (int)alert.SeverityLevel;
                alertInformation.AlertMIBInformation.AlertTrainingLevel = (int)alert.TrainingLevel;
                alertDetails.DetectedErrors.Add(alertInformation);
            }
            // The acquired time is the receive time of the first alert, the one with priority 1.
            // With no alerts, FirstOrDefault yields DateTime's default value.
            alertDetails.AcquiredTime = DateTimeUtil.DateTimeToMilliSec(alerts.ToList().Select(x => x.ReceiveTime.GetValueOrDefault()).FirstOrDefault());
            _logger.LogDebug($"ConstructPostAlertModel(): {LogProtector.Hash(deviceId)} Alert AcquiredTime (Timestamp) {alertDetails.AcquiredTime}");
            alertDetails.CurrentTonerLevel = null;
            // CurrentTonerLevel stays null unless a black level is stored. When one is, the object
            // is created here holding the black value.
            if (currentDeviceConsumables.Black.HasValue)
            {
                alertDetails.CurrentTonerLevel = new VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.TonerLevel();
                alertDetails.CurrentTonerLevel.Black = currentDeviceConsumables.Black.Value;
            }
            if (currentDeviceConsumables.Cyan.HasValue)
            {
                alertDetails.CurrentTonerLevel.Cyan = currentDeviceConsumables.Cyan.Value;
                alertDetails.CurrentTonerLevel.CyanSpecified = true;
            }
            if (currentDeviceConsumables.Yellow.HasValue)
            {
                alertDetails.CurrentTonerLevel.Yellow = currentDeviceConsumables.Yellow.Value;
                alertDetails.CurrentTonerLevel.YellowSpecified = true;
            }
            if (currentDeviceConsumables.Magenta.HasValue)
            {
                alertDetails.CurrentTonerLevel.Magenta = currentDeviceConsumables.Magenta.Value;
                alertDetails.CurrentTonerLevel.MagentaSpecified = true;
            }
            return new VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.PostAlertRequest
            {
                AlertDetails = alertDetails
            };
        }

        /// <summary>
        /// Builds the registration request from the stored row and live controller reads: identity,
        /// unique information, capabilities, firmware versions, display language, time zone, unit
        /// configuration and network settings. Reads for the input, output, display-name and
        /// network data sit in try blocks that discard failures, so those parts are simply left
        /// out. The other controller reads are not wrapped, and their failures leave this method.
        /// </summary>
        private VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.DeviceRegistrationRequest ConstructDeviceRegistrationModel(DeviceRegistrationModel deviceModel, List<OptionalFunction> optionalFunctionsModel, List<DeviceOptionUnit> deviceOptionUnit, List<HyPASApplication> appModel, IDeviceController controller)
        {
            VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.DeviceInfoForRegistration deviceInfo = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.DeviceInfoForRegistration();
            deviceInfo.DeviceId = deviceModel.DeviceId;
            deviceInfo.DeviceProperties = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.DeviceProperties();
            deviceInfo.DeviceProperties.VendorName = deviceModel.BrandName;
            // The same brand test as in RegisterDevice sets the type: that brand is MFD, and any
            // other brand is Printer. RegisterDevice admits only that brand, but
            // PostDataToDORDALIX has no brand check, so it can reach the Printer branch.
            if (deviceModel.BrandName.ToUpper() == "JALROVIK")
            {
                deviceInfo.DeviceProperties.DeviceType = DeviceType.MFD;
            }
            else
            {
                deviceInfo.DeviceProperties.DeviceType = DeviceType.Printer;
            }
            deviceInfo.DeviceProperties.ProductName = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.ProductName();
            deviceInfo.DeviceProperties.ProductName.Name = deviceModel.ModelName;
            deviceInfo.DeviceProperties.ProductName.AbsoluteName = deviceModel.BaseModelName;
            deviceInfo.DeviceProperties.UniqueInformation = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.UniqueInformation();
            deviceInfo.DeviceProperties.UniqueInformation.SerialNumber = deviceModel.SerialNumber;
            deviceInfo.DeviceProperties.UniqueInformation.MacAddress = deviceModel.MacAddress;
            deviceInfo.DeviceProperties.UniqueInformation.HostName = deviceModel.HostName;
            // A stored asset number wins. Only when it is null or empty is the value read live
            // from the controller.
            if (string.IsNullOrEmpty(deviceModel.AssetNumber))
            {
                deviceInfo.DeviceProperties.UniqueInformation.AssetNumber = controller.GetStringProperty(5013);
            }
            else
            {
                deviceInfo.DeviceProperties.UniqueInformation.AssetNumber = deviceModel.AssetNumber;
            }
            deviceInfo.DeviceProperties.UniqueInformation.Description = deviceModel.Desciption;
            deviceInfo.DeviceProperties.UniqueInformation.PnpId = string.Empty;
            // Equipment id and location are always read live from the controller, never from the
            // stored row.
            deviceInfo.DeviceProperties.UniqueInformation.EquipmentId = controller.GetStringProperty(5040);
            deviceInfo.DeviceProperties.UniqueInformation.Location = controller.GetStringProperty(5002);
            deviceInfo.DeviceProperties.DeviceCapability = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.DeviceCapability();
            // A nullable flag maps to On or Off, and a null flag leaves DuplexSupport unset.
            // ColorSupport below follows the same three-way rule.
            if (deviceModel.SupportDuplex.HasValue && deviceModel.SupportDuplex.Value == true)
            {
                deviceInfo.DeviceProperties.DeviceCapability.DuplexSupport = OnOffType.On;
            }
            else if (deviceModel.SupportDuplex.HasValue && deviceModel.SupportDuplex.Value == false)
            {
                deviceInfo.DeviceProperties.DeviceCapability.DuplexSupport = OnOffType.Off;
            }
            if (deviceModel.SupportColorMono.HasValue && deviceModel.SupportColorMono.Value == true)
            {
                deviceInfo.DeviceProperties.DeviceCapability.ColorSupport = OnOffType.On;
            }
            else if (deviceModel.SupportColorMono.HasValue && deviceModel.SupportColorMono.Value == false)
            {
                deviceInfo.DeviceProperties.DeviceCapability.ColorSupport = OnOffType.Off;
            }
            deviceInfo.DeviceProperties.DeviceCapability.TdrsDevice = null;
            // A stored print speed wins. Otherwise the controller's integer property is used, and
            // its .Value throws InvalidOperationException if that read returns null as well.
            deviceInfo.DeviceProperties.DeviceCapability.PrintSpeedBW = deviceModel.PrintSpeed ?? controller.GetIntegerProperty(5005).Value;
            // Firmware entries are appended in this fixed order, each only when its stored text is
            // non-empty. For example, a row with only system and engine firmware yields two items:
            // MainCTLFirmware, then EngineFirmware.
            deviceInfo.DeviceProperties.VersionInformation = new List<VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation>();
            if (!string.IsNullOrEmpty(deviceModel.SystemFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation versionInformation = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                versionInformation.VersionInformationType = VersionInformationType.MainCTLFirmware;
                versionInformation.Version = deviceModel.SystemFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(versionInformation);
            }
            if (!string.IsNullOrEmpty(deviceModel.ScannerFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation scannerVersionInformation = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                scannerVersionInformation.VersionInformationType = VersionInformationType.ScannerFirmware;
                scannerVersionInformation.Version = deviceModel.ScannerFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(scannerVersionInformation);
            }
            if (!string.IsNullOrEmpty(deviceModel.FaxFirmwarePort1))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation faxFirmwarePort1Info = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                faxFirmwarePort1Info.VersionInformationType = VersionInformationType.FaxFirmwarePort1;
                faxFirmwarePort1Info.Version = deviceModel.FaxFirmwarePort1;
                deviceInfo.DeviceProperties.VersionInformation.Add(faxFirmwarePort1Info);
            }
            if (!string.IsNullOrEmpty(deviceModel.FaxFirmwarePort2))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation faxFirmwarePort2Info = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                faxFirmwarePort2Info.VersionInformationType = VersionInformationType.FaxFirmwarePort2;
                faxFirmwarePort2Info.Version = deviceModel.FaxFirmwarePort2;
                deviceInfo.DeviceProperties.VersionInformation.Add(faxFirmwarePort2Info);
            }
            if (!string.IsNullOrEmpty(deviceModel.PanelFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation panelFirmwareInfo = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                panelFirmwareInfo.VersionInformationType = VersionInformationType.PanelFirmware;
                panelFirmwareInfo.Version = deviceModel.PanelFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(panelFirmwareInfo);
            }
            if (!string.IsNullOrEmpty(deviceModel.NicFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation nicFirmware = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                nicFirmware.VersionInformationType = VersionInformationType.NICFirmware;
                nicFirmware.Version = deviceModel.NicFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(nicFirmware);
            }
            if (!string.IsNullOrEmpty(deviceModel.BrowserFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation browserFirmwareInfo = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                browserFirmwareInfo.VersionInformationType = VersionInformationType.WebBrowserFirmware;
                browserFirmwareInfo.Version = deviceModel.BrowserFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(browserFirmwareInfo);
            }
            if (!string.IsNullOrEmpty(deviceModel.EngineFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation engineFirmwareInfo = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                engineFirmwareInfo.VersionInformationType = VersionInformationType.EngineFirmware;
                engineFirmwareInfo.Version = deviceModel.EngineFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(engineFirmwareInfo);
            }
            if (!string.IsNullOrEmpty(deviceModel.EnhancementPackage))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation ePackageInfo = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                ePackageInfo.VersionInformationType = VersionInformationType.EpackageVersion;
                ePackageInfo.Version = deviceModel.EnhancementPackage;
                deviceInfo.DeviceProperties.VersionInformation.Add(ePackageInfo);
            }
            // ColorFirmware1 here and ColorTable1ForCopyFirmware further down both use
            // VersionInformationType.ColorFirmware1. A row with both fields filled therefore
            // yields two entries of that type, and the same holds for the two ColorFirmware2
            // sources.
            if (!string.IsNullOrEmpty(deviceModel.ColorFirmware1))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dColorTableInfo = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dColorTableInfo.VersionInformationType = VersionInformationType.ColorFirmware1;
                dColorTableInfo.Version = deviceModel.ColorFirmware1;
                deviceInfo.DeviceProperties.VersionInformation.Add(dColorTableInfo);
            }
            if (!string.IsNullOrEmpty(deviceModel.ColorFirmware2))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dColorTableInfo = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dColorTableInfo.VersionInformationType = VersionInformationType.ColorFirmware2;
                dColorTableInfo.Version = deviceModel.ColorFirmware2;
                deviceInfo.DeviceProperties.VersionInformation.Add(dColorTableInfo);
            }
            if (!string.IsNullOrEmpty(deviceModel.FaxSystemFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dFaxFirmwareInfo = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dFaxFirmwareInfo.VersionInformationType = VersionInformationType.FaxBoardFirmware;
                dFaxFirmwareInfo.Version = deviceModel.FaxSystemFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dFaxFirmwareInfo);
            }
            if (!string.IsNullOrEmpty(deviceModel.MotorFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dMotorFirmwareInfo = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dMotorFirmwareInfo.VersionInformationType = VersionInformationType.MotorFirmware;
                dMotorFirmwareInfo.Version = deviceModel.MotorFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dMotorFirmwareInfo);
            }
            if (!string.IsNullOrEmpty(deviceModel.HighVoltFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dHVFirmware = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dHVFirmware.VersionInformationType = VersionInformationType.HighVoltageFirmware;
                dHVFirmware.Version = deviceModel.HighVoltFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dHVFirmware);
            }
            if (!string.IsNullOrEmpty(deviceModel.Mailbox3000Firmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dMB3000Firmware = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dMB3000Firmware.VersionInformationType = VersionInformationType.MailboxFirmware;
                dMB3000Firmware.Version = deviceModel.Mailbox3000Firmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dMB3000Firmware);
            }
            if (!string.IsNullOrEmpty(deviceModel.Finisher1000Firmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dFinisher1000FirmwareInfo = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dFinisher1000FirmwareInfo.VersionInformationType = VersionInformationType.FinisherFirmware;
                dFinisher1000FirmwareInfo.Version = deviceModel.Finisher1000Firmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dFinisher1000FirmwareInfo);
            }
            if (!string.IsNullOrEmpty(deviceModel.Finisher3000MainframeFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dFinisher3000MFRVersionInfo = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dFinisher3000MFRVersionInfo.VersionInformationType = VersionInformationType.FinisherMainframeFirmware;
                dFinisher3000MFRVersionInfo.Version = deviceModel.Finisher3000MainframeFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dFinisher3000MFRVersionInfo);
            }
            if (!string.IsNullOrEmpty(deviceModel.Feeder3000Firmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dPaperFeedingUnit3000 = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dPaperFeedingUnit3000.VersionInformationType = VersionInformationType.PaperFeedingUnit3000;
                dPaperFeedingUnit3000.Version = deviceModel.Feeder3000Firmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dPaperFeedingUnit3000);
            }
            if (!string.IsNullOrEmpty(deviceModel.SleepFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dSleepModeUnitInfo = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dSleepModeUnitInfo.VersionInformationType = VersionInformationType.SleepBoardFirmware;
                dSleepModeUnitInfo.Version = deviceModel.SleepFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dSleepModeUnitInfo);
            }
            if (!string.IsNullOrEmpty(deviceModel.PanelOptionalLanguageFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dPanelOptionalLanguageFirmware = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dPanelOptionalLanguageFirmware.VersionInformationType = VersionInformationType.PanelOptionalLanguageFirmware;
                dPanelOptionalLanguageFirmware.Version = deviceModel.PanelOptionalLanguageFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dPanelOptionalLanguageFirmware);
            }
            if (!string.IsNullOrEmpty(deviceModel.OptionalLanguagesFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dOptionalLanguagesInfo = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dOptionalLanguagesInfo.VersionInformationType = VersionInformationType.OptionalLanguagesFirmware;
                dOptionalLanguagesInfo.Version = deviceModel.OptionalLanguagesFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dOptionalLanguagesInfo);
            }
            if (!string.IsNullOrEmpty(deviceModel.PanelDictionaryFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dPanelDictionaryFirmware = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dPanelDictionaryFirmware.VersionInformationType = VersionInformationType.PanelDictionaryFirmware;
                dPanelDictionaryFirmware.Version = deviceModel.PanelDictionaryFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dPanelDictionaryFirmware);
            }
            if (!string.IsNullOrEmpty(deviceModel.Feeder500Firmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dPaperFeedingUnit500 = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dPaperFeedingUnit500.VersionInformationType = VersionInformationType.PaperFeedingUnit500;
                dPaperFeedingUnit500.Version = deviceModel.Feeder500Firmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dPaperFeedingUnit500);
            }
            if (!string.IsNullOrEmpty(deviceModel.Finisher300InnerFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dFinisher300InnerFirmware = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dFinisher300InnerFirmware.VersionInformationType = VersionInformationType.FN3000InnerUnitFirmware;
                dFinisher300InnerFirmware.Version = deviceModel.Finisher300InnerFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dFinisher300InnerFirmware);
            }
            if (!string.IsNullOrEmpty(deviceModel.Finisher3000MiddleFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dMiddleFirmware = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dMiddleFirmware.VersionInformationType = VersionInformationType.FN3000MiddleUnitFirmware;
                dMiddleFirmware.Version = deviceModel.Finisher3000MiddleFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dMiddleFirmware);
            }
            if (!string.IsNullOrEmpty(deviceModel.ColorTable1ForCopyFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dColorTableInfo = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dColorTableInfo.VersionInformationType = VersionInformationType.ColorFirmware1;
                dColorTableInfo.Version = deviceModel.ColorTable1ForCopyFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dColorTableInfo);
            }
            if (!string.IsNullOrEmpty(deviceModel.ColorTable2ForCopyFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dColorTableInfo = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dColorTableInfo.VersionInformationType = VersionInformationType.ColorFirmware2;
                dColorTableInfo.Version = deviceModel.ColorTable2ForCopyFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dColorTableInfo);
            }
            if (!string.IsNullOrEmpty(deviceModel.DocumentProcessorFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dDPFirmware = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dDPFirmware.VersionInformationType = VersionInformationType.DPFirmware;
                dDPFirmware.Version = deviceModel.DocumentProcessorFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dDPFirmware);
            }
            if (!string.IsNullOrEmpty(deviceModel.Feeder500ExFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dFeeder500ExFirmware = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dFeeder500ExFirmware.VersionInformationType = VersionInformationType.Feeder500ExFirmware;
                dFeeder500ExFirmware.Version = deviceModel.Feeder500ExFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dFeeder500ExFirmware);
            }
            if (!string.IsNullOrEmpty(deviceModel.OCRFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dOCRFirmware = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dOCRFirmware.VersionInformationType = VersionInformationType.OCRFirmware;
                dOCRFirmware.Version = deviceModel.OCRFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dOCRFirmware);
            }
            if (!string.IsNullOrEmpty(deviceModel.ECMFirmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dECMFirmware = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dECMFirmware.VersionInformationType = VersionInformationType.ECMFirmware;
                dECMFirmware.Version = deviceModel.ECMFirmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dECMFirmware);
            }
            if (!string.IsNullOrEmpty(deviceModel.OptionalCassette2Firmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dPF2K = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dPF2K.VersionInformationType = VersionInformationType.PF2AFirmware;
                dPF2K.Version = deviceModel.OptionalCassette2Firmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dPF2K);
            }
            if (!string.IsNullOrEmpty(deviceModel.OptionalCassette3Firmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dPF5K = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dPF5K.VersionInformationType = VersionInformationType.PF5AFirmware;
                dPF5K.Version = deviceModel.OptionalCassette3Firmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dPF5K);
            }
            if (!string.IsNullOrEmpty(deviceModel.OptionalCassette4Firmware))
            {
                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation dPF6K = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.VersionInformation();
                dPF6K.VersionInformationType = VersionInformationType.PF6AFirmware;
                dPF6K.Version = deviceModel.OptionalCassette4Firmware;
                deviceInfo.DeviceProperties.VersionInformation.Add(dPF6K);
            }

            // The display language is read live. Empty text and any text not in
            // DisplayLanguageConverter both default to English, so the indexer in the last branch
            // cannot throw KeyNotFoundException.
            string languageResult = controller.GetStringProperty(5035);
            if (string.IsNullOrEmpty(languageResult))
            {
                deviceInfo.DeviceProperties.DisplayLanguage = DisplayLanguage.English;
            }
            else if (!DisplayLanguageConverter.ContainsKey(languageResult))
            {
                deviceInfo.DeviceProperties.DisplayLanguage = DisplayLanguage.English;
            }
            else
            {
                deviceInfo.DeviceProperties.DisplayLanguage = DisplayLanguageConverter[languageResult];
            }
            // A time zone read from the device is used exactly as returned.
            int? timezoneResult = controller.GetIntegerProperty(5064);
            if (timezoneResult.HasValue)
            {
                deviceInfo.DeviceProperties.TimeZone = timezoneResult.Value;
            }
            else
            {
                // The fallback takes the host's UTC offset at the moment of the call and joins its
                // hours and minutes into one number. Example: +09:00 prints as "09:00:00", splits
                // into "09" and "00", and gives 900. -05:00 gives "-05" plus "00" = -500, and
                // +05:30 gives 530. Daylight saving on the host changes the result.
                TimeSpan t = TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow);
                string[] tZonegen = t.ToString().Split(':');
                deviceInfo.DeviceProperties.TimeZone = Convert.ToInt32(tZonegen[0] + tZonegen[1]);
            }
            // Input units and input info are two parallel lists read from the device. Each read is
            // tried on its own, and a failure or a result that is not a RequestResult leaves that
            // list null.
            ArrayList availableInputUnits = null;
            ArrayList availableInputInfo = null;
            try
            {
                RequestResult availableInputUnitResult = controller.GetProperty(5422) as RequestResult;
                if (availableInputUnitResult != null)
                {
                    availableInputUnits = availableInputUnitResult.VectorValue;
                }
            }
            catch (Exception)
            { }

            try
            {
                RequestResult inputInfoResult = controller.GetProperty(5400) as RequestResult;
                if (inputInfoResult != null)
                {
                    availableInputInfo = inputInfoResult.VectorValue;
                }
            }
            catch (Exception)
            { }

            // Input data counts as valid only when both lists exist and have the same length,
            // because later code pairs them by index. This flag gates the whole unit
            // configuration: with mismatched input lists, no toner, output, scanner, option kit or
            // application data is sent either.
            bool isValidInput = false;
            if (availableInputUnits == null || availableInputInfo == null)
            {
                isValidInput = false;
            }
            else if (availableInputUnits.Count != availableInputInfo.Count)
            {
                isValidInput = false;
            }
            else
            {
                isValidInput = true;
            }

            // Output options and output info are read the same way as the input lists. They are
            // used only when both exist and have equal length.
            ArrayList availableOutputOptions = null;
            ArrayList availableOutputInfo = null;
            
            try
            {
                RequestResult availableOutputResult = controller.GetProperty(5457) as RequestResult;
                if (availableOutputResult != null)
                {
                    availableOutputOptions = availableOutputResult.VectorValue;
                }
            }
            catch (Exception)
            { }

            try
            {
                RequestResult outputInfoResult = controller.GetProperty(5450) as RequestResult;
                if (outputInfoResult != null)
                {
                    availableOutputInfo = outputInfoResult.VectorValue;
                }
            }
            catch (Exception)
            { }

            // Unit configuration is built only when at least one toner container name is stored
            // and the input lists are valid. In every other case UnitConfiguration stays null.
            if (deviceModel.TonerContainerBlack != null || deviceModel.TonerContainerCyan != null || deviceModel.TonerContainerMagenta != null || deviceModel.TonerContaineYellow != null || deviceModel.TonerContainerWaste != null)
            {
                if (isValidInput)
                {
                    deviceInfo.DeviceProperties.UnitConfiguration = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.UnitConfiguration();

                    if (deviceModel.TonerContainerBlack != null || deviceModel.TonerContainerCyan != null || deviceModel.TonerContainerMagenta != null || deviceModel.TonerContaineYellow != null || deviceModel.TonerContainerWaste != null)
                    {
                        // Toner entries are added in the order black, magenta, cyan, yellow,
                        // waste, which differs from the consumables request. The test is for null
                        // only, so an empty name still adds an entry.
                        deviceInfo.DeviceProperties.UnitConfiguration.TonerInformation = new List<VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.TonerConfiguration>();

                        if (deviceModel.TonerContainerBlack != null)
                        {
                            VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.TonerConfiguration tonerInfoBlack = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.TonerConfiguration();
                            tonerInfoBlack.TonerType = VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum.TonerType.Black;
                            tonerInfoBlack.Name = deviceModel.TonerContainerBlack;
                            deviceInfo.DeviceProperties.UnitConfiguration.TonerInformation.Add(tonerInfoBlack);
                        }
                        if (deviceModel.TonerContainerMagenta != null)
                        {
                            VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.TonerConfiguration tonerInfoMagenta = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.TonerConfiguration();
                            tonerInfoMagenta.TonerType = VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum.TonerType.Magenta;
                            tonerInfoMagenta.Name = deviceModel.TonerContainerMagenta;
                            deviceInfo.DeviceProperties.UnitConfiguration.TonerInformation.Add(tonerInfoMagenta);
                        }
                        if (deviceModel.TonerContainerCyan != null)
                        {
                            VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.TonerConfiguration tonerInfoCyan = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.TonerConfiguration();
                            tonerInfoCyan.TonerType = VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum.TonerType.Cyan;
                            tonerInfoCyan.Name = deviceModel.TonerContainerCyan;
                            deviceInfo.DeviceProperties.UnitConfiguration.TonerInformation.Add(tonerInfoCyan);
                        }
                        if (deviceModel.TonerContaineYellow != null)
                        {
                            VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.TonerConfiguration tonerInfoYellow = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.TonerConfiguration();
                            tonerInfoYellow.TonerType = VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum.TonerType.Yellow;
                            tonerInfoYellow.Name = deviceModel.TonerContaineYellow;
                            deviceInfo.DeviceProperties.UnitConfiguration.TonerInformation.Add(tonerInfoYellow);
                        }
                        if (deviceModel.TonerContainerWaste != null)
                        {
                            VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.TonerConfiguration tonerInfoWaste = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.TonerConfiguration();
                            tonerInfoWaste.TonerType = VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum.TonerType.Waste;
                            tonerInfoWaste.Name = deviceModel.TonerContainerWaste;
                            deviceInfo.DeviceProperties.UnitConfiguration.TonerInformation.Add(tonerInfoWaste);
                        }

                    }

                    // Each output entry takes its Name from the option list and its AbsoluteName
                    // from the info value at the same position. For other brands that value may
                    // first be translated through the display table.
                    if (availableOutputOptions != null && availableOutputInfo != null && availableOutputOptions.Count == availableOutputInfo.Count)
                    {
                        deviceInfo.DeviceProperties.UnitConfiguration.OutputOptionInformation = new List<VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.OutputOptionInformation>();
                        
                        // A device without a stored OEM brand name takes the display lookup below.
                        // For this brand the raw info values are used directly as display names.
                        if(deviceModel.BrandName.ToUpper() == "JALROVIK" && deviceModel.OemBrandName?.ToUpper() == "JALROVIK")
                        {                           
                            // The typed foreach casts each ArrayList element to string. An element
                            // of any other type throws InvalidCastException, and nothing in this
                            // method catches it.
                            foreach (string option in availableOutputOptions)
                            {
                                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.OutputOptionInformation inputOption = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.OutputOptionInformation();
                                inputOption.Name = option;
                                int index = availableOutputOptions.IndexOf(option);
                                inputOption.AbsoluteName = availableOutputInfo[index].ToString();
                                deviceInfo.DeviceProperties.UnitConfiguration.OutputOptionInformation.Add(inputOption);
                            }
                        }
                        else
                        {
                            // The display table consists of two parallel lists. Property 6001
                            // supplies the keys matched against info values, and property 6000
                            // supplies the names used at the same positions. The input section
                            // below reads both properties again.
                            ArrayList availableOutputDisplayUnits = null;
                            try
                            {
                                RequestResult availableOutputDisplayResult = controller.GetProperty(6001) as RequestResult;
                                if (availableOutputDisplayResult != null)
                                {
                                    availableOutputDisplayUnits = availableOutputDisplayResult.VectorValue;
                                }
                            }
                            catch (Exception)
                            { }

                            ArrayList availableOutputDisplayInfo = null;
                            try
                            {
                                RequestResult outputDisplayInfoResult = controller.GetProperty(6000) as RequestResult;
                                if (outputDisplayInfoResult != null)
                                {
                                    availableOutputDisplayInfo = outputDisplayInfoResult.VectorValue;
                                }
                            }
                            catch (Exception)
                            { }
                            
                            foreach (string option in availableOutputOptions)
                            {
                                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.OutputOptionInformation inputOption = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.OutputOptionInformation();
                                inputOption.Name = option;
                                int index = availableOutputOptions.IndexOf(option);
                                // Example: with options ["A","B"] and info ["x","y"], option B is
                                // paired with "y". If the display keys contain "y" at position 3,
                                // AbsoluteName becomes the display info at position 3; otherwise
                                // it stays "y".
                                string availableOutputNC = availableOutputInfo[index].ToString();
                                if (availableOutputDisplayUnits != null)
                                {
                                    if (availableOutputDisplayUnits.Contains(availableOutputNC))
                                    {
                                        int displayIndex = availableOutputDisplayUnits.IndexOf(availableOutputNC);
                                        inputOption.AbsoluteName = availableOutputDisplayInfo[displayIndex].ToString();
                                    }
                                    else
                                    {
                                        inputOption.AbsoluteName = availableOutputNC;
                                    }
                                }
                                else
                                {
                                    inputOption.AbsoluteName = availableOutputNC;
                                }
                                deviceInfo.DeviceProperties.UnitConfiguration.OutputOptionInformation.Add(inputOption);
                            }
                        }
                    }

                    // Input units use the same pairing and display lookup as the outputs, based on
                    // the input lists whose lengths were already compared above.
                    if (availableInputUnits != null && availableInputInfo != null && availableInputUnits.Count == availableInputInfo.Count)
                    {
                        deviceInfo.DeviceProperties.UnitConfiguration.InputInformation = new List<VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.InputInformation>();

                        if (deviceModel.BrandName.ToUpper() == "JALROVIK" && deviceModel.OemBrandName?.ToUpper() == "JALROVIK")
                        {
                            foreach (string input in availableInputUnits)
                            {
                                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.InputInformation inputInfo = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.InputInformation();
                                inputInfo.Name = input;
                                int index = availableInputUnits.IndexOf(input);
                                inputInfo.AbsoluteName = availableInputInfo[index].ToString();
                                deviceInfo.DeviceProperties.UnitConfiguration.InputInformation.Add(inputInfo);
                            }
                        }
                        else
                        {
                            ArrayList availableInputDisplayUnits = null;
                            try
                            {
                                RequestResult availableInputDisplayResult = controller.GetProperty(6001) as RequestResult;
                                if (availableInputDisplayResult != null)
                                {
                                    availableInputDisplayUnits = availableInputDisplayResult.VectorValue;
                                }
                            }
                            catch (Exception)
                            { }

                            ArrayList availableInputDisplayInfo = null;
                            try
                            {
                                RequestResult inputDisplayInfoResult = controller.GetProperty(6000) as RequestResult;
                                if (inputDisplayInfoResult != null)
                                {
                                    availableInputDisplayInfo = inputDisplayInfoResult.VectorValue;
                                }
                            }
                            catch (Exception)
                            { }

                            foreach (string input in availableInputUnits)
                            {
                                VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.InputInformation inputInfo = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.InputInformation();
                                inputInfo.Name = input;

                                int index = availableInputUnits.IndexOf(input);
                                // The info value at the unit's position is the lookup key. When no
                                // display table could be read, it is sent unchanged as
                                // AbsoluteName.
                                string availableInputNC = availableInputInfo[index].ToString();
                                if (availableInputDisplayUnits != null)
                                {
                                    if (availableInputDisplayUnits.Contains(availableInputNC))
                                    {
                                        int displayIndex = availableInputDisplayUnits.IndexOf(availableInputNC);
                                        inputInfo.AbsoluteName = availableInputDisplayInfo[displayIndex].ToString();
                                    }
                                    else
                                    {
                                        inputInfo.AbsoluteName = availableInputNC;
                                    }
                                }
                                else
                                {
                                    inputInfo.AbsoluteName = availableInputNC;
                                }
                                deviceInfo.DeviceProperties.UnitConfiguration.InputInformation.Add(inputInfo);
                            }
                        }
                    }
                    // Exactly one scanner entry is added whenever unit configuration is built.
                    deviceInfo.DeviceProperties.UnitConfiguration.ScannerInformation = new List<VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.ScannerInformation>();
                    VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.ScannerInformation scannerInfo = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.ScannerInformation();

                    // A property the device does not answer reads as null and skips the ToLower
                    // call. Anything other than "yes" reports a flatbed "Table".
                    if (Convert.ToString(controller.GetStringProperty(5043))?.ToLower() == "yes")
                    {
                        // Name stays fixed, while AbsoluteName takes the controller's text. When
                        // that read is null or empty, AbsoluteName falls back to the same fixed
                        // name.
                        scannerInfo.Name = "Document Processor";
                        scannerInfo.AbsoluteName = controller.GetStringProperty(5051);
                        if (string.IsNullOrEmpty(scannerInfo.AbsoluteName))
                        {
                            scannerInfo.AbsoluteName = "Document Processor";
                        }
                        deviceInfo.DeviceProperties.UnitConfiguration.ScannerInformation.Add(scannerInfo);
                    }
                    else
                    {
                        scannerInfo.Name = "Table";
                        scannerInfo.AbsoluteName = "Table";
                        deviceInfo.DeviceProperties.UnitConfiguration.ScannerInformation.Add(scannerInfo);
                    }

                    // A single FunctionalityInformation holds all mapped option kits. It is added
                    // whenever the stored list has items, even if none of them map and its kit
                    // list ends up empty.
                    if (optionalFunctionsModel != null && optionalFunctionsModel.Count > 0)
                    {
                        deviceInfo.DeviceProperties.UnitConfiguration.FunctionalityInformation = new List<VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.FunctionalityInformation>();
                        VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.FunctionalityInformation functionInfo = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.FunctionalityInformation();
                        functionInfo.OptionKitInformation = new List<VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.OptionKitInformation>();
                        // A function type missing from OptionKitTypeConverter has no option kit
                        // type in the registration and is left out.
                        foreach (OptionalFunction function in optionalFunctionsModel.Where(f => OptionKitTypeConverter.ContainsKey(f.Type)))
                        {
                            VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.OptionKitInformation optionKitInformation = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.OptionKitInformation();
                            optionKitInformation.OptionKitType = OptionKitTypeConverter[function.Type];
                            // Any status other than Enabled or Disabled leaves OptionKitStatusType
                            // unset.
                            if (function.Status == StatusType.Enabled)
                            {
                                optionKitInformation.OptionKitStatusType = OptionKitStatusType.Enable;
                            }
                            else if (function.Status == StatusType.Disabled)
                            {
                                optionKitInformation.OptionKitStatusType = OptionKitStatusType.Disable;
                            }
                            functionInfo.OptionKitInformation.Add(optionKitInformation);
                        }
                        deviceInfo.DeviceProperties.UnitConfiguration.FunctionalityInformation.Add(functionInfo);
                    }
                    // Applications go into a second FunctionalityInformation entry, and the list
                    // is created here if the option kits did not create one.
                    // FunctionalityInformation can therefore hold zero, one or two entries.
                    if (appModel != null && appModel.Count > 0)
                    {
                        if (deviceInfo.DeviceProperties.UnitConfiguration.FunctionalityInformation == null)
                            deviceInfo.DeviceProperties.UnitConfiguration.FunctionalityInformation = new List<VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.FunctionalityInformation>();

                        VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.FunctionalityInformation functionInfo = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.FunctionalityInformation();
                        functionInfo.HYPASApplicationInformation = new List<VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.HYPASApplicationInformation>();
                        foreach (HyPASApplication app in appModel)
                        {
                            VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.HYPASApplicationInformation hyPASApp =
                                new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.HYPASApplicationInformation();
                            hyPASApp.Name = app.Name;
                            hyPASApp.ApplicationNumber = app.Id;
                            if (app.Status == HyPASStatus.Enabled)
                            {
                                hyPASApp.Status = ApplicationStatusType.Disabled;
                            }
                            else if (app.Status == HyPASStatus.Disabled)
                            {
                                hyPASApp.Status = ApplicationStatusType.Enabled;
                            }
                            hyPASApp.Version = app.Version;
                            functionInfo.HYPASApplicationInformation.Add(hyPASApp);
                        }
                        deviceInfo.DeviceProperties.UnitConfiguration.FunctionalityInformation.Add(functionInfo);
                    }
                }
            }

            // The network list is always attached. Whether the single entry is added depends on
            // the EtherMode check at the end.
            deviceInfo.DeviceProperties.NetworkInformation = new List<VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.NetworkInformation>();
            VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.NetworkInformation networkInformation = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.NetworkInformation();
            try
            {
                // The whole IPv4 block shares one try. A failing read keeps the fields already
                // assigned, leaves the later ones unset and discards the error.
                string ethernetModeValue = controller.GetStringProperty(10002);
                if (string.IsNullOrEmpty(ethernetModeValue))
                {
                    networkInformation.EtherMode = EtherModeType.Auto;
                }
                else if (!EtherModeConverter.ContainsKey(ethernetModeValue))
                {
                    networkInformation.EtherMode = EtherModeType.Auto;
                }
                else
                {
                    networkInformation.EtherMode = EtherModeConverter[ethernetModeValue];
                }
                // This host name is read live from the device and is separate from the stored
                // HostName in the unique information.
                networkInformation.HostName = controller.GetStringProperty(10003);
                networkInformation.IPV4 = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.IPV4();
                // IPv4 protocol is always reported On. DHCP and AutoIp are On only for text equal
                // to "on" in any casing, and Off for null, empty or any other text.
                networkInformation.IPV4.Protocol = OnOffType.On;
                if (string.IsNullOrEmpty(controller.GetStringProperty(10004)))
                {
                    networkInformation.IPV4.DHCP = OnOffType.Off;
                }
                else if (controller.GetStringProperty(10004).ToLower() == "on")
                {
                    networkInformation.IPV4.DHCP = OnOffType.On;
                }
                else
                {
                    networkInformation.IPV4.DHCP = OnOffType.Off;
                }
                if (string.IsNullOrEmpty(controller.GetStringProperty(10017)))
                {
                    networkInformation.IPV4.AutoIp = OnOffType.Off;
                }
                else if (controller.GetStringProperty(10017).ToLower() == "on")
                {
                    networkInformation.IPV4.AutoIp = OnOffType.On;
                }
                else
                {
                    networkInformation.IPV4.AutoIp = OnOffType.Off;
                }
                // Address fields are copied exactly as the controller returns them, nulls
                // included.
                networkInformation.IPV4.IPAddress = controller.GetStringProperty(10007);
                networkInformation.IPV4.SubNetMask = controller.GetStringProperty(10008);
                networkInformation.IPV4.DefaultGateway = controller.GetStringProperty(10009);
                networkInformation.IPV4.DomainName = controller.GetStringProperty(10010);
                networkInformation.IPV4.PrimaryDNSServer = controller.GetStringProperty(10012);
                networkInformation.IPV4.SecondaryDNSServer = controller.GetStringProperty(10013);
            }
            catch (Exception)
            {
            }

            try
            {
                // IPv6 is filled in its own try, so an IPv4 failure does not stop it. The IPV6
                // object is created first, so it is present even if a later read fails.
                networkInformation.IPV6 = new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.IPV6();
                // Protocol, RA and DHCP follow the IPv4 flag rule: only "on" in any casing means
                // On.
                if (string.IsNullOrEmpty(controller.GetStringProperty(10021)))
                {
                    networkInformation.IPV6.Protocol = OnOffType.Off;
                }
                else if (controller.GetStringProperty(10021).ToLower() == "on")
                {
                    networkInformation.IPV6.Protocol = OnOffType.On;
                }
                else
                {
                    networkInformation.IPV6.Protocol = OnOffType.Off;
                }

                if (string.IsNullOrEmpty(controller.GetStringProperty(10022)))
                {
                    networkInformation.IPV6.RA = OnOffType.Off;
                }
                else if (controller.GetStringProperty(10022).ToLower() == "on")
                {
                    networkInformation.IPV6.RA = OnOffType.On;
                }
                else
                {
                    networkInformation.IPV6.RA = OnOffType.Off;
                }
                if (string.IsNullOrEmpty(controller.GetStringProperty(10023)))
                {
                    networkInformation.IPV6.DHCP = OnOffType.Off;
                }
                else if (controller.GetStringProperty(10023).ToLower() == "on")
                {
                    networkInformation.IPV6.DHCP = OnOffType.On;
                }
                else
                {
                    networkInformation.IPV6.DHCP = OnOffType.Off;
                }
                networkInformation.IPV6.ManualIPAddress = controller.GetStringProperty(10029);
                // A non-null prefix length is parsed with int.Parse, so "64" gives 64. An empty or
                // non-numeric string throws FormatException, which the catch below swallows,
                // leaving the link-local address, gateway, domain and DNS fields unset.
                networkInformation.IPV6.ManualIPAddressPrefixLength = controller.GetStringProperty(10030) != null ?
                    int.Parse(controller.GetStringProperty(10030)) : null;
                networkInformation.IPV6.LinkLocalIPAddress = controller.GetStringProperty(10028);
                networkInformation.IPV6.DefaultGateway = controller.GetStringProperty(10034);
                networkInformation.IPV6.DomainName = controller.GetStringProperty(10024);
                networkInformation.IPV6.PrimaryDNSServer = controller.GetStringProperty(10026);
                networkInformation.IPV6.SecondaryDNSServer = controller.GetStringProperty(10027);

            }
            catch (Exception) { }

            // EtherMode is assigned first in the IPv4 block on every path that does not throw. The
            // entry, IPv6 data included, is kept only when EtherMode is non-null here.
            if (networkInformation.EtherMode != null)
            {
                deviceInfo.DeviceProperties.NetworkInformation.Add(networkInformation);
            }

            return new VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.DeviceRegistrationRequest
            {
                DeviceInfoForRegistration = deviceInfo
            };
        }

        /// <summary>
        /// A null counter is sent as 0. Convert.ToUInt32 checks the range: 4294967295 passes, while
        /// -1 or 4294967296 throw OverflowException to the caller.
        /// </summary>
        private uint GetCounterValue(Nullable<long> counterValue)
        {
            if (!counterValue.HasValue)
            {
                return 0;
            }
            return Convert.ToUInt32(counterValue.Value);
        }

        /// <summary>
        /// Looks up the status identifier and category for one alert in the embedded alert table.
        /// ConstructPostAlertModel copies the identifier text and casts the category number to
        /// AlertType.
        /// </summary>
        private AlertStatusIdentifierCategory GetStatusIdentifierBasedOnAlertCode(CurrentDeviceAlert alert)
        {
            // The alert table is 086's embedded resource. It is loaded again for every alert.
            // An entry matches only when all five fields (severity, training level, group,
            // location and code) equal the alert's values. If several entries match, the first one
            // in document order is used. Each of those elements must hold an integer, or the
            // explicit (int) cast throws.
            XElement foundItem = XDocument.Load(typeof(AlertStatusIdentifierCategory).Assembly.GetManifestResourceStream(ALERTSTATUSINDETIFIERXMLFILE))
                .Descendants("alert")
                .Where(item => (int)item.Element("severity_level") == (int)alert.SeverityLevel &&
                (int)item.Element("training_level") == (int)alert.TrainingLevel &&
                (int)item.Element("group") == (int)alert.Group &&
                (int)item.Element("location") == (int)alert.Location &&
                (int)item.Element("code") == (int)alert.Code).ToList().FirstOrDefault();
            // An alert that no entry names goes with no status identifier and category NORMAL.
            if (foundItem == null)
            {
                return new AlertStatusIdentifierCategory { Category = (int)VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition.Enum.AlertType.NORMAL };
            }
            // On a match, both statusIdentifier and category must exist as child elements, and
            // category must parse as an integer through Convert.ToInt32.
            return new AlertStatusIdentifierCategory
            {
                StatusIdentifier = foundItem.Element("statusIdentifier").Value.ToString(),
                Category = Convert.ToInt32(foundItem.Element("category").Value)
            };
        }

        /// <summary>
        /// Directory of the assembly that contains this class, taken from its CodeBase URI.
        /// UriBuilder exposes the path part, UnescapeDataString turns escapes such as %20 back into
        /// characters, and GetDirectoryName drops the file name.
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                UriBuilder uri = new UriBuilder(typeof(GatewayDeviceRegistrationWorkerService).GetTypeInfo().Assembly.CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
        }
    }
}

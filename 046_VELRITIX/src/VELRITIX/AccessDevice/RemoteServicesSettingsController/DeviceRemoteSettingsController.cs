using System;
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.RemoteServicesSettingsController.Models;
using VELRITIX.Utility.DomainModel;
using VELRITIX.Utility.DomainModel.Device;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.RemoteServicesSettingsController.Exceptions;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using RemoteServicesModelCatalog;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.RESULT_CODE_TYPE;
using ON_OFF_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.ON_OFF_TYPE;

namespace VELRITIX.AccessDevice.RemoteServicesSettingsController
{
    /// <summary>
    /// The device remote settings controller.
    /// </summary>
    public class DeviceRemoteSettingsController : 
        IDeviceRemoteSettingsController
    {
        /// <summary>
        /// A single static logger serves every instance of the controller, including the static
        /// GetController and CheckSupportedModel.
        /// </summary>
        private static readonly Microsoft.Extensions.Logging.ILogger Logger = OBROVIK.Utility.Common.Log.Logger.Create<DeviceRemoteSettingsController>();

        /// <summary>
        /// Lower bound, in milliseconds, applied to the Timeout of each SOAP service this class
        /// creates. A configured SoapTimeout of 10000 is raised to 30000, while 45000 is kept as it
        /// is.
        /// </summary>
        private const int MinimumSoapTimeout = 30000;     //30 sec

        /// <summary>
        /// The field initializer builds one service, and the constructor then replaces it with a
        /// second instance that gets the device URL and timeout. Every request in this class goes
        /// through the constructor's instance.
        /// </summary>
        private readonly IDeviceSettingService _deviceSettingService = new DeviceSettingService();
        /// <summary>
        /// Model name passed by GetController. The getters and mappers use it to look up capability
        /// flags in the catalog on each call.
        /// </summary>
        private readonly string _modelName;
        /// <summary>
        /// Catalog entry fetched once at construction. GetModel returns it, while other methods
        /// look the model up again through GetRemoteServicesModel.
        /// </summary>
        private readonly RemoteServicesModel _remoteServicesModel;
        /// <summary>
        /// Supplies the device Uri that is spliced into each service URL, and the SoapTimeout that
        /// is clamped to MinimumSoapTimeout.
        /// </summary>
        private readonly SoapParams _soapParams;
        /// <summary>
        /// Performs the actual authentication for Login. It is created once per controller for this
        /// model.
        /// </summary>
        private readonly ILoginController _loginController;
        /// <summary>
        /// Token of the current session, with null meaning no session. Login requests a token only
        /// while this is null, and a successful Logout resets it to null.
        /// </summary>
        private USERTOKEN_ENTRY _userToken;
        /// <summary>
        /// Backing field for IsDataChanged. This class only stores it for callers.
        /// </summary>
        private bool _isDataChanged = false;
        private readonly bool _isSNMP;
        /// <summary>
        /// Set by the constructor from the login credentials. When true, GetRemoteOperationValue
        /// skips the device query and GetRemoteOperationValueBy leaves its fields unset.
        /// </summary>
        private bool _isRemoteOperation = false;

        /// <summary>
        /// Private constructor
        /// </summary>
        /// <param name="modelName"></param>
        /// <param name="adapterParams"></param>
        private DeviceRemoteSettingsController(string modelName, AdaptorParams adapterParams)
        {
            Logger.LogDebug($"DeviceRemoteSettingsController(): Model name = '{modelName}'");
            // This constructor is reached only through GetController, which already rejects blank
            // names. The check still raises ModelNotSupported for a null or empty name.
            if (string.IsNullOrEmpty(modelName))
            {
                throw new RemoteSettingsControllerException(ErrorCode.ModelNotSupported, "DeviceRemoteSettingsController(): Model name is not specified");
            }
            _modelName = modelName;
            _remoteServicesModel = ModelCatalogProvider.GetInstance().GetCatalog().GetModel(modelName);
            _soapParams = adapterParams.AdaptorSoapParams;
            // The login controller is built from the same adaptor parameters and model name, so
            // its credentials are the ones checked below for remote-operation mode.
            _loginController = VELRITIX.AccessDevice.DeviceController.LoginController.LoginController.GetLoginController(adapterParams, modelName, string.Empty);
            _deviceSettingService = new DeviceSettingService();
            // The generated service carries a fixed default host and port in its Url. Replacing
            // that prefix with the configured Uri points requests at the device. If the prefix is
            // absent, Replace leaves the Url unchanged.
            _deviceSettingService.Url = _deviceSettingService.Url.Replace("http://127.0.0.1:9090", _soapParams.Uri);
            // The timeout is taken from the SOAP parameters and then clamped: a value under 30000
            // ms becomes 30000, and anything higher is kept.
            _deviceSettingService.Timeout = _soapParams.SoapTimeout;
            if (_deviceSettingService.Timeout < MinimumSoapTimeout)
                _deviceSettingService.Timeout = MinimumSoapTimeout;
            // The null-conditional chain yields null when login parameters are missing. The
            // comparison below is then false, and remote-operation mode stays off.
            var temp = adapterParams?.AdaptorLoginParams?.UserAccessLogin;
            // Both the login name and the password must equal the same fixed string, compared in
            // lower case, for the controller to switch into remote-operation mode.
            if (temp?.ToLower() == "rsadmin")
            {
                temp = adapterParams?.AdaptorLoginParams?.UserAccessPassword;
                if (temp?.ToLower() == "rsadmin")
                {
                    // The value is set through the private property, but the getter and the mapper
                    // read the backing field directly.
                    IsRemoteOperation = true;
                }
            }

            Logger.LogDebug("DeviceRemoteSettingsController(): Controller is created for " + _modelName);
        }

        /// <summary>
        /// Gets the controller.
        /// </summary>
        /// <param name="deviceAdaptorParams">Remote services adapter parameters</param>
        /// <returns>Controller</returns>
        public static IDeviceRemoteSettingsController GetController(DeviceAdaptorParams deviceAdaptorParams)
        {
            // A null argument is logged and reported as ArgumentNullException before any catalog
            // or network work begins.
            if (deviceAdaptorParams == null)
            {
                Logger.LogError("GetController(): Device adapter parameters are not specified");
                throw new ArgumentNullException("deviceAdaptorParams");
            }

            // BaseModelName wins whenever it is non-null. ModelName is used only when
            // BaseModelName is null, so an empty BaseModelName is kept and then rejected by the
            // whitespace check.
            var modelName = deviceAdaptorParams.BaseModelName ?? deviceAdaptorParams.ModelName;
            // Whitespace-only names are rejected here with ModelNotSupported, which is stricter
            // than the constructor's null-or-empty check.
            if (string.IsNullOrWhiteSpace(modelName))
            {
                Logger.LogError("GetController(): Model name is not specified");
                throw new RemoteSettingsControllerException(ErrorCode.ModelNotSupported, "GetController(): Model name is not specified");
            }

            // AdaptorParams wraps the device parameters and exposes the SOAP and login parameters
            // the constructor reads.
            var adapterParams = new AdaptorParams(deviceAdaptorParams);
            return new DeviceRemoteSettingsController(modelName, adapterParams);
        }

        /// <summary>
        /// A plain flag kept for callers. No get or set method in this class reads or writes it.
        /// </summary>
        public bool IsDataChanged
        {
            get => _isDataChanged;
            set => _isDataChanged = value;
        }

        public bool IsSNMP
        {
            get => _isSNMP;
        }

        /// <summary>
        /// Private wrapper over _isRemoteOperation. Only the constructor writes through it.
        /// </summary>
        private bool IsRemoteOperation
        {
            get => _isRemoteOperation;
            set => _isRemoteOperation = value;
        }

        /// <summary>
        /// Get Remote Services specific model
        /// </summary>
        /// <returns>Device remote settings model</returns>
        public RemoteServicesModel GetModel()
        {
            // Returns the instance cached at construction rather than querying the catalog again.
            Logger.LogDebug("GetModel(): Started");
            return _remoteServicesModel;
        }

        /// <summary>
        /// Logins this instance.
        /// </summary>
        /// <exception cref="System.Exception"></exception>
        private void Login()
        {
            // Login is a no-op while a token exists, so callers that need a new session must clear
            // the token first; Relogin does this through Logout.
            Logger.LogDebug("Login(): Started");

            if (_userToken == null)
            {
                {
                    try
                    {
                        var res = _loginController.Login(true);
                        // Only a Success result stores the token. Every other result code clears
                        // the token and raises AuthenticationFailed with a message meant for the
                        // user.
                        if (res.ResultCode == LoginResult.LoginResultCodeType.Success)
                            _userToken = res.UserToken;
                        else
                        {
                            _userToken = null;
                            Logger.LogDebug($"Login(): Failed with because of {res.ResultCode}");
                            throw new RemoteSettingsControllerException(ErrorCode.AuthenticationFailed, "Authentication failed. Verify the User list user name and password in Communication Settings and try again.");
                        }
                    }
                    catch (Exception e)
                    {
                        // This catch also receives the AuthenticationFailed thrown just above.
                        // Because that is already a RemoteSettingsControllerException,
                        // ConvertException hands it back unchanged.
                        Logger.LogError(e, "Login(): Exception occurred:");
                        // Clearing the token on any failure makes the next Login try again rather
                        // than reuse a partial session.
                        _userToken = null;
                        throw ConvertException(e);
                    }
                }
            }
        }
        /// <summary>
        /// Logouts this instance.
        /// </summary>
        /// <exception cref="System.Exception"></exception>
        private void Logout()
        {
            // Logout contacts the device only when a token is held. With no token it just ensures
            // the field is null.
            Logger.LogDebug("Logout(): Started");

            if (_userToken != null)
            {
                {
                    try
                    {
                        if (_userToken != null)
                        {
                            // A separate authentication service is built for each logout, with the
                            // same URL rewrite and timeout clamp the constructor applies to the
                            // setting service.
                            var authenticationAuthorizationService = new AuthenticationAuthorizationService();
                            authenticationAuthorizationService.Url = authenticationAuthorizationService.Url.Replace("http://127.0.0.1:9090", _soapParams.Uri);
                            authenticationAuthorizationService.Timeout = _soapParams.SoapTimeout;
                            if (authenticationAuthorizationService.Timeout < MinimumSoapTimeout)
                                authenticationAuthorizationService.Timeout = MinimumSoapTimeout;
                            var request = new logout_systemRequest
                            {
                                usertoken = _userToken
                            };

                            // The reply to logout_system is not inspected. Reaching the next
                            // statement is treated as a successful logout.
                            authenticationAuthorizationService.logout_system(request);
                        }
                    }
                    catch (Exception e)
                    {
                        // A failed logout is converted and rethrown. The throw skips the reset
                        // below, so the old token stays in the field.
                        Logger.LogError(e, "Logout(): Exception occurred:");
                        throw ConvertException(e);
                    }
                }
            }

            // Runs after a successful logout or when there was no token, leaving the controller
            // with no session.
            _userToken = null;
        }
        /// <summary>
        /// Relogins this instance.
        /// </summary>
        private void Relogin()
        {
            // Logout runs first so that Login, which works only on a null token, always opens a
            // new session. A token left from an earlier call is ended on the device before the new
            // one is obtained.
            Logger.LogDebug("Relogin(): Started");

            Logout();
            Login();
        }

        /// <summary>
        /// Get current value of the Remote Services functional settings.
        /// </summary>
        public RemoteServices GetSettingsValue()
        {
            Logger.LogDebug("GetSettingsValue(): Started");

            // Pre-created so the mapper fills this instance. On failure the method throws, so this
            // value is not returned.
            var result = new RemoteServices();

            try
            {
                // Every public operation opens and closes its own session, so no session outlives
                // a single call.
                Relogin();
                // The setting service sends this token with its requests. It must be copied after
                // Relogin, because Relogin replaces the token.
                _deviceSettingService.UserToken = _userToken;
                var request = new get_system_settingRequest
                {
                    type = SYSTEM_SETTING_ENTRY_TYPE.remote_maintenance_setting
                };
                var response = _deviceSettingService.get_system_setting(request);
                Logger.LogDebug($"GetSettingsValue(): res.result = {response.result}");
                // Any result other than normal throws here, before the response's information part
                // is read.
                HandleResult(response.result);
                // Maps the remote maintenance entry onto the model. The mapper may throw
                // UnexpectedResponse, which the catch below passes through unchanged.
                result = GetRemoteServicesValueBy(response.information.remote_maintenance_setting, result);
            }
            catch (Exception e)
            {
                Logger.LogError(e, "GetSettingsValue(): Exception occurred:");
                // Errors are converted and rethrown, so callers get a
                // RemoteSettingsControllerException with an ErrorCode.
                throw ConvertException(e);
            }
            finally
            {
                // Runs on success and on failure. If Logout itself throws here, that exception
                // replaces the one already in flight.
                Logout();
            }

            return result;
        }

        /// <summary>
        /// Get AI Diagnostic service settings.
        /// </summary>
        public AIDiagnosticService GetAIDiagnosticServiceValue()
        {
            Logger.LogDebug("GetAIDiagnosticServiceValue(): Started");

            // Returned unchanged when the model lacks AI diagnostic support, so callers cannot
            // tell an unsupported model from a device that reported nothing.
            var result = new AIDiagnosticService();

            try
            {
                // The session is opened even for models where no request follows, so an
                // unsupported model still costs a login and a logout.
                Relogin();
                _deviceSettingService.UserToken = _userToken;
                var request = new get_system_settingRequest();
                // Capability flags are read from the catalog on each call, not from the cached
                // _remoteServicesModel.
                var model = GetRemoteServicesModel(_modelName);

                // The request type is assigned only inside this branch. For unsupported models the
                // request object is built but never sent.
                if (model.AIDiagnosticServiceSupport)
                {
                    request.type = SYSTEM_SETTING_ENTRY_TYPE.ai_diagnostic_service_setting;
                    var response = _deviceSettingService.get_system_setting(request);
                    Logger.LogDebug($"GetAIDiagnosticServiceValue(): res.result = {response.result}");
                    HandleResult(response.result);
                    result = GetAIDiagnosticServiceValueBy(response.information.ai_diagnostic_service_setting, result);
                }
            }
            catch (Exception e)
            {
                // Unlike GetSettingsValue, this getter swallows every error and returns an empty
                // model. Only the log records the failure.
                result = new AIDiagnosticService();
                Logger.LogError(e, "GetAIDiagnosticServiceValue(): Exception occurred:");
            }
            finally
            {
                // Logout still runs, and an exception from it escapes even though the body's
                // errors were swallowed.
                Logout();
            }

            return result;
        }

        /// <summary>
        /// Get DORDALIX Communication Protocol service settings.
        /// </summary>
        public DORDALIXCommunicationProtocolServices GetDORDALIXCommunicationProtocolServiceValue()
        {
            Logger.LogDebug("GetDORDALIXCommunicationProtocolServiceValue(): Started");

            var result = new DORDALIXCommunicationProtocolServices();

            try
            {
                Relogin();
                _deviceSettingService.UserToken = _userToken;
                // The DORDALIX setting is read through the network-setting call, not the
                // system-setting call used by the other getters.
                var request = new get_network_settingRequest();
                var model = GetRemoteServicesModel(_modelName);

                // Only models flagged for DORDALIX support query the device. Other models get the
                // empty model created above.
                if (model.DORDALIXCommunicationProtocolServiceSupport)
                {
                    request.type = NETWORK_SETTING_ENTRY_TYPE.dordalix;
                    var response = _deviceSettingService.get_network_setting(request);
                    Logger.LogDebug($"GetDORDALIXCommunicationProtocolServiceValue(): res.result = {response.result}");
                    HandleResult(response.result);
                    result = GetDORDALIXCommunicationProtocolServiceValueBy(response.information.dordalix, result);
                }
            }
            catch (Exception e)
            {
                // Errors are swallowed in the same way as in the AI diagnostic getter, and a fresh
                // empty model is returned.
                result = new DORDALIXCommunicationProtocolServices();
                Logger.LogError(e, "GetDORDALIXCommunicationProtocolServiceValue(): Exception occurred:");
            }
            finally
            {
                Logout();
            }

            return result;
        }

        /// <summary>
        /// Get Remote Operation settings(from Settings).
        /// </summary>
        public RemoteOperation GetRemoteOperationValue()
        {
            Logger.LogDebug("GetSettingsRemoteOperationValue(): Started");

            var result = new RemoteOperation();

            try
            {
                Relogin();
                _deviceSettingService.UserToken = _userToken;
                var request = new get_system_settingRequest();
                var model = GetRemoteServicesModel(_modelName);

                // The device is queried only when the model supports remote operation and the
                // controller is not in remote-operation mode. In every other case an empty
                // RemoteOperation is returned.
                if (model.RemoteOperationSupport && !_isRemoteOperation)
                {
                    request.type = SYSTEM_SETTING_ENTRY_TYPE.remote_maintenance_internet_setting;
                    var response = _deviceSettingService.get_system_setting(request);
                    Logger.LogDebug($"GetSettingsRemoteOperationValue(): res.result = {response.result}");
                    HandleResult(response.result);
                    result = GetRemoteOperationValueBy(response.information.remote_maintenance_internet_setting, result);
                }
                else
                {
                    result = new RemoteOperation();
                }
            }
            catch (Exception e)
            {
                // Failures are logged and replaced by an empty model instead of being rethrown.
                result = new RemoteOperation();
                Logger.LogError(e, "GetSettingsRemoteOperationValue(): Exception occurred:");
            }
            finally
            {
                Logout();
            }

            return result;
        }
        /// <summary>
        /// Get current value of the Proxy Settings functional settings.
        /// </summary>
        public ProxySettings GetProxySettingsValue()
        {
            Logger.LogDebug("GetSettingsValue(): Started");
            // Starts as null. GetProxyValueBy creates the ProxySettings instance itself, so the
            // result is non-null whenever the mapper returns.
            ProxySettings result = null;

            try
            {
                Relogin();
                _deviceSettingService.UserToken = _userToken;
                // The proxy settings come from the network-setting call with the http_proxy entry
                // type.
                var request = new get_network_settingRequest
                {
                    type = NETWORK_SETTING_ENTRY_TYPE.http_proxy
                };
                var response = _deviceSettingService.get_network_setting(request);
                Logger.LogDebug($"GetSettingsValue(): res.result = {response.result}");
                HandleResult(response.result);
                // The mapper fills fields only for models flagged with SupportsProxySettings.
                // Other models get a ProxySettings with default values.
                result = GetProxyValueBy(response.information.http_proxy, result);
            }
            catch (Exception e)
            {
                Logger.LogError(e, "GetSettingsValue(): Exception occurred:");
                // Unlike several other getters, proxy read failures are rethrown after conversion.
                throw ConvertException(e);
            }
            finally
            {
                Logout();
            }

            return result;
        }

        /// <summary>
        /// Updates Remote Services settings.
        /// </summary>
        /// <param name="settingsValue">New settings VALUE</param>
        public bool SetSettingsValue(RemoteServices settingsValue)
        {
            Logger.LogDebug("SetSettingsValue(): Started");

            try
            {

                Relogin();
                _deviceSettingService.UserToken = _userToken;
                // Every setter sends type USER_SETTING. The information entry built by the
                // matching GetSecurityValueBy overload contains only the sub-entry for the setting
                // being written.
                var request = new set_system_settingRequest
                {
                    type = SYSTEM_SETTING_ENTRY_TYPE.USER_SETTING,
                    information = GetSecurityValueBy(settingsValue)
                };
                var response = _deviceSettingService.set_system_setting(request);
                Logger.LogDebug($"SetSettingsValue(): res.result = {response.result}");
                HandleResult(response.result);
            }
            catch (Exception e)
            {
                Logger.LogError(e, "SetSettingsValue(): Exception occurred:");
                throw ConvertException(e);
            }
            finally
            {
                Logout();
            }

            Logger.LogDebug("SetSettingsValue(): Finished");

            // The method returns true or throws, so false is never returned.
            return true;
        }

        /// <summary>
        /// Updates Remote Services Ai diagnostic service settings.
        /// </summary>
        /// <param name="aiDiagnosticServiceValue">New settings Ai diagnostic service VALUE</param>
        public bool SetAIDiagnosticServiceValue(AIDiagnosticService aiDiagnosticServiceValue)
        {
            Logger.LogDebug("SetAIDiagnosticServiceValue(): Started");

            try
            {
                Relogin();
                _deviceSettingService.UserToken = _userToken;
                // The same system-setting call as SetSettingsValue is used, but the entry built by
                // the overload fills only ai_diagnostic_service_setting.
                var request = new set_system_settingRequest();
                request.type = SYSTEM_SETTING_ENTRY_TYPE.USER_SETTING;
                request.information = GetSecurityValueBy(aiDiagnosticServiceValue);
                var response = _deviceSettingService.set_system_setting(request);
                Logger.LogDebug($"SetAIDiagnosticServiceValue(): res.result = {response.result}");
                HandleResult(response.result);
            }
            catch (Exception e)
            {
                Logger.LogError(e, "SetAIDiagnosticServiceValue(): Exception catch:");
                throw ConvertException(e);
            }
            finally
            {
                Logout();
            }

            Logger.LogDebug("SetAIDiagnosticServiceValue(): Finished");

            return true;
        }

        /// <summary>
        /// Updates Remote Services DORDALIX Communication Protocol service settings.
        /// </summary>
        /// <param name="dordalixCommunicationProtocolServiceValue">New settings dordalix communication protocol service VALUE</param>
        public bool SetDORDALIXCommunicationProtocolServiceValue(DORDALIXCommunicationProtocolServices dordalixCommunicationProtocolServiceValue)
        {
            Logger.LogDebug("SetDORDALIXCommunicationProtocolServiceValue(): Started");

            try
            {
                Relogin();
                _deviceSettingService.UserToken = _userToken;
                // DORDALIX values are written through set_network_setting, matching the
                // network-setting call that reads them.
                var request = new set_network_settingRequest();
                request.type = NETWORK_SETTING_ENTRY_TYPE.USER_SETTING;
                request.information = GetSecurityValueBy(dordalixCommunicationProtocolServiceValue);
                var response = _deviceSettingService.set_network_setting(request);
                Logger.LogDebug($"SetDORDALIXCommunicationProtocolServiceValue(): res.result = {response.result}");
                HandleResult(response.result);
            }
            catch (Exception e)
            {
                Logger.LogError(e, "SetDORDALIXCommunicationProtocolServiceValue(): Exception catch:");
                throw ConvertException(e);
            }
            finally
            {
                Logout();
            }

            Logger.LogDebug("SetDORDALIXCommunicationProtocolServiceValue(): Finished");

            return true;
        }

        /// <summary>
        /// Updates Remote Services Remote Operation settings.
        /// </summary>
        /// <param name="settingsValue">New settings Remote Operation VALUE</param>
        public bool SetRemoteOperationValue(RemoteOperation settingsValue)
        {
            Logger.LogDebug("SetSettingsRemoteOperationValue(): Started");

            try
            {
                Relogin();
                _deviceSettingService.UserToken = _userToken;
                // The overload called below fills the remote operation fields only when the model
                // supports remote operation. Otherwise an empty entry is sent.
                var request = new set_system_settingRequest();
                request.type = SYSTEM_SETTING_ENTRY_TYPE.USER_SETTING;
                request.information = GetSecurityValueBy(settingsValue);
                var response = _deviceSettingService.set_system_setting(request);
                Logger.LogDebug($"SetSettingsRemoteOperationValue(): res.result = {response.result}");
                HandleResult(response.result);
            }
            catch (Exception e)
            {
                Logger.LogError(e, "SetSettingsRemoteOperationValue(): Exception catch:");
                throw ConvertException(e);
            }
            finally
            {
                Logout();
            }

            Logger.LogDebug("SetSettingsRemoteOperationValue(): Finished");

            return true;
        }

        /// <summary>
        /// Updates Remote Services proxy settings.
        /// </summary>
        /// <param name="settingsValue">New settings proxy VALUE</param>
        public bool SetProxySettingsValue(ProxySettings settingsValue)
        {
            Logger.LogDebug("SetSettingsValue(): Started");

            try
            {
                Relogin();
                _deviceSettingService.UserToken = _userToken;
                // Proxy values are written through set_network_setting with an entry whose
                // http_proxy part is filled from the model.
                var request = new set_network_settingRequest
                {
                    type = NETWORK_SETTING_ENTRY_TYPE.USER_SETTING,
                    information = GetSecurityValueBy(settingsValue)
                };
                var response = _deviceSettingService.set_network_setting(request);
                Logger.LogDebug($"SetSettingsValue(): res.result = {response.result}");
                HandleResult(response.result);
            }
            catch (Exception e)
            {
                Logger.LogError(e, "SetSettingsValue(): Exception occurred:");
                throw ConvertException(e);
            }
            finally
            {
                Logout();
            }

            Logger.LogDebug("SetSettingsValue(): Finished");

            return true;
        }

        /// <summary>
        /// Fills the model from the device's remote maintenance entry. For each value the device
        /// sends, a missing Specified flag counts as a malformed reply and raises
        /// UnexpectedResponse.
        /// </summary>
        private RemoteServices GetRemoteServicesValueBy(REMOTE_MAINTENANCE_SETTING_ENTRY maintenanceSettingEntry, RemoteServices result)
        {
            // A null model is replaced, so callers may pass null and use the returned instance.
            if (result == null)
            {
                result = new RemoteServices();
            }

            Logger.LogDebug("GetRemoteServicesValueBy(): Started");

            // An absent value leaves the model field as it was. A present value must carry its
            // Specified flag.
            if (maintenanceSettingEntry.remote_maintenance_mode != null)
            {
                if (!maintenanceSettingEntry.remote_maintenance_modeSpecified)
                {
                    throw new RemoteSettingsControllerException(ErrorCode.UnexpectedResponse,
                            "Unexpected response from the device.");
                }

                result.RemoteServicesEnable = GetBoolBy(maintenanceSettingEntry.remote_maintenance_mode);
            }

            // Connection-mode fields are read only for models whose catalog entry sets
            // ConnectionModeSupport. For other models they stay at their existing values.
            if (GetRemoteServicesModel(_modelName).ConnectionModeSupport)
            {
                if (maintenanceSettingEntry.connect_mode != null)
                {
                    if (!maintenanceSettingEntry.connect_modeSpecified)
                    {
                        throw new RemoteSettingsControllerException(ErrorCode.UnexpectedResponse,
                                "Unexpected response from the device.");
                    }

                    // Manage and Monitor map to the same-named domain values. Any other device
                    // value leaves ConnectionMode unchanged.
                    if (maintenanceSettingEntry.connect_mode ==
                        REMOTE_MAINTENANCE_CONNECT_TYPE.Manage)
                    {
                        result.ConnectionMode = ConnectionModeType.Manage;
                    }
                    else if (maintenanceSettingEntry.connect_mode ==
                             REMOTE_MAINTENANCE_CONNECT_TYPE.Monitor)
                    {
                        result.ConnectionMode = ConnectionModeType.Monitor;
                    }
                }

                if (maintenanceSettingEntry.connect_mode_switch_setting != null)
                {
                    if (!maintenanceSettingEntry.connect_mode_switch_settingSpecified)
                    {
                        throw new RemoteSettingsControllerException(ErrorCode.UnexpectedResponse,
                            "Unexpected response from the device.");
                    }

                    result.ExpirationTimeSetting = GetBoolBy(maintenanceSettingEntry.connect_mode_switch_setting);
                }

                if (maintenanceSettingEntry.connect_mode_switch_time != null)
                {
                    if (!maintenanceSettingEntry.connect_mode_switch_timeSpecified)
                    {
                        throw new RemoteSettingsControllerException(ErrorCode.UnexpectedResponse,
                            "Unexpected response from the device.");
                    }

                    // The switch time is copied without conversion or range checks.
                    result.ExpirationTime = maintenanceSettingEntry.connect_mode_switch_time;
                }
            }

            if (GetRemoteServicesModel(_modelName).ServerCertificationSupport)
            {
                // Here a missing Specified flag is not an error: ServerCertification is set to
                // null explicitly, unlike the other fields, which throw.
                if (!maintenanceSettingEntry.http_certificate_validation_modeSpecified)
                {
                    result.ServerCertification = null;
                }
                else
                {
                    OnOffType targetpOnOffType;
                    // Values map by enum member name, case-sensitively, because ignoreCase is
                    // false. A SOAP value whose name has no match in OnOffType leaves
                    // ServerCertification unchanged.
                    if (Enum.TryParse(maintenanceSettingEntry.http_certificate_validation_mode.ToString(), false, out targetpOnOffType))
                    {
                        result.ServerCertification = targetpOnOffType;
                    }
                }

                // When the nested validation entry is present, both its verification and its
                // revocation value must carry Specified flags, or the whole read fails.
                if (maintenanceSettingEntry.certificate_validation_setting != null)
                {
                    if (maintenanceSettingEntry.certificate_validation_setting.certificate_verificationSpecified == false)
                    {
                        throw new RemoteSettingsControllerException(ErrorCode.UnexpectedResponse,
                        "Unexpected response from the device.");
                    }
                    ServerCertificationType cureentCertificationMode;
                    SERVER_CERTIFICATION_TYPE responeCertificationMode;
                    responeCertificationMode = maintenanceSettingEntry.certificate_validation_setting.certificate_verification;
                    // The one-argument-out TryParse overload is also case-sensitive. A name with
                    // no matching ServerCertificationType member leaves the field unchanged.
                    if (Enum.TryParse(responeCertificationMode.ToString(), out cureentCertificationMode))
                    {
                        result.ServerAutoCertification = cureentCertificationMode;
                    }

                    if (maintenanceSettingEntry.certificate_validation_setting.user_revocation_modeSpecified == false)
                    {
                        throw new RemoteSettingsControllerException(ErrorCode.UnexpectedResponse,
                        "Unexpected response from the device.");
                    }

                    RevocationType targetRococationType;
                    // Revocation maps by name in the same way, with unmatched names skipped.
                    if (Enum.TryParse(maintenanceSettingEntry.certificate_validation_setting.user_revocation_mode.ToString(), out targetRococationType))
                    {
                        result.Revocation = targetRococationType;
                    }

                    // Each signing hash whose name parses as a HashType is appended to
                    // result.Hash, and unmatched names are dropped. Any exception while walking or
                    // adding, such as from the Hash list, is reported as UnexpectedResponse.
                    if (maintenanceSettingEntry.certificate_validation_setting.certificate_signing != null)
                    {
                        try
                        {
                            foreach (var hashMode in maintenanceSettingEntry.certificate_validation_setting.certificate_signing)
                            {
                                HashType targetHashType;
                                if (Enum.TryParse(hashMode.ToString(), out targetHashType))
                                {
                                    result.Hash.Add(targetHashType);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Logger.LogDebug("GetRemoteServicesValueBy(): ", e);
                            throw new RemoteSettingsControllerException(ErrorCode.UnexpectedResponse,
                                "Unexpected response from the device.");
                        }

                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same pattern as the other readers: an absent mode is skipped, and a present mode without
        /// its Specified flag throws. The on/off value becomes a bool through GetBoolBy.
        /// </summary>
        private AIDiagnosticService GetAIDiagnosticServiceValueBy(AI_DIAGNOSTIC_SERVICE_SETTING_ENTRY aiDiagnosticServiceEntry, AIDiagnosticService result)
        {
            if (result == null)
            {
                result = new AIDiagnosticService();
            }

            Logger.LogDebug("DeviceRemoteSettingsController.GetAIDiagnosticServiceValueBy(): Started");

            if (aiDiagnosticServiceEntry.mode != null)
            {
                if (!aiDiagnosticServiceEntry.modeSpecified)
                {
                    throw new RemoteSettingsControllerException(ErrorCode.UnexpectedResponse,
                            "Unexpected response from the device.");
                }

                result.aiDiagnosticService = GetBoolBy(aiDiagnosticServiceEntry.mode);
            }

            return result;
        }

        /// <summary>
        /// Maps the remote maintenance internet entry onto RemoteOperation. Both fields are skipped
        /// in remote-operation mode, which repeats the guard in GetRemoteOperationValue.
        /// </summary>
        private RemoteOperation GetRemoteOperationValueBy(REMOTE_MAINTENANCE_INTERNET_SETTING_ENTRY remoteOperationSettingEntry, RemoteOperation result)
        {
            Logger.LogDebug("GetRemoteOperationValueBy(): Started");

            // A null entry or a null model leads to a fresh model.
            if (result == null || remoteOperationSettingEntry == null)
            {
                result = new RemoteOperation();
            }

            if (remoteOperationSettingEntry.mode != null && !_isRemoteOperation)
            {
                if (!remoteOperationSettingEntry.modeSpecified)
                {
                    throw new RemoteSettingsControllerException(ErrorCode.UnexpectedResponse,
                           "Unexpected response from the device.");
                }

                result.RemoteOperationEnable = GetBoolBy(remoteOperationSettingEntry.mode);
            }

            if (remoteOperationSettingEntry.remote_panel_use_authority != null && !_isRemoteOperation)
            {
                if (!remoteOperationSettingEntry.remote_panel_use_authoritySpecified)
                {
                    throw new RemoteSettingsControllerException(ErrorCode.UnexpectedResponse,
                          "Unexpected response from the device.");
                }

                // All maps to All_users and Administrator maps to Administrator_only. Any other
                // authority value leaves the approver unchanged.
                if (remoteOperationSettingEntry.remote_panel_use_authority ==
                    REMOTE_PANEL_USE_AUTHORITY_TYPE.All)
                {
                    result.RemoteOperationApprover = RemoteOperationApproverType.All_users;
                }
                else if (remoteOperationSettingEntry.remote_panel_use_authority ==
                         REMOTE_PANEL_USE_AUTHORITY_TYPE.Administrator)
                {
                    result.RemoteOperationApprover = RemoteOperationApproverType.Administrator_only;
                }
            }

            return result;
        }

        /// <summary>
        /// Converts the DORDALIX entry to the domain model. The protocol must carry its Specified
        /// flag, or UnexpectedResponse is raised.
        /// </summary>
        private DORDALIXCommunicationProtocolServices GetDORDALIXCommunicationProtocolServiceValueBy(DORDALIX_ENTRY dordalixEntry, DORDALIXCommunicationProtocolServices result)
        {
            if (result == null)
            {
                result = new DORDALIXCommunicationProtocolServices();
            }

            Logger.LogDebug("DeviceRemoteSettingsController.GetDORDALIXCommunicationProtocolServiceValueBy(): Started");

            if (dordalixEntry.dordalix_communication_protocol.ToString() != null)
            {
                if (!dordalixEntry.dordalix_communication_protocolSpecified)
                {
                    throw new RemoteSettingsControllerException(ErrorCode.UnexpectedResponse,
                            "Unexpected response from the device.");
                }

                // Only MQTT and XMPP are mapped. Any other protocol value leaves the field at its
                // default.
                if (dordalixEntry.dordalix_communication_protocol == DORDALIX_PROTOCOL_TYPE.MQTT)
                    result.DORDALIXCommunicationProtocolService = DORDALIXProtocolType.MQTT;
                else if (dordalixEntry.dordalix_communication_protocol == DORDALIX_PROTOCOL_TYPE.XMPP)
                    result.DORDALIXCommunicationProtocolService = DORDALIXProtocolType.XMPP;
            }

            return result;
        }
        /// <summary>
        /// Reads the proxy entry only for models flagged with SupportsProxySettings. All checks
        /// below sit inside the proxy_mode block, so a reply without proxy_mode yields an empty
        /// model with no errors.
        /// </summary>
        private ProxySettings GetProxyValueBy(HTTP_PROXY_ENTRY settings, ProxySettings result)
        {
            if (result == null)
            {
                result = new ProxySettings();
            }

            if (GetRemoteServicesModel(_modelName).SupportsProxySettings)
            {
                if (settings.proxy_mode != null)
                {
                    // off gives Off with UseSameProxyServer false, on_separate gives OnDifferent
                    // with false, and on_same gives OnSame with true. A mode present without its
                    // Specified flag throws.
                    if (settings.proxy_modeSpecified)
                    {
                        if (settings.proxy_mode == PROXY_MODE_TYPE.off)
                        {
                            result.ProxyEnable = ProxyModeType.Off;
                            result.UseSameProxyServer = false;
                        }
                        else if (settings.proxy_mode == PROXY_MODE_TYPE.on_separate)
                        {
                            result.ProxyEnable = ProxyModeType.OnDifferent;
                            result.UseSameProxyServer = false;
                        }
                        else if (settings.proxy_mode == PROXY_MODE_TYPE.on_same)
                        {
                            result.ProxyEnable = ProxyModeType.OnSame;
                            result.UseSameProxyServer = true;
                        }
                    }
                    else
                    {
                        throw new RemoteSettingsControllerException(ErrorCode.UnexpectedResponse,
                            "Unexpected response from the device.");
                    }

                    // A missing auto-detect value throws. A value present without its Specified
                    // flag is skipped silently, which is the reverse of the handling of other
                    // fields.
                    if (settings.proxy_auto_detect_setting != null)
                    {
                        if (settings.proxy_auto_detect_settingSpecified)
                        {
                            var targetScriptEnable = settings.proxy_auto_detect_setting;
                            result.AutomaticallyDetect = GetBoolBy(targetScriptEnable);
                        }
                    }
                    else
                    {
                        throw new RemoteSettingsControllerException(ErrorCode.UnexpectedResponse,
                            "Unexpected response from the device.");
                    }

                    // The auto-configuration script is optional. When present, its enable flag
                    // must be specified, and its address is copied even if null.
                    if (settings.proxy_auto_configuration_script != null)
                    {
                        if (settings.proxy_auto_configuration_script.script_enableSpecified == false)
                        {
                            throw new RemoteSettingsControllerException(ErrorCode.UnexpectedResponse,
                           "Unexpected response from the device.");
                        }

                        result.ConfigScript =
                            GetBoolBy(settings.proxy_auto_configuration_script.script_enable);
                        result.ConfigScriptAddress = settings.proxy_auto_configuration_script.script_address;
                    }

                    // Each port is optional, but a port value present without its Specified flag
                    // throws.
                    if (settings.proxy_port_number_http != null)
                    {
                        if (settings.proxy_port_number_httpSpecified)
                        {
                            result.ProxyHTTP_port = settings.proxy_port_number_http;
                        }
                        else
                        {
                            throw new RemoteSettingsControllerException(ErrorCode.UnexpectedResponse,
                                "Unexpected response from the device.");
                        }
                    }

                    if (settings.proxy_port_number_ssl != null)
                    {
                        if (settings.proxy_port_number_sslSpecified)
                        {
                            result.ProxyHTTPS_port = settings.proxy_port_number_ssl;
                        }
                        else
                        {
                            throw new RemoteSettingsControllerException(ErrorCode.UnexpectedResponse,
                                "Unexpected response from the device.");
                        }
                    }

                    // Both server names are required whenever proxy_mode is present; either one
                    // being null raises UnexpectedResponse.
                    if (settings.proxy_server_name_http != null)
                    {
                        result.ProxyAddressHTTP = settings.proxy_server_name_http;
                    }
                    else
                    {
                        throw new RemoteSettingsControllerException(ErrorCode.UnexpectedResponse,
                            "Unexpected response from the device.");
                    }

                    if (settings.proxy_server_name_ssl != null)
                    {
                        result.ProxyAddressHTTPS = settings.proxy_server_name_ssl;
                    }
                    else
                    {
                        throw new RemoteSettingsControllerException(ErrorCode.UnexpectedResponse,
                            "Unexpected response from the device.");
                    }

                    // The exclusion list is optional and is copied as-is when present.
                    if (settings.not_use_proxy != null)
                    {
                        result.DoNotUseProxyDomains = settings.not_use_proxy;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the remote maintenance entry for a write. Each non-null model field is converted
        /// and its Specified flag set, while null fields leave the flag false so the value is
        /// treated as not supplied.
        /// </summary>
        private SYSTEM_SETTING_ENTRY GetSecurityValueBy(RemoteServices settings)
        {
            var setRequestInformation = new SYSTEM_SETTING_ENTRY();

            Logger.LogDebug("GetSecurityValueBy(): Started");

            setRequestInformation.remote_maintenance_setting = new REMOTE_MAINTENANCE_SETTING_ENTRY();
            // The nested certificate validation entry is always created, so it is sent even when
            // none of its fields are filled.
            setRequestInformation.remote_maintenance_setting.certificate_validation_setting = new SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY();

            if (settings.RemoteServicesEnable != null)
            {
                setRequestInformation.remote_maintenance_setting.remote_maintenance_mode =
                    GetBoolBy(settings.RemoteServicesEnable.Value);
                setRequestInformation.remote_maintenance_setting.remote_maintenance_modeSpecified = true;
            }

            // The Specified flag is set for any non-null ConnectionMode. A value that is neither
            // Manage nor Monitor is therefore sent as the enum's default.
            if (settings.ConnectionMode != null)
            {
                if (settings.ConnectionMode == ConnectionModeType.Manage)
                {
                    setRequestInformation.remote_maintenance_setting.connect_mode =
                        REMOTE_MAINTENANCE_CONNECT_TYPE.Manage;
                }
                else if (settings.ConnectionMode == ConnectionModeType.Monitor)
                {
                    setRequestInformation.remote_maintenance_setting.connect_mode =
                        REMOTE_MAINTENANCE_CONNECT_TYPE.Monitor;
                }

                setRequestInformation.remote_maintenance_setting.connect_modeSpecified = true;
            }

            if (settings.ExpirationTimeSetting != null)
            {

                setRequestInformation.remote_maintenance_setting.connect_mode_switch_setting =
                    GetBoolBy(settings.ExpirationTimeSetting.Value);
                setRequestInformation.remote_maintenance_setting.connect_mode_switch_settingSpecified = true;
            }

            if (settings.ExpirationTime != null)
            {

                setRequestInformation.remote_maintenance_setting.connect_mode_switch_time =
                    settings.ExpirationTime.Value;
                setRequestInformation.remote_maintenance_setting.connect_mode_switch_timeSpecified = true;
            }

            // The "is" test on a nullable value is true exactly when it has a value. The value
            // then maps to ON_OFF_TYPE by member name, and a name that fails to parse leaves the
            // field unspecified.
            if (settings.ServerCertification != null && settings.ServerCertification is OnOffType)
            {
                ON_OFF_TYPE targetpOnOffType;
                if (Enum.TryParse(((OnOffType?)settings.ServerCertification)?.ToString(), out targetpOnOffType))
                {
                    setRequestInformation.remote_maintenance_setting.http_certificate_validation_mode = targetpOnOffType;
                    setRequestInformation.remote_maintenance_setting.http_certificate_validation_modeSpecified = true;
                }
            }

            if (settings.ServerAutoCertification != null && settings.ServerAutoCertification is ServerCertificationType)
            {

                SERVER_CERTIFICATION_TYPE targetCertificationMode;
                var targetSoapCertificationMode = settings.ServerAutoCertification;
                // ServerCertificationType maps to SERVER_CERTIFICATION_TYPE by name. A failed
                // parse leaves certificate_verification unspecified.
                if (Enum.TryParse(((ServerCertificationType?)
                    targetSoapCertificationMode)?.ToString(),
                    out targetCertificationMode))
                {
                    setRequestInformation.remote_maintenance_setting.certificate_validation_setting.certificate_verification = targetCertificationMode;
                    setRequestInformation.remote_maintenance_setting.certificate_validation_setting.certificate_verificationSpecified = true;
                }
            }


            if (settings.Revocation != null && settings.Revocation is RevocationType)
            {
                REVOCATION_TYPE targetType;
                // A null Revocation passes null to TryParse, which returns false, so
                // user_revocation_mode stays unspecified.
                if (Enum.TryParse(settings.Revocation.HasValue ? settings.Revocation.GetValueOrDefault().ToString() : null, out targetType))
                {
                    setRequestInformation.remote_maintenance_setting.certificate_validation_setting.user_revocation_mode =
                        targetType;
                    setRequestInformation.remote_maintenance_setting.certificate_validation_setting.user_revocation_modeSpecified = true;
                }
            }

            if (settings.Hash != null && settings.Hash != null)
            {
                var count = settings.Hash.Count;
                int index = 0;
                // The array is sized to Hash.Count. Parsed names are written in list order, and
                // the index advances only on a successful parse.
                setRequestInformation.remote_maintenance_setting.certificate_validation_setting.certificate_signing = new CERTIFICATE_SIGNATURE_HASH_TYPE[count];
                foreach (var hashMode in settings.Hash)
                {
                    CERTIFICATE_SIGNATURE_HASH_TYPE target;
                    if (Enum.TryParse(hashMode.ToString(), false, out target))
                    {
                        setRequestInformation.remote_maintenance_setting.certificate_validation_setting.certificate_signing[index] = target;
                        index++;
                    }
                }
            }

            return setRequestInformation;
        }

        /// <summary>
        /// Builds the remote maintenance internet entry. Fields are filled only for models with
        /// RemoteOperationSupport, so other models send an empty entry.
        /// </summary>
        private SYSTEM_SETTING_ENTRY GetSecurityValueBy(RemoteOperation settings)
        {
            var setRequestInformation = new SYSTEM_SETTING_ENTRY();

            Logger.LogDebug("GetRemoteOperationSettingValueBy(): Started");

            setRequestInformation.remote_maintenance_internet_setting = new REMOTE_MAINTENANCE_INTERNET_SETTING_ENTRY();

            if (GetRemoteServicesModel(_modelName).RemoteOperationSupport)
            {
                if (settings.RemoteOperationEnable != null)
                {
                    setRequestInformation.remote_maintenance_internet_setting.mode =
                        GetBoolBy(settings.RemoteOperationEnable.Value);
                    setRequestInformation.remote_maintenance_internet_setting.modeSpecified = true;
                }

                if (settings.RemoteOperationApprover != null)
                {
                    // All_users maps to All and Administrator_only maps to Administrator. The
                    // Specified flag is set for any non-null approver.
                    if (settings.RemoteOperationApprover == RemoteOperationApproverType.All_users)
                    {
                        setRequestInformation.remote_maintenance_internet_setting.remote_panel_use_authority = REMOTE_PANEL_USE_AUTHORITY_TYPE.All;
                    }
                    else if (settings.RemoteOperationApprover == RemoteOperationApproverType.Administrator_only)
                    {
                        setRequestInformation.remote_maintenance_internet_setting.remote_panel_use_authority = REMOTE_PANEL_USE_AUTHORITY_TYPE.Administrator;
                    }

                    setRequestInformation.remote_maintenance_internet_setting.remote_panel_use_authoritySpecified = true;
                }
            }

            return setRequestInformation;
        }

        private SYSTEM_SETTING_ENTRY GetSecurityValueBy(AIDiagnosticService settings)
        {
            var setRequestInformation = new SYSTEM_SETTING_ENTRY();

            Logger.LogDebug("DeviceRemoteSettingsController.GetAIDiagnosticServiceValueBy(): Started");

            // The entry is always created. Only its mode and Specified flag depend on the model.
            setRequestInformation.ai_diagnostic_service_setting = new AI_DIAGNOSTIC_SERVICE_SETTING_ENTRY();

            if (settings.aiDiagnosticService != null)
            {
                setRequestInformation.ai_diagnostic_service_setting.mode =
                    GetBoolBy(settings.aiDiagnosticService.Value);
                setRequestInformation.ai_diagnostic_service_setting.modeSpecified = true;
            }


            return setRequestInformation;
        }

        /// <summary>
        /// Builds the DORDALIX protocol entry. Specified is set for any non-null value, even one that
        /// matches neither MQTT nor XMPP.
        /// </summary>
        private NETWORK_SETTING_ENTRY GetSecurityValueBy(DORDALIXCommunicationProtocolServices settings)
        {
            var setRequestInformation = new NETWORK_SETTING_ENTRY();

            Logger.LogDebug("GetDORDALIXCommunicationProtocolServiceValueBy(): Started");

            // The entry object is created even when no protocol is given, so the request always
            // carries a dordalix element.
            setRequestInformation.dordalix = new DORDALIX_ENTRY();

            if (settings.DORDALIXCommunicationProtocolService != null)
            {
                if (settings.DORDALIXCommunicationProtocolService == DORDALIXProtocolType.MQTT)
                {
                    setRequestInformation.dordalix.dordalix_communication_protocol = DORDALIX_PROTOCOL_TYPE.MQTT;
                }
                else if (settings.DORDALIXCommunicationProtocolService == DORDALIXProtocolType.XMPP)
                {
                    setRequestInformation.dordalix.dordalix_communication_protocol = DORDALIX_PROTOCOL_TYPE.XMPP;
                }

                setRequestInformation.dordalix.dordalix_communication_protocolSpecified = true;
            }


            return setRequestInformation;
        }

        /// <summary>
        /// Builds the http_proxy entry for a write. Strings are copied when non-null without
        /// Specified flags, while enum, bool and port values set their Specified flags.
        /// </summary>
        private NETWORK_SETTING_ENTRY GetSecurityValueBy(ProxySettings settings)
        {
            var setRequestInformation = new NETWORK_SETTING_ENTRY();

            Logger.LogDebug("GetProxyValueBy(): Started");

            setRequestInformation.http_proxy = new HTTP_PROXY_ENTRY();
            // The script sub-entry is always created, even when ConfigScript and
            // ConfigScriptAddress are both null.
            setRequestInformation.http_proxy.proxy_auto_configuration_script = new PROXY_AUTO_CONFIGURATION_SCRIPT_ENTRY();


            // ProxyEnable takes priority over UseSameProxyServer. For example, ProxyEnable null
            // with UseSameProxyServer false sends on_separate, null with true sends on_same, Off
            // sends off whatever the flag says, and OnSame with false fails the second test and
            // sends on_same.
            if (settings.ProxyEnable != null || settings.UseSameProxyServer != null)
            {
                if (settings.ProxyEnable == ProxyModeType.Off)
                {
                    setRequestInformation.http_proxy.proxy_mode = PROXY_MODE_TYPE.off;
                }
                else if (settings.ProxyEnable == ProxyModeType.OnDifferent ||
                         (settings.ProxyEnable != ProxyModeType.OnSame && settings.UseSameProxyServer == false))
                {
                    setRequestInformation.http_proxy.proxy_mode = PROXY_MODE_TYPE.on_separate;
                }
                else if (settings.ProxyEnable == ProxyModeType.OnSame ||
                         settings.UseSameProxyServer == true)
                {
                    setRequestInformation.http_proxy.proxy_mode = PROXY_MODE_TYPE.on_same;
                }

                // The mode is marked specified whenever either input is non-null, including cases
                // where no branch above assigned a mode.
                setRequestInformation.http_proxy.proxy_modeSpecified = true;
            }

            if (settings.AutomaticallyDetect != null)
            {
                setRequestInformation.http_proxy.proxy_auto_detect_setting =
                    GetBoolBy(settings.AutomaticallyDetect.Value);
                setRequestInformation.http_proxy.proxy_auto_detect_settingSpecified = true;
            }

            if (settings.ConfigScript != null)
            {
                setRequestInformation.http_proxy.proxy_auto_configuration_script.script_enable =
                    GetBoolBy(settings.ConfigScript.Value);
                setRequestInformation.http_proxy.proxy_auto_configuration_script.script_enableSpecified = true;
            }

            if (settings.ConfigScriptAddress != null)
            {
                setRequestInformation.http_proxy.proxy_auto_configuration_script.script_address = settings.ConfigScriptAddress;
            }

            if (settings.ProxyAddressHTTP != null)
            {
                setRequestInformation.http_proxy.proxy_server_name_http = settings.ProxyAddressHTTP;
            }

            if (settings.ProxyAddressHTTPS != null)
            {
                setRequestInformation.http_proxy.proxy_server_name_ssl = settings.ProxyAddressHTTPS;
            }

            if (settings.ProxyHTTP_port != null)
            {
                // Ports come from nullable values through .Value, which is safe here because of
                // the null check above.
                setRequestInformation.http_proxy.proxy_port_number_http = settings.ProxyHTTP_port.Value;
                setRequestInformation.http_proxy.proxy_port_number_httpSpecified = true;
            }

            if (settings.ProxyHTTPS_port != null)
            {
                setRequestInformation.http_proxy.proxy_port_number_ssl = settings.ProxyHTTPS_port.Value;
                setRequestInformation.http_proxy.proxy_port_number_sslSpecified = true;
            }

            if (settings.DoNotUseProxyDomains != null)
            {
                setRequestInformation.http_proxy.not_use_proxy = settings.DoNotUseProxyDomains;
            }

            return setRequestInformation;
        }

        private void HandleResult(RESULT_CODE_TYPE resultCode)
        {
            // Only normal returns. Each known failure code raises a
            // RemoteSettingsControllerException with its own ErrorCode, and any code not listed is
            // logged and raised as UnexpectedResponse with the code in the message.
            switch (resultCode)
            {
                case RESULT_CODE_TYPE.busy:
                    throw new RemoteSettingsControllerException(ErrorCode.SystemIsBusy, "System is busy");
                case RESULT_CODE_TYPE.fatal:
                    throw new RemoteSettingsControllerException(ErrorCode.InternalError, "Internal error");
                case RESULT_CODE_TYPE.non_support:
                    throw new RemoteSettingsControllerException(ErrorCode.ModelNotSupported, "Not supported error");
                case RESULT_CODE_TYPE.no_effect:
                    throw new RemoteSettingsControllerException(ErrorCode.CapabilityError, "Capability error");
                case RESULT_CODE_TYPE.DeepSleep:
                    throw new RemoteSettingsControllerException(ErrorCode.DeepSleepError, "Deep sleep error");
                case RESULT_CODE_TYPE.individual:
                    throw new RemoteSettingsControllerException(ErrorCode.IndividualError, "Individual error");
                case RESULT_CODE_TYPE.invalid_type:
                    throw new RemoteSettingsControllerException(ErrorCode.InvalidDataType, "Invalid data type");
                case RESULT_CODE_TYPE.not_installed:
                    throw new RemoteSettingsControllerException(ErrorCode.NotInstalled, "Not installed");
                case RESULT_CODE_TYPE.read_only:
                    throw new RemoteSettingsControllerException(ErrorCode.ReadonlyError, "Readonly error");
                case RESULT_CODE_TYPE.normal:
                    return;
                default:
                    Logger.LogError($"Unexpected response code ({resultCode})");
                    throw new RemoteSettingsControllerException(ErrorCode.UnexpectedResponse, $"Unexpected response from the device ({resultCode}).");
            }
        }

        private bool GetBoolBy(ON_OFF_TYPE value)
        {
            // Only on maps to true, and every other ON_OFF_TYPE value maps to false.
            return value == ON_OFF_TYPE.on;
        }

        /// <summary>
        /// The reverse conversion: true gives on and false gives off. Used when building set
        /// requests.
        /// </summary>
        private ON_OFF_TYPE GetBoolBy(bool value)
        {
            if (!value)
                return ON_OFF_TYPE.off;
            return ON_OFF_TYPE.on;
        }

        /// <summary>
        /// Checks if the  model supported or not
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns>bool</returns>
        public static bool CheckSupportedModel(string modelName)
        {
            Logger.LogDebug("CheckSupportedModel(): modelName = " + modelName);
            var getter = ModelCatalogProvider.GetInstance();
            // Static, so it can be called before a controller exists. A null catalog provider
            // yields false instead of throwing.
            return getter != null && getter.GetCatalog().HasModel(modelName);
        }

        /// <summary>
        /// Gets the constraints.
        /// </summary>
        /// <param name="modelName">Name of the model.</param>
        /// <returns></returns>
        public RSSConstraints GetConstraints(string modelName)
        {
            // The constraints are built for the model name passed in, which may differ from the
            // controller's own model. If the catalog returns no model, every flag stays at its
            // RSSConstraints default.
            var constraints = new RSSConstraints();

            var modelDetails = GetRemoteServicesModel(modelName);
            if (modelDetails != null)
            {
                constraints.IsAiDiagnosticServiceSupported = modelDetails.AIDiagnosticServiceSupport;
                constraints.IsServerCertificationSupported = modelDetails.ServerCertificationSupport;
                constraints.IsConnectionModeSupported = modelDetails.ConnectionModeSupport;
                constraints.IsDORDALIXCommunicationProtocolSupported = modelDetails.DORDALIXCommunicationProtocolServiceSupport;
                constraints.IsProxySettingsSupported = modelDetails.SupportsProxySettings;
                constraints.IsRemoteOperationSupported = modelDetails.RemoteOperationSupport;
            }

            return constraints;
        }

        /// <summary>
        /// Gets the Remote Services model.
        /// </summary>
        /// <param name="modelName">Name of the model.</param>
        private RemoteServicesModel GetRemoteServicesModel(string modelName)
        {
            Logger.LogDebug("GetRemoteServicesModel(): modelName = " + modelName);
            // Queried on each call, so the getters and mappers see the catalog's current entry
            // rather than the one cached at construction.
            return ModelCatalogProvider.GetInstance().GetCatalog().GetModel(modelName);
        }

        /// <summary>
        /// Converts the exception.
        /// </summary>
        /// <param name="e">The exception.</param>
        /// <returns></returns>
        private Exception ConvertException(Exception e)
        {
            Logger.LogDebug(e, "ConvertException(): Started. Exception = ");
            // The inner exception is logged separately so that wrapped transport failures are
            // visible in the debug log.
            if (e.InnerException != null)
            {
                Logger.LogDebug(e.InnerException, "ConvertException(): e.InnerException = ");
            }
            // Records the stack of the converting call site, which differs from the stack saved in
            // the exception.
            Logger.LogDebug("ConvertException(): Current Environment.StackTrace = " + Environment.StackTrace);

            // Already-converted exceptions pass through unchanged, which keeps the specific
            // ErrorCode chosen by HandleResult, Login or the mappers.
            if (e is RemoteSettingsControllerException)
                return e;
            // Timeout checks come before the general WebException check. A timeout, on the
            // exception itself or on its direct inner exception, becomes TimeoutExpired rather
            // than ConnectionProblem.
            if (e is System.Net.WebException &&
                ((System.Net.WebException)e).Status == System.Net.WebExceptionStatus.Timeout)
                return new RemoteSettingsControllerException(ErrorCode.TimeoutExpired, "Timeout expired", e);
            if (e.InnerException is System.Net.WebException &&
                ((System.Net.WebException)e.InnerException).Status == System.Net.WebExceptionStatus.Timeout)
                return new RemoteSettingsControllerException(ErrorCode.TimeoutExpired, "Timeout expired", e);
            // Any other WebException, IOException or SoapClientException is reported as
            // ConnectionProblem. The original exception is kept as the inner exception in every
            // case.
            if (e is System.Net.WebException)
                return new RemoteSettingsControllerException(ErrorCode.ConnectionProblem, "Connection problem", e);
            if (e is System.IO.IOException)
                return new RemoteSettingsControllerException(ErrorCode.ConnectionProblem, "Connection problem", e);
            if (e is SoapClientException)
                return new RemoteSettingsControllerException(ErrorCode.ConnectionProblem, "Connection problem", e);
            // For DeviceControllerException, an HttpRequestException that is the inner exception,
            // or the first inner exception of an AggregateException, gives WsdlConnectionProblem.
            // Any other inner exception gives ConnectionProblem.
            if (e is DeviceControllerException)
            {
                if (e.InnerException is System.Net.Http.HttpRequestException ||
                    (e.InnerException as AggregateException)?.InnerException is System.Net.Http.HttpRequestException)
                    return new RemoteSettingsControllerException(ErrorCode.WsdlConnectionProblem,
                        "WSDL connection problem", e);
                return new RemoteSettingsControllerException(ErrorCode.ConnectionProblem, "Connection problem", e);
            }
            // Exception types not matched above are reported as UnknownError, with the original
            // kept as the inner exception.
            return new RemoteSettingsControllerException(ErrorCode.UnknownError, "Unknown error", e);
        }
    }
}

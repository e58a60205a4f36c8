/*
 * Registers devices with the device registration service and pushes their connection settings to
 * it. Post and Update both go through PostDeviceProperties. That method loads the device record,
 * picks a token grant with CreateAccessTokensForPostDevice and builds the request with
 * ConstructPostDeviceModel. It then masks network details in secure mode and hands the request to
 * the client together with an optional callback that stores returned tokens.
 * PostDeviceConfiguration sends SNMP and web-service connection settings separately and does
 * nothing in secure mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Extensions;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Logger;
using OBROVIK.Utility.DomainModel.Application;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.Device.InterpreterLanguage;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.Utility.DomainModel.DeviceController.Enum;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using NetGW.Utility.DomainModel.AccessToken;
using NetGW.Utility.DomainModel.AccessToken.Enum;
using NetGW.Utility.DomainModel.DeviceRegistration;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration;
using NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface;
using NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface.Enum;
using NetGW.Utility.DomainModel.VelvirelIntegration;
using NetGW.Utility.Communication;
using NetGW.Worker.EvriZa.Services.Abstract;
using Enum = VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum;
using CommunicationSetting = VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.CommunicationSetting;
using AuthenticateModeValues = VELRITIX.Utility.DomainModel.Device.Enums.AuthenticateModeValues;

namespace NetGW.Worker.EvriZa.Services
{
    /// <summary>
    /// Legacy device servce from VELVIREL_Integration_with_PDM_Gateway_API_v1_12.
    /// </summary>
    internal sealed partial class VelvirelIntegrationDeviceService : BaseVelvirelIntegrationService, IVelvirelIntegrationLegacyDeviceService
    {
        /// <summary>
        /// Resolved from the IoC container on first use rather than at construction. Every log call
        /// in both parts of this class goes through _logger.
        /// </summary>
        private readonly Lazy<ILogger<VelvirelIntegrationDeviceService>> _lazyLogger = IoC.Instance().GetLazy<ILogger<VelvirelIntegrationDeviceService>>();

        private ILogger<VelvirelIntegrationDeviceService> _logger => _lazyLogger.Value;

        /// <summary>
        /// Gets the value of secure mode.
        /// </summary>
        public bool IsSecureMode => IoC.Instance().Get<IOptions<AppSettings>>().Value.IsSecureMode;

        #region Post

        /// <summary>
        /// Posts devices to device registration service.
        /// </summary>
        /// <param name="deviceId">Device ID to POST.</param>
        /// <param name="registrationSettings">The registration settings.</param>
        /// <returns>The OperationStatusInfo result.</returns>
        public async Task<OperationStatusInfo> Post(string deviceId, RegistrationSettings registrationSettings = null)
        {
            // Passing registrationSettings switches the token request to an authorization-code or
            // manager-login grant. Without them, the common gateway token request is used.
            return await PostDeviceProperties(deviceId, registrationSettings);
        }

        /// <summary>
        /// Updates device to device registration service.
        /// </summary>
        /// <param name="deviceId">Device ID to POST.</param>
        /// <returns>The OperationStatusInfo result.</returns>
        public async Task<OperationStatusInfo> Update(string deviceId)
        {
            // Update passes updateOnly, which sets the mode to "update-only" below. The token
            // helper also receives the flag, so stored per-device tokens are used when present.
            return await PostDeviceProperties(deviceId, updateOnly: true);
        }

        /// <summary>
        /// Posts device configuration to device registration service.
        /// </summary>
        /// <param name="deviceId">Device ID to POST.</param>
        /// <returns>The Asynchronous task.</returns>
        public async Task PostDeviceConfiguration(string deviceId)
        {
            // In secure mode the connection settings, which include community strings and
            // passwords, are not sent at all.
            if (IsSecureMode) return;

            try
            {
                var connectionParams = _obrovikDeviceDataAccess.GetDeviceConnectionParams(deviceId);

                // Each two-way choice sends the first value only on an exact match and the other
                // value for everything else. For example, any SNMPv3 authentication method other
                // than Md5 is sent as SHA, any encryption type other than Des as AES, and any
                // authentication mode other than Local as Remote.
                var communicationSetting = new CommunicationSetting
                {
                    PrintPort = connectionParams.TcpPort,
                    SNMPTimeout = connectionParams.SnmpTimeout,
                    SNMPRetries = connectionParams.SnmpRetries,
                    WSUseSSL = connectionParams.IsUseSSL ? Enum.OnOffType.On : Enum.OnOffType.Off,
                    WSAuthenticationType = connectionParams.AuthenticationType == AuthenticateModeValues.Local ?
                        Enum.WSAuthenticationType.Local : Enum.WSAuthenticationType.Remote,
                    SNMPProtocolModeType = connectionParams.IsUseSnmpv1v2 ? Enum.SNMPProtocolModeType.V12 : Enum.SNMPProtocolModeType.V3,
                    SNMPReadCommunity = connectionParams.ReadCommunity,
                    SNMPWriteCommunity = connectionParams.WriteCommunity,
                    WSUserName = connectionParams.LoginUserName,
                    WSPassword = connectionParams.LoginPassword,
                    SNMPUsername = connectionParams.SnmpV3UserName,
                    SNMPPassword = connectionParams.SnmpV3Password,
                    SNMPAuthentication = connectionParams.SnmpV3Authentycation ? Enum.OnOffType.On : Enum.OnOffType.Off,
                    SNMPAuthenticationType = connectionParams.SnmpV3AuthentycationMethod == AuthProtocol.Md5 ?
                        Enum.SNMPAuthenticationType.MD5 : Enum.SNMPAuthenticationType.SHA,
                    SNMPPrivacy = connectionParams.SnmpV3IsEncryption ? Enum.OnOffType.On : Enum.OnOffType.Off,
                    SNMPPrivacyType = connectionParams.SnmpV3EncryptionType == PrivProtocol.Des ?
                        Enum.SNMPPrivacyType.DES : Enum.SNMPPrivacyType.AES,
                    CommandCenterPassword = connectionParams.CommandCenterPassword,
                    SNMPContext = connectionParams.SnmpV3ContextName
                };

                // A single-device update request that asks for the configuration to be applied
                // without resetting. Only CommunicationSetting is filled in DeviceConfiguration.
                var request = new DeviceConfigUpdateRequest
                {
                    UpdateList = new DeviceConfigUpdate
                    {
                        UpdateList = new UpdateListEntry
                        {
                            Update = new List<UpdateItemType>
                            {
                                UpdateItemType.UpdateConfigurationWithoutResetting
                            }
                        },
                        DeviceListEntry = new List<DeviceListEntry>
                        {
                            new DeviceListEntry
                            {
                                DeviceId = deviceId,
                                DeviceConfiguration = new DeviceConfiguration
                                {
                                    CommunicationSetting = communicationSetting
                                }
                            }
                        }
                    }
                };
                // Uses the access token request from _settings, not the per-device tokens that
                // PostDeviceProperties may use.
                await _clinet.PostDeviceConfigUpdate(request, _settings.AccessTokenRequest, _proxy);
            }
            catch (Exception ex)
            {
                // Exceptions, including failures from the client, are logged with a hashed device
                // ID and not rethrown. Callers of this method therefore get no failure signal.
                _logger.SecureLogError(ex, $"PostDeviceConfiguration(): Device ID = {LogProtector.Hash(deviceId)}. Exception occurred during posting device configuration");
            }
        }

        #endregion

        /// <summary>
        /// Generic method for posting or updating devices on device registration service.
        /// </summary>
        /// <param name="deviceId">Device ID to POST.</param>
        /// <param name="registrationSettings">The registration settings to use tokens.</param>
        /// <param name="updateOnly">Indicator: use only update method for API (v4 for CloudImage).</param>
        /// <returns>The OperationStatusInfo result.</returns>
        private async Task<OperationStatusInfo> PostDeviceProperties(string deviceId, RegistrationSettings registrationSettings = null, bool updateOnly = false)
        {
            try
            {
                var device = _deviceRegistrationDataAccess.GetDataToRegisterDevice(deviceId);
                // A missing record or BaseInfo is reported as RegisterFailedVerification, which is
                // distinct from FailPostDevice for exceptions. Every Construct method dereferences
                // BaseInfo.
                if (device == null || device.BaseInfo == null)
                {
                    _logger.LogError($"PostDeviceProperties(): Cannot create request: device properties can't be obtained for device {LogProtector.Hash(deviceId)}");
                    return OperationStatusInfo.RegisterFailedVerification;
                }

                var (tokenRequest, accessToken) = CreateAccessTokensForPostDevice(deviceId, registrationSettings, updateOnly);

                // Update calls use "update-only". Otherwise a Basic grant (manager login) gives
                // "full", and any other grant, such as a plain access code, gives "partial".
                string mode = updateOnly ? "update-only" :
                    (tokenRequest.GrantType == TokenGrantType.Basic ? "full" : "partial");

                // The callback is null only for a refresh-token grant without a stored access
                // token, which happens when the common gateway request itself uses refresh tokens.
                // In every other case it saves whatever tokens the client passes back, so a later
                // Update can reuse them.
                Action<string, string> callbackOnSuccessCreate = 
                    // Do not save tokens if device was created with individual settings,
                    // because same tokens are returned for posting devices with different settings (device created with third account for example)
                    (tokenRequest.GrantType == TokenGrantType.RefreshToken && string.IsNullOrEmpty(accessToken)) ? null :
                    (accessTokens, refreshToken) =>
                    {
                        _deviceRegistrationDataAccess.SaveAuthenticationTokens(deviceId, new AuthenticationTokens
                        {
                            AccessToken = accessTokens,
                            RefreshToken = refreshToken
                        });
                    };

                _logger.LogDebug($"PostDeviceProperties(): AccessTokenRequest: {tokenRequest.ToProtectedString()}");

                // Optional functions and HyPAS applications are read separately from the device
                // record. The application list may be null and is passed on as it is.
                var optionalFunctionInfo = _obrovikDeviceDataAccess.GetOptionalFunctions(deviceId).ToList();
                var appInfo = _obrovikDeviceDataAccess.GetHyPASApplications(deviceId)?.ToList();

                DeviceRegistrationRequest request = ConstructPostDeviceModel(device, appInfo, optionalFunctionInfo);
                // Masking happens after the model is built. The unique host name becomes asterisks
                // and Location is dropped. The network list is replaced by one entry whose host
                // name, IPv4 address, gateway and subnet mask are asterisks and whose other fields
                // stay unset.
                if (IsSecureMode)
                {
                    if (request.DeviceInfoForRegistration?.DeviceConfiguration != null)
                    {
                        request.DeviceInfoForRegistration.DeviceConfiguration.CommunicationSetting = null;
                    }
                    if (request.DeviceInfoForRegistration?.DeviceProperties != null)
                    {
                        request.DeviceInfoForRegistration.DeviceProperties.UniqueInformation.HostName = "********";
                        request.DeviceInfoForRegistration.DeviceProperties.UniqueInformation.Location = null;
                    }
                    request.DeviceInfoForRegistration.DeviceProperties.NetworkInformation = new List<NetworkInformation>()
                    {
                        new NetworkInformation()
                        {
                            HostName = "********",
                            IPV4 = new IPV4()
                            {
                                IPAddress = "********",
                                DefaultGateway = "********",
                                SubNetMask = "********"
                            }
                        }
                    };
                }
                // The client's OperationStatusInfo is returned unchanged.
                var result = await _clinet.PostDeviceWithOperationStatusInfo(request, tokenRequest,
                    mode, _proxy, accessToken, callbackOnSuccessCreate);
                _logger.LogDebug($"PostDeviceProperties(): The post device result for device with id {LogProtector.Hash(deviceId)} is {result}. Mode = '{mode}'");
                return result;
            }
            catch (Exception ex)
            {
                _logger.SecureLogError(ex, $"PostDeviceProperties(): Device ID = {LogProtector.Hash(deviceId)}. Exception occurred during posting device properties");
            }
            // Reached only after an exception in the steps above.
            return OperationStatusInfo.FailPostDevice;
        }

        /// <summary>
        /// Chooses credentials in priority order: explicit registration settings first, then stored
        /// per-device tokens for update-only calls, and otherwise the common request unchanged. The
        /// returned access token is non-null only in the stored-token case. The grant fields are
        /// set directly on the object returned by GetClientRequestSettings.
        /// </summary>
        private (AccessTokenRequest tokenRequest, string accessToken) CreateAccessTokensForPostDevice(string deviceId, RegistrationSettings registrationSettings = null, bool updateOnly = false)
        {
            var tokenRequest = _gatewayService.GetClientRequestSettings()?.AccessTokenRequest;
            _logger.LogDebug("CreateAccessTokensForPostDevice(): Common token request successfully obtained: " + tokenRequest.ToProtectedString());

            if (registrationSettings != null)
            {
                _logger.LogDebug("CreateAccessTokensForPostDevice(): Authentication settings are specified. Device ID = '" + LogProtector.Hash(deviceId) + "'");
                // An access code switches the grant to AuthorizationCode and clears any refresh
                // token. Manager credentials, when given, override this with a Basic grant that
                // uses their user name and password.
                tokenRequest.Code = registrationSettings.AccessCode;
                tokenRequest.RefreshToken = null;
                tokenRequest.GrantType = TokenGrantType.AuthorizationCode;
                if (registrationSettings.ManagerCredentials != null)
                {
                    _logger.LogDebug("CreateAccessTokensForPostDevice(): Need to use manager login. Device ID = '" + LogProtector.Hash(deviceId) + "'");
                    tokenRequest.UserName = registrationSettings.ManagerCredentials.Username;
                    tokenRequest.Password = registrationSettings.ManagerCredentials.Password;
                    tokenRequest.GrantType = TokenGrantType.Basic;
                }
            }
            else if (updateOnly)
            {
                _logger.LogDebug("CreateAccessTokensForPostDevice(): Try to obtain individual tokens: update only request. Device ID = '" + LogProtector.Hash(deviceId) + "'");
                // If no tokens were saved for the device, the method falls through and returns the
                // common request with no access token.
                var authenticationTokens = _deviceRegistrationDataAccess.GetAuthenticationTokens(deviceId);
                if (authenticationTokens != null)
                {
                    _logger.LogDebug("CreateAccessTokensForPostDevice(): Device has individual tokens. Device ID = '" + LogProtector.Hash(deviceId) + "'");
                    tokenRequest.Code = null;
                    tokenRequest.RefreshToken = authenticationTokens.RefreshToken;
                    tokenRequest.GrantType = TokenGrantType.RefreshToken;
                    return (tokenRequest, authenticationTokens.AccessToken);
                }
            }
            return (tokenRequest, null);
        }
    }
}

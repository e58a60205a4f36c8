/*
 * Prepares a REST client for a device service, answers device-group lookups through it and stores
 * refreshed access tokens in the gateway store. One of the two Init overloads must run first. It
 * stores the request settings and proxy in shared fields and builds the client from the settings'
 * DeviceRestUrl, wiring the token callback. GetRegisteredDeviceGroup then reads those same fields
 * on every call. Data-access dependencies come from the IoC container as Lazy wrappers, so each is
 * resolved only when a derived class first reads its property, while the gateway service is
 * resolved as soon as an instance is created.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using NetGW.DataAccess.Data.Abstract;
using NetGW.Service.Gateway.Service.Abstract;
using NetGW.Utility.Communication;
using NetGW.Utility.Communication.Abstract;
using NetGW.Utility.Communication.Proxy;
using NetGW.Utility.DomainModel.Gateway;
using NetGW.Utility.DomainModel.Device.VELVIRELHttpInterface;
using OBROVIK.Utility.Common.DistinguishableLogging;
using OBROVIK.Utility.Common.Security;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.Ioc;
using System;
using IDeviceDataAccess = NetGW.DataAccess.Data.Abstract.IDeviceDataAccess;
using NetGW.DataAccess.Data;
using IDeviceRegistrationDataAccess = NetGW.DataAccess.Data.Abstract.IDeviceRegistrationDataAccess;

namespace NetGW.Worker.EvriZa.Services.Abstract
{
    /// <summary>
    /// Base Service (further - BS)  is part of EvriZa worker.
    /// </summary>
    public abstract class BaseVelvirelIntegrationService
    {

        public const string CLIENT_REF = "PC_AGENT";
        /// <summary>
        /// Set by either Init overload and holds the token request and the REST URL the client is
        /// built from; it is null before Init and after an Init that got null settings.
        /// </summary>
        protected ClientRequestSettings _settings;
        protected GWProxy _proxy;
        /// <summary>
        /// Replaced on every successful Init and null before that, so GetRegisteredDeviceGroup
        /// cannot reach the device service until Init has returned true.
        /// </summary>
        protected IKFSGWClient _clinet;

        /// <summary>
        /// These properties read through the Lazy fields below, so the container is asked for an
        /// implementation on first access and the same instance is returned afterwards.
        /// </summary>
        protected VELRITIX.DataAccess.Data.Abstract.IDeviceDataAccess _obrovikDeviceDataAccess => _obrovikLazyDeviceDataAccess.Value;

        protected IDeviceDataAccess _deviceDataAccess => _lazyDeviceDataAccess.Value;

        protected IDeviceRegistrationDataAccess _deviceRegistrationDataAccess => _lazyDeviceRegistrationDataAccess.Value;

        protected IVelvirelIntegrationDataAccess _dataAccess => _lazydataAccess.Value;
        protected IGatewayDataAccess _gtwDataAccess => _gtwLazyDataAccess.Value;
        /// <summary>
        /// Unlike the other dependencies, this one is resolved in the field initializer, that is,
        /// whenever any derived instance is constructed; Init() uses it to load the settings and
        /// the proxy.
        /// </summary>
        protected IGatewayService _gatewayService = IoC.Instance().Get<IGatewayService>();

        private readonly Lazy<VELRITIX.DataAccess.Data.Abstract.IDeviceDataAccess> _obrovikLazyDeviceDataAccess = IoC.Instance().GetLazy<VELRITIX.DataAccess.Data.Abstract.IDeviceDataAccess>();
        private readonly Lazy<NetGW.DataAccess.Data.Abstract.IDeviceDataAccess> _lazyDeviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();
        private readonly Lazy<IDeviceRegistrationDataAccess> _lazyDeviceRegistrationDataAccess = IoC.Instance().GetLazy<IDeviceRegistrationDataAccess>();
        private readonly Lazy<IVelvirelIntegrationDataAccess> _lazydataAccess = IoC.Instance().GetLazy<IVelvirelIntegrationDataAccess>();
        private readonly Lazy<IGatewayDataAccess> _gtwLazyDataAccess = IoC.Instance().GetLazy<IGatewayDataAccess>();


        private readonly Lazy<ILogger<BaseVelvirelIntegrationService>> _lazyLogger = IoC.Instance().GetLazy<ILogger<BaseVelvirelIntegrationService>>();
        private ILogger<BaseVelvirelIntegrationService> _logger => _lazyLogger.Value;

        public BaseVelvirelIntegrationService()
        {
        }

        /// <summary>
        /// More real initialization from <see cref="Init(ClientRequestSettings, GWProxy)"/>
        /// because it will get info about device and proxy settings from database always.
        /// </summary>
        /// <returns>
        /// Return false when no agent settings found in database
        /// </returns>
        public bool Init()
        {
            // Reads the settings and proxy from the gateway service on each call, so calling
            // Init() again picks up changed stored values and rebuilds the client.
            _settings = _gatewayService.GetClientRequestSettings();
            if (_settings == null)
            {
                _logger.DistinguishableDordalixLogging(
                    "Init() No agent found in data base", "");
                _logger.LogDebug("Init(): No agent found in data base");
                // On this path _proxy and _clinet keep whatever an earlier Init set, but _settings
                // is now null, so a later GetRegisteredDeviceGroup ends in its catch and returns
                // null.
                return false;
            }

            _proxy = _gatewayService.GetProxy();
            InitClient(_settings.DeviceRestUrl);
            return true;
        }

        /// <summary>
        /// Same steps as Init(), but with caller-supplied settings and proxy instead of values read
        /// from the gateway service; the proxy is stored without any check.
        /// </summary>
        public bool Init(ClientRequestSettings settings, GWProxy proxy)
        {
            _settings = settings;
            if (_settings == null)
            {
                _logger.DistinguishableDordalixLogging(
                    "Init() No agent found in data base", "");
                _logger.LogDebug("Init() No agent found in data base");
                return false;
            }

            _proxy = proxy;
            InitClient(_settings.DeviceRestUrl);
            return true;
        }

        public async System.Threading.Tasks.Task<string> GetRegisteredDeviceGroup(string deviceId)
        {
            try
            {
                // Uses the token request and proxy captured by Init; any failure here, including a
                // missing client or missing settings, lands in the catch below.
                DeviceDescription description = await _clinet.GetDevice(deviceId, _settings.AccessTokenRequest, _proxy);

                // A missing level anywhere in this chain yields null instead of throwing, so a
                // device without group information returns null, just as a failed call does.
                string deviceGroup = description?.DeviceInfoForRegistration?.DeviceConfiguration?.GroupInformation?.GroupName;

                _logger.LogDebug("GetRegisteredDeviceGroup(): Group name for device '{0}' = '{1}'", deviceId.Hash(), deviceGroup);

                return deviceGroup;
            }
            catch (Exception ex)
            {
                _logger.LogError("GetRegisteredDeviceGroup(): Device ID = {deviceId}. Exception occurred during getting device group: {0}", deviceId.Hash(), ex.ToString());
            }

            // Reached only after an exception, so callers cannot tell a failed lookup from a
            // device that has no group.
            return null;
        }

        /// <summary>
        /// Null gives 0 and 42 gives 42. Values outside 0..4294967295, such as -1 or 5000000000,
        /// make Convert.ToUInt32 throw OverflowException, which is logged and also gives 0.
        /// </summary>
        protected uint LongToUInt32(long? num)
        {
            try
            {
                if (num.HasValue)
                {
                    return Convert.ToUInt32(num.Value);
                }
                return 0;
            }
            catch (OverflowException ex)
            {
                _logger.LogError(
                    $"LongToUint() overflow exception, value = {num}, ex [{ex}]");
                return 0;
            }
            catch (Exception ex)
            {
                _logger.LogError(
                    $"LongToUint() handled exception on convertation, value = {num}, ex [{ex}]");
                return 0;
            }
        }

        private void InitClient(string deviceRestUrl)
        {
            // A fresh client is created on each Init, and the callback is attached at once so that
            // a token handed to it is written through the gateway data access.
            _clinet = KFSGWClient.Create(deviceRestUrl);
            _clinet.UpdateAccessTokenCallback = UpdateAccessToken;
        }

        private void UpdateAccessToken(string accessToken)
        {
            _logger.LogDebug("UpdateAccessToken(): update access token");
            _gtwDataAccess.UpdateAccessToken(accessToken);
        }

    }
}

/*
 * Drives registration and unregistration of a device over its SOAP services. The constructor wakes
 * the device, logs in, points the setting and maintenance services at URLs chosen by that login's
 * SSL flag, rejects devices without registration support and caches the status. Register and
 * Unregister check that status, set the proxy, run a fresh WsdlRegistrationStrategy and poll until
 * the target status appears. Both log the token out at the end, whatever the outcome.
 */
namespace VELRITIX.AccessDevice.DeviceRegistration.Registration;

using System;
using Abstract;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using Microsoft.Extensions.Logging;
using Models;
using Models.Options;
using OBROVIK.Utility.Ioc;
using Strategies;
using Strategies.Authentication;
using Strategies.Maintenance;
using Strategies.Proxy;
using Strategies.Registration;
using Strategies.Status;
using Exceptions;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using OBROVIK.Utility.Common.Common;

/// <summary>
/// Implementation of DeviceRegistrationController for devices which are using SOAP API
/// </summary>
class WsdlRegistrationController : DeviceRegistrationController, IDeviceRegistrationController
{
    /// <summary>
    /// Resolved lazily from the IoC container, so the logger is fetched only on first use.
    /// </summary>
    private readonly Lazy<ILogger<WsdlRegistrationController>> _logger = IoC.Instance().GetLazy<ILogger<WsdlRegistrationController>>();
    /// <summary>
    /// Token from the constructor's login; Logout sends it to the login controller and does nothing
    /// when it is null.
    /// </summary>
    private USERTOKEN_ENTRY _token;
    private readonly WsdlCheckStatusStrategy _checkStatusStrategy;
    private readonly WsdlMaintenanceStrategy _maintenanceStrategy;
    private readonly DeviceStrategy _deviceStrategy;
    private readonly DeviceSettingService _deviceSettingService;
    private readonly MaintenanceService _maintenanceService;

    public WsdlRegistrationController(RegistrationDevice device) : base(device)
    {
        try
        {
            _deviceStrategy = new DeviceStrategy(Device);
            _deviceStrategy.WakeUp();
            _logger.Value.LogInformation("ctor(): Device:{DeviceId}, WakeUp() successful", Device.Id);

            _deviceSettingService = new DeviceSettingService();

            // The login result supplies both the token shared by the two services and the SSL flag
            // that decides their URLs.
            var authenticationResult = WsdlAuthenticationStrategy.GetToken(Device);
            _token = authenticationResult.Response.usertoken;
            _deviceSettingService.UserToken = authenticationResult.Response.usertoken;
            // The service's default Url is passed in and replaced by a device-specific one; the
            // SNMP timeout is reused as the SOAP timeout.
            _deviceSettingService.Url = WsdlDeviceStrategy.GetUrl(Device, _deviceSettingService.Url, authenticationResult.WasSslUsed);
            _deviceSettingService.Timeout = Device.AdaptorParams.SnmpTimeout;
            // Takes its token from the setting service, so this must stay after the token is
            // assigned there.
            _maintenanceService = new MaintenanceService()
            {
                UserToken = _deviceSettingService.UserToken,
            };
            _maintenanceService.Url = WsdlDeviceStrategy.GetUrl(Device, _maintenanceService.Url, authenticationResult.WasSslUsed);
            _maintenanceService.Timeout = Device.AdaptorParams.SnmpTimeout;

            // Both strategies receive the fully configured services, so they are built only after
            // tokens, URLs and timeouts are set.
            _maintenanceStrategy = new WsdlMaintenanceStrategy(Device, _maintenanceService, _deviceSettingService, authenticationResult.WasSslUsed);
            _checkStatusStrategy = new WsdlCheckStatusStrategy(Device, _maintenanceService);

            if (!_maintenanceStrategy.IsRegistrationSupported())
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_NotSupported);
            }

            Status = _checkStatusStrategy.GetStatus();

            _logger.Value.LogInformation("ctor(): Initializied successfully, Device:{DeviceId}", Device.Id);
        }
        catch (DeviceRegistrationException e)
        {
            // Registration errors are logged with their error code and rethrown unchanged.
            _logger.Value.LogDebug("ctor() failed: Device:{DeviceId}, {Error}", Device.Id, e.Error);
            throw;
        }
        catch (Exception e)
        {
            // Any other exception is wrapped as Wsdl_UnknownError with the original kept as inner
            // exception, so callers only see DeviceRegistrationException.
            _logger.Value.LogDebug("ctor() failed: Device:{DeviceId}, {Error}", Device.Id, e);
            throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_UnknownError, e);
        }
    }

    /// <summary>
    /// Only statuses other than Registered and Unknown pass the guards; the token is logged out
    /// afterwards in every case.
    /// </summary>
    public void Register(RegistrationOptions options)
    {
        try
        {
            _logger.Value.LogDebug("Register(): Device:{DeviceId}", Device.Id);

            if (Status == RegistrationStatus.Registered)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_AlreadyRegistered);
            }

            if (Status == RegistrationStatus.Unknown)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_UnknownError);
            }

            SetProxy(options.Proxy);

            _logger.Value.LogInformation("Register(): Trying to register device on {options}, Device:{DeviceId}", options, Device.Id);

            // A new strategy is created per call, bound to these options and the shared
            // maintenance service.
            new WsdlRegistrationStrategy(options, Device, _maintenanceService).Register();

            // Passes GetStatus, a two-second TimeSpan, the count 150 and a predicate accepting
            // only Registered; the checks below handle any other result.
            Status = RetryInvoker.InvokeOperation(
                _checkStatusStrategy.GetStatus,
                TimeSpan.FromSeconds(2),
                150,
                status => status == RegistrationStatus.Registered);

            // If the device never reports Registered, it is restarted and the status read once
            // more, with no further polling.
            if (Status != RegistrationStatus.Registered)
            {
                _logger.Value.LogWarning("Register(): Device possibly hangs in registering state. Restart is required., Device:{DeviceId}", Device.Id);
                _deviceStrategy.Restart();
                Status = _checkStatusStrategy.GetStatus();
            }

            if (Status != RegistrationStatus.Registered)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_UnknownError);
            }

            _logger.Value.LogInformation("Register(): Registration is succeeded., Device:{DeviceId}", Device.Id);
        }
        finally
        {
            // Runs on success and on every exception, including the guard failures above.
            Logout();
        }
    }

    /// <summary>
    /// Mirrors Register: fails on NotRegistered or Unknown, sets the proxy, unregisters, then waits
    /// for NotRegistered, with no restart fallback.
    /// </summary>
    public void Unregister(RegistrationOptions options)
    {
        try
        {
            _logger.Value.LogDebug("Unregister(): Device:{DeviceId}", Device.Id);

            if (Status == RegistrationStatus.NotRegistered)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_NotRegistered);
            }

            if (Status == RegistrationStatus.Unknown)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_UnknownError);
            }

            SetProxy(options.Proxy);

            _logger.Value.LogInformation("Unregister(): Trying to unregister device on {options}, Device:{DeviceId}", options, Device.Id);

            new WsdlRegistrationStrategy(options, Device, _maintenanceService).Unregister();

            // Maintenance mode must switch on after unregistering; if it can't, the call fails
            // before any status polling.
            if (!_maintenanceStrategy.TryEnableMaintenanceMode())
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_Maintenance_Disabled);
            }

            Status = RetryInvoker.InvokeOperation(
                _checkStatusStrategy.GetStatus,
                TimeSpan.FromSeconds(2),
                150,
                status => status == RegistrationStatus.NotRegistered);

            if (Status != RegistrationStatus.NotRegistered)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_UnknownError);
            }

            _logger.Value.LogInformation("Unregister(): Unregistration is succeeded., Device:{DeviceId}", Device.Id);
        }
        finally
        {
            Logout();
        }
    }

    /// <summary>
    /// Builds a login controller from the device's adaptor parameters, base model name and id, then
    /// logs the cached token out.
    /// </summary>
    public void Logout()
    {
        if (_token != null)
        {
            var loginController = VELRITIX.AccessDevice.DeviceController.LoginController.LoginController.GetLoginController(new AdaptorParams(Device.AdaptorParams), Device.AdaptorParams.BaseModelName, Device.Id);
            loginController.Logout(_token);
        }
    }

    /// <summary>
    /// An exception from the HTTP fallback is not caught here, so it ends the calling Register or
    /// Unregister before the request is sent.
    /// </summary>
    private void SetProxy(RegistrationProxy proxy)
    {
        try
        {
            _logger.Value.LogInformation("SetProxy(): Device:{DeviceId}, Trying to set proxy: {Proxy}", Device.Id, proxy);

            // try to set proxy configuration using Service
            var wsdlProxyStrategy = new WsdlProxyStrategy(Device, proxy, _deviceSettingService);
            wsdlProxyStrategy.SetProxy();
        }
        catch (Exception e)
        {
            // The fallback does a separate HTTP authentication, and its SSL flag, not the SOAP
            // login's, goes to the HTTP proxy strategy.
            _logger.Value.LogError("SetProxy(): Device:{DeviceId} Using HTTP instead of WSDL strategy due to exception: {Error}", Device.Id, e);

            // if proxy configuration with Service was not successful, use HTTP
            var authenticationResult = HttpAuthentificationStrategy.Authenticate(Device);
            var httpProxyStrategy = new HttpProxyStrategy(Device, proxy, authenticationResult.WasSslUsed);
            httpProxyStrategy.SetProxy();
        }

        _logger.Value.LogInformation("SetProxy(): Device:{DeviceId}: Proxy is set successfully.", Device.Id);
    }
}

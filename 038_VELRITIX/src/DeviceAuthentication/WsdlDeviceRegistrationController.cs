/*
 * Registers and unregisters a device through SOAP services. The constructor wakes the device and
 * requests a login token. It gives that token, a rewritten URL and the SnmpTimeout value to a
 * device-setting service and a maintenance service. It then builds a SOAP status controller and an
 * HTTP status reader on them, refuses devices without WSDL support and reads the initial Status.
 * Register and Unregister check Status, apply the proxy, start or stop a RegistrationHandler and
 * poll the reader for the wanted state, and each ends with Logout in a finally block whether it
 * succeeds or throws.
 */
namespace DeviceAuthentication;

using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.DeviceRegistration.Abstract;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Ioc;

internal class WsdlDeviceRegistrationController : DeviceRegistrationController, IDeviceRegistrationController
{
    /// <summary>
    /// Lazily resolved from the IoC container; usable in the constructor because field initializers
    /// run first.
    /// </summary>
    private readonly Lazy<ILogger<WsdlDeviceRegistrationController>> logger = IoC.Instance().GetLazy<ILogger<WsdlDeviceRegistrationController>>();
    /// <summary>
    /// HTTP status controller used for every Status poll; it shares the maintenance service and its
    /// token.
    /// </summary>
    private readonly HttpStatusController statusReader;
    private readonly SoapStatusController soapStatusController;
    private readonly DeviceEndpoint endpoint;
    private readonly DeviceSettingService deviceSettingService;
    private readonly MaintenanceService maintenanceService;
    /// <summary>
    /// Kept for Logout, which skips the call when this is null.
    /// </summary>
    private USERTOKEN_ENTRY userToken;

    public WsdlDeviceRegistrationController(RegistrationDevice registrationDevice) : base(registrationDevice)
    {
        try
        {
            this.endpoint = new DeviceEndpoint(this.Device);
            this.endpoint.WakeDevice();
            this.logger.Value.LogInformation("ctor(): Device:" + this.Device.Id + ", WakeUp() successful");

            this.deviceSettingService = new DeviceSettingService();

            LoginContext adaptor = SoapTokenProvider.RequestToken(this.Device);

            this.userToken = adaptor.LoginResponse.usertoken;

            this.deviceSettingService.UserToken = adaptor.LoginResponse.usertoken;
            // Each service URL goes through EndpointRewriter with the device and the
            // secure-channel flag from the login context.
            this.deviceSettingService.Url = EndpointRewriter.ReplaceLocalEndpoint(this.Device, this.deviceSettingService.Url, adaptor.UseSecureChannel);
            this.deviceSettingService.Timeout = this.Device.AdaptorParams.SnmpTimeout;

            this.maintenanceService = new MaintenanceService();
            // Copied from the setting service, so this line must follow the token assignment
            // above.
            this.maintenanceService.UserToken = this.deviceSettingService.UserToken;
            this.maintenanceService.Url = EndpointRewriter.ReplaceLocalEndpoint(this.Device, this.maintenanceService.Url, adaptor.UseSecureChannel);
            this.maintenanceService.Timeout = this.Device.AdaptorParams.SnmpTimeout;

            this.soapStatusController = new SoapStatusController(this.Device, this.maintenanceService, this.deviceSettingService, adaptor.UseSecureChannel);
            this.statusReader = new HttpStatusController(this.Device, this.maintenanceService);

            // A device without WSDL support fails with Wsdl_NotSupported before any status is
            // read.
            if (!this.soapStatusController.IsWsdlSupported())
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_NotSupported);
            }

            this.Status = this.statusReader.GetStatus();

            this.logger.Value.LogInformation("ctor(): Initializied successfully, Device:" + this.Device.Id);
        }
        catch (DeviceRegistrationException e)
        {
            this.logger.Value.LogDebug($"ctor() failed: Device:{this.Device.Id}, {e.Error}");
            throw;
        }
        catch (Exception e)
        {
            this.logger.Value.LogDebug($"ctor() failed: Device:{this.Device.Id}, {e}");
            throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_UnknownError, e);
        }
    }

    public void Register(RegistrationOptions options)
    {
        // The whole body sits inside try/finally, so even a refused precondition ends with Logout.
        try
        {
            this.logger.Value.LogDebug("Register(): Device:" + this.Device.Id);

            if (this.Status == RegistrationStatus.Registered)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_AlreadyRegistered);
            }

            if (this.Status is RegistrationStatus.Unknown)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_UnknownError);
            }

            this.SetProxy(options.Proxy);

            this.logger.Value.LogInformation($"Register(): Trying to register device on {options}, Device:{this.Device.Id}");

            // Exceptions from the handler are not caught here; they propagate after Logout runs.
            new RegistrationHandler(options, this.Device, this.maintenanceService).Start();

            // Polls GetStatus through RetryInvoker with a 2-second TimeSpan, a count of 150 and a
            // predicate accepting only Registered.
            this.Status = RetryInvoker.InvokeOperation(this.statusReader.GetStatus, TimeSpan.FromSeconds(2), 150, static x => x == RegistrationStatus.Registered);

            // If polling did not yield Registered, the device is restarted and its status read
            // once more, with no further polling; still not Registered then means
            // Wsdl_UnknownError.
            if (this.Status != RegistrationStatus.Registered)
            {
                this.logger.Value.LogWarning("Register(): Device possibly hangs in registering state. Restart is required., Device:" + this.Device.Id);

                this.endpoint.RestartDevice();
                this.Status = this.statusReader.GetStatus();
            }

            if (this.Status != RegistrationStatus.Registered)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_UnknownError);
            }

            this.logger.Value.LogInformation("Register(): Registration is succeeded., Device:" + this.Device.Id);
        }
        finally
        {
            this.Logout();
        }
    }

    public void Unregister(RegistrationOptions options)
    {
        try
        {
            this.logger.Value.LogDebug("Unregister(): Device:" + this.Device.Id);

            if (this.Status == RegistrationStatus.NotRegistered)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_NotRegistered);
            }

            if (this.Status is RegistrationStatus.Unknown)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_UnknownError);
            }

            this.SetProxy(options.Proxy);

            this.logger.Value.LogInformation($"Unregister(): Trying to unregister device on {options}, Device:{this.Device.Id}");

            // Unlike Register there is no restart path: after Stop the maintenance interface must
            // answer, else Wsdl_Maintenance_Disabled, and a polled status other than NotRegistered
            // becomes Wsdl_UnknownError.
            new RegistrationHandler(options, this.Device, this.maintenanceService).Stop();

            if (!this.soapStatusController.IsMaintenanceEnabled())
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_Maintenance_Disabled);
            }

            this.Status = RetryInvoker.InvokeOperation(this.statusReader.GetStatus, TimeSpan.FromSeconds(2), 150, static x => x == RegistrationStatus.NotRegistered);

            if (this.Status != RegistrationStatus.NotRegistered)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_UnknownError);
            }

            this.logger.Value.LogInformation("Unregister(): Unregistration is succeeded., Device:" + this.Device.Id);
        }
        finally
        {
            this.Logout();
        }
    }

    /// <summary>
    /// Logs the stored token out through a login controller built from the device's adaptor
    /// parameters, base model name and id.
    /// </summary>
    public void Logout()
    {
        if (this.userToken is not null)
        {
            LoginController.GetLoginController(new AdaptorParams(this.Device.AdaptorParams), this.Device.AdaptorParams.BaseModelName, this.Device.Id).Logout(this.userToken);
        }
    }

    /// <summary>
    /// Tries the SOAP proxy manager on the setting service first; any exception switches to the
    /// HTTP proxy manager with a new secure-channel setting. A failure there propagates, so the
    /// success message is logged only after one of the two managers applied the proxy.
    /// </summary>
    private void SetProxy(RegistrationProxy proxy)
    {
        try
        {
            this.logger.Value.LogInformation($"SetProxy(): Device:{this.Device.Id}, Trying to set proxy: {proxy}");

            new ProxyConfigurationManager(this.Device, proxy, this.deviceSettingService).Apply();
        }
        catch (Exception e)
        {
            this.logger.Value.LogError($"SetProxy(): Device:{this.Device.Id} Using HTTP instead of WSDL strategy due to exception: {e}");

            SecureChannelSetting adaptor = AuthenticatorBase.CreateAuthenticator(this.Device);
            new HttpProxyConfigurationManager(this.Device, proxy, adaptor.UseSecureChannel).Apply();
        }

        this.logger.Value.LogInformation("SetProxy(): Device:" + this.Device.Id + ": Proxy is set successfully.");
    }
}

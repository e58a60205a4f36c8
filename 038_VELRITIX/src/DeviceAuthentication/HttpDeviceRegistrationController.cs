/*
 * Registers and unregisters a device over HTTP. The constructor wakes the device, sets its IsCcrx
 * flag from a login controller and takes the secure-channel flag. It then requires maintenance to
 * answer for the current or the opposite flag, and reads the initial Status that Register and
 * Unregister check. Each operation applies the proxy and runs a worker for the current flag, then
 * once more for the opposite flag if that throws a DeviceRegistrationException. If both fail, the
 * status is re-read, the device restarted and polled, and the worker's error is rethrown only when
 * the wanted status never appears.
 */
namespace DeviceAuthentication;

using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.DeviceRegistration.Abstract;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Ioc;

internal class HttpDeviceRegistrationController : DeviceRegistrationController, IDeviceRegistrationController
{
    /// <summary>
    /// Resolved from the IoC container on first use through Logger; field initializers run before
    /// the constructor body, so the constructor can already log.
    /// </summary>
    private readonly Lazy<ILogger<HttpDeviceRegistrationController>> logger = IoC.Instance().GetLazy<ILogger<HttpDeviceRegistrationController>>();
    private readonly DeviceEndpoint endpoint;
    private readonly HttpStatusReader statusReader;
    private readonly bool useSecureChannel;

    public HttpDeviceRegistrationController(RegistrationDevice registrationDevice)
        : base(registrationDevice)
    {
        try
        {
            this.endpoint = new DeviceEndpoint(this.Device);
            this.endpoint.WakeDevice();

            ILoginController loginController = LoginController.GetLoginController(
                new AdaptorParams(registrationDevice.AdaptorParams),
                registrationDevice.AdaptorParams.BaseModelName,
                registrationDevice.Id);

            // The flag is written onto the registrationDevice argument, while later steps read
            // this.Device.IsCcrx, so this assignment has to come before the secure-channel lookup,
            // the maintenance probe and any worker.
            registrationDevice.IsCcrx = loginController.IsCCPasswordNotSupported();

            this.useSecureChannel = AuthenticatorBase.CreateAuthenticator(this.Device).UseSecureChannel;

            // Neither probe answered: the device is rejected with Http_Maintenance_Disabled before
            // any status is read.
            if (!this.IsMaintenanceEnabled())
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Http_Maintenance_Disabled);
            }

            this.statusReader = new HttpStatusReader(this.Device);
            this.Status = this.statusReader.GetStatus();

            this.Logger.LogInformation("ctor(): Initializied successfully.");
        }
        catch (DeviceRegistrationException)
        {
            throw;
        }
        catch (Exception e)
        {
            // Any other failure, for example from waking or login, becomes Http_UnknownError with
            // the original as inner exception.
            throw new DeviceRegistrationException(DeviceRegistrationError.Http_UnknownError, e);
        }
    }

    private ILogger<HttpDeviceRegistrationController> Logger => this.logger.Value;

    public void Register(RegistrationOptions options)
    {
        // Status comes from the constructor or the last operation; Registered and Unknown are
        // refused, any other status goes on.
        if (this.Status == RegistrationStatus.Registered)
        {
            throw new DeviceRegistrationException(DeviceRegistrationError.Http_AlreadyRegistered);
        }

        if (this.Status is RegistrationStatus.Unknown)
        {
            throw new DeviceRegistrationException(DeviceRegistrationError.Http_UnknownError);
        }

        // Applied outside the try block, so a proxy failure escapes without the status check and
        // restart below.
        this.SetProxy(options.Proxy);

        try
        {
            this.Logger.LogInformation($"ExecuteRegistration(): Trying to register device on {options}");

            this.ExecuteOperationUsingCcOrCcrx(options, static x => x.Start());
        }
        catch (DeviceRegistrationException e)
        {
            // The operation may have taken effect despite the error, so reading Registered here
            // counts as success.
            this.Status = this.statusReader.GetStatus();

            if (this.Status == RegistrationStatus.Registered)
            {
                this.Logger.LogInformation("Register(): Registration is succeeded.");
                return;
            }

            // Restarts the device, then re-reads the status through RetryInvoker with a 5-second
            // TimeSpan, a count of 5 and a predicate accepting only Registered; the returned value
            // is tested again below rather than trusted.
            this.endpoint.RestartDevice();

            this.Status = RetryInvoker.InvokeOperation(this.statusReader.GetStatus, TimeSpan.FromSeconds(5), 5, static x => x == RegistrationStatus.Registered);

            if (this.Status == RegistrationStatus.Registered)
            {
                this.Logger.LogInformation("Register(): Registration is succeeded.");
                return;
            }

            throw e;
        }
    }

    public void Unregister(RegistrationOptions options)
    {
        // Same flow as Register, but NotRegistered is refused and the recovery waits for
        // NotRegistered.
        if (this.Status == RegistrationStatus.NotRegistered)
        {
            throw new DeviceRegistrationException(DeviceRegistrationError.Http_NotRegistered);
        }

        if (this.Status is RegistrationStatus.Unknown)
        {
            throw new DeviceRegistrationException(DeviceRegistrationError.Http_UnknownError);
        }

        this.SetProxy(options.Proxy);

        try
        {
            this.Logger.LogInformation($"ExecuteRegistration(): Trying to unregister device on {options}");

            this.ExecuteOperationUsingCcOrCcrx(options, static x => x.Stop());
        }
        catch (DeviceRegistrationException e)
        {
            this.Status = this.statusReader.GetStatus();

            if (this.Status == RegistrationStatus.NotRegistered)
            {
                this.Logger.LogInformation("Register(): Unregistration is succeeded.");
                return;
            }

            this.endpoint.RestartDevice();

            this.Status = RetryInvoker.InvokeOperation(this.statusReader.GetStatus, TimeSpan.FromSeconds(5), 5, static x => x == RegistrationStatus.NotRegistered);

            if (this.Status == RegistrationStatus.NotRegistered)
            {
                this.Logger.LogInformation("Unregister(): Unregistration is succeeded.");
                return;
            }

            throw e;
        }
    }

    /// <summary>
    /// Builds a worker for the current IsCcrx flag, passing whether the status reader reports an
    /// authenticated session. On a DeviceRegistrationException it builds one for the opposite flag
    /// with false for that argument and runs the operation once more; a second failure propagates.
    /// The device's flag is not changed, so every call starts with its current value.
    /// </summary>
    private void ExecuteOperationUsingCcOrCcrx(RegistrationOptions options, Action<IRegistrationWorker> operation)
    {
        try
        {
            IRegistrationWorker deviceOperator = RegistrationWorkerFactory.Create(options, this.Device, this.useSecureChannel, this.Device.IsCcrx, this.statusReader.IsAuthenticated());

            operation(deviceOperator);
        }
        catch (DeviceRegistrationException e)
        {
            string command = "command center" + (this.Device.IsCcrx ? " RX" : string.Empty);

            this.Logger.LogWarning($"ExecuteOperationUsingCcOrCcrx(): Using another command center. Operation using {command} is failed due to exception {e}");

            IRegistrationWorker deviceOperator = RegistrationWorkerFactory.Create(options, this.Device, this.useSecureChannel, !this.Device.IsCcrx, false);
            operation(deviceOperator);
        }
    }

    /// <summary>
    /// True if the probe for the current flag succeeds, else the result of the probe for the
    /// opposite flag; || skips the second probe when the first returns true.
    /// </summary>
    private bool IsMaintenanceEnabled() => DeviceProbeFactory.Create(this.Device, this.Device.IsCcrx, this.useSecureChannel).ProbeSecure() || DeviceProbeFactory.Create(this.Device, !this.Device.IsCcrx, this.useSecureChannel).ProbeSecure();

    /// <summary>
    /// Uses the HTTP proxy manager with the stored secure-channel flag; exceptions are not caught
    /// here.
    /// </summary>
    private void SetProxy(RegistrationProxy proxy)
    {
        this.Logger.LogInformation($"SetProxy(): Trying to set proxy: {proxy}");

        new HttpProxyConfigurationManager(this.Device, proxy, this.useSecureChannel).Apply();

        this.Logger.LogInformation("SetProxy(): Proxy is set successfully.");
    }

    public void Logout()
    {
    }
}

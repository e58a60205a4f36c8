/*
 * Registers or unregisters a device with its HTTP command center, choosing between the plain and
 * RX variants at each step. The constructor wakes the device, decides whether it is an RX device,
 * logs in, switches on maintenance mode and reads the current registration status. The login also
 * fixes whether HTTPS is used, and every later strategy reuses that choice. Register and
 * Unregister check the cached Status, set the proxy and run the operation on one variant and then
 * the other. If both fail, they re-read the status and may restart the device before deciding
 * whether to rethrow.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.DeviceRegistration.Abstract;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;
using VELRITIX.AccessDevice.DeviceRegistration.Strategies;
using VELRITIX.AccessDevice.DeviceRegistration.Strategies.Authentication;
using VELRITIX.AccessDevice.DeviceRegistration.Strategies.Maintenance;
using VELRITIX.AccessDevice.DeviceRegistration.Strategies.Proxy;
using VELRITIX.AccessDevice.DeviceRegistration.Strategies.Registration;
using VELRITIX.AccessDevice.DeviceRegistration.Strategies.Status;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Ioc;
using System;
namespace VELRITIX.AccessDevice.DeviceRegistration.Registration
{
    /// <summary>
    /// Implements basic operations to register and unregister device on HTTP Command Center to supported elements.
    /// </summary>
    internal class HttpRegistrationController : DeviceRegistrationController, IDeviceRegistrationController
    {
        /// <summary>
        /// Used to wake the device at construction and to restart it when a register or unregister
        /// attempt fails.
        /// </summary>
        private readonly DeviceStrategy _deviceStrategy;
        /// <summary>
        /// Reads the registration status. Its IsCcrxNew flag is also passed to the first
        /// registration attempt.
        /// </summary>
        private readonly HttpCheckStatusStrategy _checkStatusStrategy;

        /// <summary>
        /// Resolved from the IoC container only when the logger is first used.
        /// </summary>
        private readonly Lazy<ILogger<HttpRegistrationController>> _lazyLogger = IoC.Instance().GetLazy<ILogger<HttpRegistrationController>>();
        private ILogger<HttpRegistrationController> _logger => _lazyLogger.Value;

        /// <summary>
        /// True when the login succeeded over HTTPS; it is passed unchanged to the maintenance,
        /// proxy and registration strategies.
        /// </summary>
        private readonly bool _ssl;

        public HttpRegistrationController(RegistrationDevice device) : base(device)
        {
            try
            {
                // Order matters: the device must be awake before the login controller is queried
                // and before authentication.
                _deviceStrategy = new DeviceStrategy(Device);
                _deviceStrategy.WakeUp();
                var loginController = LoginController.GetLoginController(new AdaptorParams(device.AdaptorParams), device.AdaptorParams.BaseModelName, device.Id);
                // IsCcrx must be set here because Authenticate and TryEnableMaintenanceMode pick
                // their variant from this flag.
                device.IsCcrx = loginController.IsCCPasswordNotSupported();

                _ssl = HttpAuthentificationStrategy.Authenticate(Device).WasSslUsed;

                // If maintenance mode cannot be enabled on either variant, the controller is never
                // built.
                if (!TryEnableMaintenanceMode())
                    throw new DeviceRegistrationException(DeviceRegistrationError.Http_Maintenance_Disabled);

                _checkStatusStrategy = new HttpCheckStatusStrategy(Device);
                // Caches the initial status; Register and Unregister check their preconditions
                // against it.
                Status = _checkStatusStrategy.GetStatus();
                _logger.LogInformation("ctor(): Initializied successfully.");
            }
            catch (DeviceRegistrationException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Http_UnknownError, e);
            }

        }

        public void Register(RegistrationOptions options)
        {
            // An Unknown status blocks both Register and Unregister.
            if (Status.Equals(RegistrationStatus.Registered))
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Http_AlreadyRegistered);
            }

            if (Status.Equals(RegistrationStatus.Unknown))
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Http_UnknownError);
            }

            // Runs outside the try below, so a proxy failure is not followed by the status recheck
            // or the restart.
            SetProxy(options.Proxy);

            try
            {
                _logger.LogInformation($"ExecuteRegistration(): Trying to register device on {options}");
                ExecuteOperationUsingCcOrCcrx(options, (strategy) => strategy.Register());
            }
            catch (DeviceRegistrationException registrationException)
            {
                // An operation may report failure even though it took effect, so the live status
                // decides success before any restart is tried.
                Status = _checkStatusStrategy.GetStatus();
                if (Status.Equals(RegistrationStatus.Registered))
                {
                    _logger.LogInformation("Register(): Registration is succeeded.");
                    return;
                }

                _deviceStrategy.Restart();
                // RetryInvoker is given a 5-second span, the number 5 and a predicate that accepts
                // only Registered. Whatever status it returns becomes the cached Status.
                Status = RetryInvoker.InvokeOperation(_checkStatusStrategy.GetStatus, TimeSpan.FromSeconds(5), 5, status=>status == RegistrationStatus.Registered);
                if (Status != RegistrationStatus.Registered)
                {
                    // Only the original registration error surfaces; errors from the status checks
                    // are not caught here.
                    throw registrationException;
                }

                _logger.LogInformation("Register(): Registration is succeeded.");
            }
        }

        public void Unregister(RegistrationOptions options)
        {
            // Mirrors Register, with NotRegistered as the blocking state and the target state.
            if (Status.Equals(RegistrationStatus.NotRegistered))
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Http_NotRegistered);
            }

            if (Status.Equals(RegistrationStatus.Unknown))
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Http_UnknownError);
            }

            SetProxy(options.Proxy);

            try
            {
                _logger.LogInformation($"ExecuteRegistration(): Trying to unregister device on {options}");
                ExecuteOperationUsingCcOrCcrx(options, (strategy) => strategy.Unregister());
            }
            catch (DeviceRegistrationException unregistrationException)
            {
                Status = _checkStatusStrategy.GetStatus();
                if (Status.Equals(RegistrationStatus.NotRegistered))
                {
                    _logger.LogInformation("Register(): Unregistration is succeeded.");
                    return;
                }

                // The restart and polling follow the same pattern as Register, but wait for
                // NotRegistered instead.
                _deviceStrategy.Restart();
                Status = RetryInvoker.InvokeOperation(_checkStatusStrategy.GetStatus, TimeSpan.FromSeconds(5), 5, status=>status == RegistrationStatus.NotRegistered);
                if (Status != RegistrationStatus.NotRegistered)
                {
                    throw unregistrationException;
                }

                _logger.LogInformation("Unregister(): Unregistration is succeeded.");
            }
        }

        /// <summary>
        /// Runs the operation on the variant given by Device.IsCcrx first. Only a
        /// DeviceRegistrationException triggers one retry on the opposite variant, with the
        /// IsCcrxNew argument forced to false. An error from the second attempt goes to the caller.
        /// </summary>
        private void ExecuteOperationUsingCcOrCcrx(RegistrationOptions options, Action<IRegistrationStrategy> operation)
        {
            try
            {
                var strategy = HttpRegistrationStrategy.Create(options, Device, _ssl, Device.IsCcrx, _checkStatusStrategy.IsCcrxNew);
                operation(strategy);
            }
            catch (DeviceRegistrationException e)
            {
                // Names the variant that failed only for the log, for example "command center RX"
                // when IsCcrx is true.
                var commandCenterName = $"command center{(Device.IsCcrx ? " RX" : string.Empty)}";
                _logger.LogWarning($"ExecuteOperationUsingCcOrCcrx(): Using another command center. " +
                    $"Operation using {commandCenterName} is failed due to exception {e}");
                var strategy = HttpRegistrationStrategy.Create(options, Device, _ssl, !Device.IsCcrx, false);
                operation(strategy);
            }
        }

        private bool TryEnableMaintenanceMode()
        {
            var deviceTypeStrategy = HttpMaintenanceStrategy.Create(Device, Device.IsCcrx, _ssl);
            // Tries the current variant first and the opposite one only if the first returns
            // false.
            return deviceTypeStrategy.TryEnableMaintenanceMode() ? true :
                HttpMaintenanceStrategy.Create(Device, !Device.IsCcrx, _ssl).TryEnableMaintenanceMode();
        }

        private void SetProxy(RegistrationProxy proxy)
        {
            _logger.LogInformation($"SetProxy(): Trying to set proxy: {proxy}");
            IProxyStrategy proxyStrategy = new HttpProxyStrategy(Device, proxy, _ssl);
            proxyStrategy.SetProxy();
            _logger.LogInformation("SetProxy(): Proxy is set successfully.");
        }

        /// <summary>
        /// Does nothing. There is no session here to close.
        /// </summary>
        public void Logout() { }
    }
}

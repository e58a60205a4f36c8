/*
 * Restarts the device, restarts its network interface, or deletes its Wi-Fi persistent information
 * through a SOAP device-control service. The constructor builds a login controller and a service
 * whose URL and timeout come from the SOAP parameters. Each public operation first calls Login,
 * which authenticates through the login controller and stores the user token on the service.
 * RestartNetwork and ResetWifiDirectPass then call Logout in a finally block, while RestartDevice
 * does not log out. Failures reach callers as DeviceControllerException or its timeout and
 * authentication variants.
 */
using System;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;

using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.AccessDevice.RestartDeviceController
{
    /// <summary>
    /// Restart Device controller.
    /// </summary>
    internal class TorlelinRestartDeviceController : IRestartDeviceController, IWifiDirectPassController
    {
        #region Fields

        /// <summary>
        /// Assigned only by StartService in the constructor. Its UserToken carries the session from
        /// Login through the SOAP call to Logout, and both Login and Logout check it for null.
        /// </summary>
        DeviceControlService _service;
        readonly SoapParams _soapParams;
        
        /// <summary>
        /// Obtained in the constructor with an empty third argument. It serves the two-level
        /// authority check, the token login and the logout.
        /// </summary>
        ILoginController _loginController = null;

        // A Logger. We use its static property 'Instance' because there is no Dependency Injection available
        private static ILogger<TorlelinRestartDeviceController> log { get { return lazyLog.Value; } }
        /// <summary>
        /// The container lookup runs when log is first read through Lazy.Value, not when this field
        /// is initialized.
        /// </summary>
        private static Lazy<ILogger<TorlelinRestartDeviceController>> lazyLog = IoC.Instance().GetLazy<ILogger<TorlelinRestartDeviceController>>();
        #endregion

        #region RestartDeviceController members

        /// <summary>
        /// Device controller builder
        /// </summary>
        /// <param name="modelName"></param>
        /// <param name="adaptorParams"></param>
        /// <returns></returns>
        internal static IRestartDeviceController GetController(string modelName, AdaptorParams adaptorParams)
        {
            // Each call builds a new controller with its own service and token state, so sessions
            // are not shared between instances.
            return new TorlelinRestartDeviceController(modelName, adaptorParams);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="modelName"></param>
        /// <param name="adaptorParams"></param>
        private TorlelinRestartDeviceController(string modelName, AdaptorParams adaptorParams)
        {
            // Login and Logout call this controller without a null check, so it must be set here.
            _loginController = LoginController.GetLoginController(adaptorParams, modelName, string.Empty);

            // StartService reads Uri and SoapTimeout from these parameters, so this assignment has
            // to come before that call.
            _soapParams = adaptorParams.AdaptorSoapParams;
            log.LogDebug("TorlelinRestartDeviceController.TorlelinRestartDeviceController(): Started");
            StartService();
            log.LogDebug("TorlelinRestartDeviceController.TorlelinRestartDeviceController(): Finished");
        }

        /// <summary>
        /// Execute reboot
        /// </summary>
        public void RestartDevice()
        {
            log.LogDebug("TorlelinRestartDeviceController.RestartDevice(): Started");
            try
            {
                // 1: Login
                Login();

                // 2: Reeboot 
                restart_deviceResponse response = _service.restart_device(new restart_deviceRequest());
                // Any result other than NO_ERROR counts as a failed reboot. The exception thrown
                // here reaches the catch below and is rethrown unchanged.
                if (response.result != RESULT_CODE_TYPE.NO_ERROR)
                {
                    log.LogError("TorlelinRestartDeviceController.RestartDevice(): Returned ERROR result: " + response.result.ToString());
                    throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                }

                log.LogDebug("TorlelinRestartDeviceController.RestartDevice(): Finished");
            }
            catch (Exception ex)
            {
                log.LogError(ex, "TorlelinRestartDeviceController.RestartDevice(): Exceprion caught:");

                // DeviceControllerException instances pass through as they are. Any other
                // exception, network errors included, becomes a generic UNEXPECTED_RESPONSE, so
                // this method never maps a timeout the way RestartNetwork does.
                if (ex is DeviceControllerException)
                {
                    throw (ex);
                }
                else
                {
                    throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                }
            }
        }

        /// <summary>
        /// Logs in, then deletes the Wi-Fi persistent information. The response is not inspected.
        /// Exceptions other than DeviceControllerException become UNEXPECTED_RESPONSE, and Logout
        /// runs in every case.
        /// </summary>
        public void ResetWifiDirectPass()
        {
            log.LogDebug("TorlelinRestartDeviceController.ResetWifiDirectPass: Called");
            
            try
            {
                this.Login();
                delete_wifi_persistent_informationResponse response 
                    = _service.delete_wifi_persistent_information(new delete_wifi_persistent_informationRequest());
                // BHC_Random 사용으로 Result 값 무시

                log.LogDebug("TorlelinRestartDeviceController.ResetWifiDirectPass: End");
            }
            catch (Exception e)
            {
                log.LogError("TorlelinRestartDeviceController.ResetWifiDirectPass.Exceprion.Message: " + e.Message);
                log.LogError("TorlelinRestartDeviceController.ResetWifiDirectPass.Exceprion.StackTrace: " + e.StackTrace);
                // A DeviceControllerException, such as one raised by Login, keeps its message.
                // Everything else is flattened into UNEXPECTED_RESPONSE.
                if (e is DeviceControllerException)
                {
                    throw e;
                }
                throw new DeviceControllerException("UNEXPECTED_RESPONSE");
            }
            finally
            {
                // This also runs when Login threw. Login has then already set UserToken to null,
                // so Logout skips the device logout and only resets the token.
                this.Logout();
            }
        }

        /// <summary>
        /// Execute network reboot
        /// </summary>
        public void RestartNetwork()
        {
            // The flow matches RestartDevice, but timeout and connect failures are reported
            // separately and the session is always closed.
            try
            {
                // 1: Login
                Login();

                // 2: Network Reeboot 
                restart_networkResponse response = _service.restart_network(new restart_networkRequest());
                if (response.result != RESULT_CODE_TYPE.NO_ERROR)
                {
                    log.LogError("TorlelinRestartDeviceController.RestartNetwork(): Returned ERROR result: " + response.result.ToString());
                    throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                }

                log.LogDebug("TorlelinRestartDeviceController.RestartNetwork(): Finished");
            }
            catch (Exception e)
            {
                log.LogError(e, "TorlelinRestartDeviceController.RestartNetwork(): Exception caught:");
                // A WebException with status Timeout or ConnectFailure, for example when
                // SoapTimeout expires during restart_network, becomes
                // DeviceControllerTimeoutException. Any other status falls through to
                // UNEXPECTED_RESPONSE.
                if (e is System.Net.WebException)
                {
                    System.Net.WebException e1 = e as System.Net.WebException;
                    if (e1.Status == System.Net.WebExceptionStatus.Timeout
                        || e1.Status == System.Net.WebExceptionStatus.ConnectFailure)
                    {
                        throw new DeviceControllerTimeoutException("Timeout has expired.");
                    }
                }
                if (e is DeviceControllerException)
                {
                    throw e;
                }
                throw new DeviceControllerException("UNEXPECTED_RESPONSE");
            }
            finally
            {
                // This runs after success and after failure alike, so the token never outlives
                // this call.
                Logout();
            }
        }
        
        #endregion

        #region Private methods

        /// <summary>
        /// Execute login.
        /// </summary>
        private void Login()
        {
            log.LogDebug("TorlelinRestartDeviceController.login(): Started");
            // A missing service is reported as an authentication failure carrying the exc_timeout
            // message, and no request is sent.
            if (_service == null)
            {
                log.LogError("TorlelinRestartDeviceController.login(): service == null.");
                throw new DeviceControllerAuthenticationException("exc_timeout", OperationStatusInfo.AUTH_FAIL);
            }
            
            try
            {
                // 1: Authority Account Login and Get usertoken

                // Authority Authentication
                if (!_loginController.Login(LoginController.LoginLevel.Level1, LoginController.LoginLevel.Level1))
                {
                    // Both levels passed are Level1. A false result stops the login before any
                    // token is requested.
                    throw new DeviceControllerAuthenticationException("auth_fail", OperationStatusInfo.AUTH_FAIL);
                }

                // IS-18-1046-0106
                LoginResult loginResult = _loginController.Login(true);

                // Login result process
                switch (loginResult.ResultCode)
                {   // Normal Good
                    // Success is the only case that stores a token. Every other result code
                    // throws, and the catch below clears the token again.
                    case LoginResult.LoginResultCodeType.Success:
                        _service.UserToken = loginResult.UserToken;
                        break;
                    // Unexpected error
                    case LoginResult.LoginResultCodeType.InternalError:
                        throw new DeviceControllerAuthenticationException("UNEXPECTED_RESPONSE", OperationStatusInfo.AUTH_FAIL);

                    // Certification Failure. Password error
                    case LoginResult.LoginResultCodeType.InvalidPasswordError:
                    // These five codes all mean the credentials or the account were rejected, so
                    // they share the auth_fail message.
                    case LoginResult.LoginResultCodeType.AccountLockoutError:
                    case LoginResult.LoginResultCodeType.PasswordPolicyError:
                    case LoginResult.LoginResultCodeType.NotSupportedError:
                    case LoginResult.LoginResultCodeType.AuthenticationError:
                        throw new DeviceControllerAuthenticationException("auth_fail", OperationStatusInfo.AUTH_FAIL);
                    // some other unexpected error
                    default:
                        throw new DeviceControllerAuthenticationException("UNEXPECTED_RESPONSE", OperationStatusInfo.AUTH_FAIL);
                }
            }
            catch (Exception e)
            {
                // Info. On login failure, UserToken is deleted so that subsequent processing cannot be performed. 
                _service.UserToken = null;
                // The exception is logged before it is classified. Exceptions are then mapped in
                // this order: network timeout, protocol violation, device-controller exception,
                // and finally a generic authentication failure.
                log.LogError($"TorlelinRestartDeviceController.login(): Exeption caught: {e}");
                if (e is System.Net.WebException)
                {
                    // Only Timeout and ConnectFailure count as timeouts here. Other WebException
                    // statuses end as auth_fail.
                    if (((System.Net.WebException)e).Status == System.Net.WebExceptionStatus.Timeout ||
                        ((System.Net.WebException)e).Status == System.Net.WebExceptionStatus.ConnectFailure)
                    {
                        throw new DeviceControllerTimeoutException("exc_timeout");
                    }
                }
                // Connection failure
                if (e is System.Net.ProtocolViolationException)
                {
                    // ProtocolViolationException is reported as a connection error rather than an
                    // authentication failure.
                    throw new DeviceControllerException("connection_error");
                }
                // Information. Exception thrown from LoginController is rethrow
                if (e is DeviceControllerException)
                {
                    throw;
                }
                // Any exception not matched above ends as an authentication failure.
                throw new DeviceControllerAuthenticationException("auth_fail", OperationStatusInfo.AUTH_FAIL);
            }
            // This line is reached only after the Success case, because every other path throws.
            log.LogDebug("TorlelinRestartDeviceController.login(): Finished");
        }

        /// <summary>
        /// Execute logout.
        /// </summary>
        private void Logout()
        {
            // Callers run this from finally blocks, so it must not throw: a null service returns
            // at once, and device errors are caught.
            log.LogDebug("TorlelinRestartDeviceController.Logout(): Started");
            // device controller not initialized
            if (_service == null) return;

            // Destroy login context
            try
            {
                // The token is null when Login failed or never ran. In that case only the local
                // reset below happens.
                if (_service.UserToken != null)
                {
                    _loginController.Logout(_service.UserToken);
                }
            }
            catch (Exception e)
            {
                 // The error is logged and swallowed, so an exception that is already propagating
                 // from the caller's try block is not replaced.
                 log.LogError(e, "TorlelinRestartDeviceController.Logout(): Exception caught:");
            }
            // The token is cleared even when the device logout failed, so a later Login starts
            // from a clean state.
            _service.UserToken = null;
            log.LogDebug("TorlelinRestartDeviceController.Logout(): Finished");
        }

        /// <summary>
        /// Setting Service
        /// </summary>
        private void StartService()
        {
            // Called once from the constructor. Login and Logout treat a null service as not
            // initialized.
            this._service = new DeviceControlService();
            _service.Url = _service.Url.Replace("http://127.0.0.1:9090", _soapParams.Uri);
            // When SoapTimeout expires, the call fails with a WebException of status Timeout.
            // RestartNetwork and Login convert that into DeviceControllerTimeoutException.
            _service.Timeout = _soapParams.SoapTimeout;
        }

        #endregion
    }
}

/*
 * Restarts a device or its network, and clears its stored Wi-Fi persistent information, through
 * SOAP calls on a DeviceControlService. The constructor gets a login controller for the model and
 * points the service at the device's SOAP URI. Every operation first calls login, which passes a
 * Level1 login check and then stores the token from a second login on the service. RestartNetwork
 * and ResetWifiDirectPass call Logout in finally. Failures are turned into DeviceController
 * exceptions with short keys such as auth_fail, exc_timeout and UNEXPECTED_RESPONSE.
 */
using System;
using System.Net;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.RestartDeviceController;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.RESULT_CODE_TYPE;

namespace RestartDeviceAdaptors;

internal class TorlelinRestartDeviceController : IRestartDeviceController, IWifiDirectPassController
{
    /// <summary>
    /// Shared by every operation; login puts the session token on it and Logout clears it.
    /// </summary>
    private DeviceControlService _service;
    private readonly SoapParams _torlelinSoapParams;
    private ILoginController _pelroriaLoginCtrl;
    /// <summary>
    /// Created lazily from IoC on first use and shared by all instances.
    /// </summary>
    private static Lazy<ILogger<TorlelinRestartDeviceController>> s_logger = IoC.Instance().GetLazy<ILogger<TorlelinRestartDeviceController>>();

    /// <summary>
    /// Get implementation of TorlelinRestartDeviceController
    /// </summary>
    /// <param name="modelName">Device's model name</param>
    /// <param name="adaptorParams">Device's adaptor params</param>
    /// <returns>Implementtion of IRestartDeviceController</returns>
    internal static IRestartDeviceController Create(string modelName, AdaptorParams adaptorParams)
    {
        return new TorlelinRestartDeviceController(modelName, adaptorParams);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TorlelinRestartDeviceController"/> class.
    /// </summary>
    /// <param name="modelName">Name of the model.</param>
    /// <param name="adaptorParams">The adaptor parameters.</param>
    private TorlelinRestartDeviceController(string modelName, AdaptorParams adaptorParams)
    {
        _pelroriaLoginCtrl = LoginController.GetLoginController(adaptorParams, modelName, string.Empty);
        _torlelinSoapParams = adaptorParams.AdaptorSoapParams;
        s_logger.Value.LogDebug("TorlelinRestartDeviceController.TorlelinRestartDeviceController(): Started");
        // Must run after _torlelinSoapParams is set, because CreateService reads its Uri and
        // timeout.
        CreateService();
        s_logger.Value.LogDebug("TorlelinRestartDeviceController.TorlelinRestartDeviceController(): Finished");
    }

    /// <summary>
    /// Restart device
    /// </summary>
    public void RestartDevice()
    {
        s_logger.Value.LogDebug("TorlelinRestartDeviceController.RestartDevice(): Started");
        try
        {
            // Attaches the user token that the following SOAP call needs.
            login();

            restart_deviceRequest restartDeviceRequest = new restart_deviceRequest();
            restart_deviceResponse restartDeviceResponse = _service.restart_device(restartDeviceRequest);

            // Any result code other than NORMAL is reported as UNEXPECTED_RESPONSE.
            if (restartDeviceResponse.result != RESULT_CODE_TYPE.NORMAL)
            {
                s_logger.Value.LogError("TorlelinRestartDeviceController.RestartDevice(): Returned ERROR result: " + restartDeviceResponse.result.ToString());
                throw new DeviceControllerException("UNEXPECTED_RESPONSE");
            }
            s_logger.Value.LogDebug("TorlelinRestartDeviceController.RestartDevice(): Finished");
        }
        catch (Exception e)
        {
            s_logger.Value.LogError("TorlelinRestartDeviceController.RestartDevice(): Exceprion caught:", e);
            // Exceptions of type DeviceControllerException are passed on as they are; any other
            // exception is replaced with UNEXPECTED_RESPONSE.
            if (e is DeviceControllerException)
            {
                throw e;
            }
            throw new DeviceControllerException("UNEXPECTED_RESPONSE");
        }
    }

    /// <summary>
    /// Deletes the device's Wi-Fi persistent information; the service response is not checked, so
    /// only an exception counts as failure.
    /// </summary>
    public void ResetWifiDirectPass()
    {
        s_logger.Value.LogDebug("TorlelinRestartDeviceController.ResetWifiDirectPass: Called");

        try
        {
            login();

            delete_wifi_persistent_informationRequest request = new();

            _service.delete_wifi_persistent_information(request);

            s_logger.Value.LogDebug("TorlelinRestartDeviceController.ResetWifiDirectPass: End");
        }
        catch (Exception e)
        {
            s_logger.Value.LogError("TorlelinRestartDeviceController.ResetWifiDirectPass.Exceprion.Message: " + e.Message);
            s_logger.Value.LogError("TorlelinRestartDeviceController.ResetWifiDirectPass.Exceprion.StackTrace: " + e.StackTrace);
            if (e is DeviceControllerException)
            {
                throw e;
            }
            throw new DeviceControllerException("UNEXPECTED_RESPONSE");
        }
        finally
        {
            // Runs on success and on failure, so the session token is released either way.
            Logout();
        }
    }

    /// <summary>
    /// Restart network
    /// </summary>
    public void RestartNetwork()
    {
        try
        {
            login();

            restart_networkRequest restartDeviceRequest = new restart_networkRequest();
            restart_networkResponse restartDeviceResponse = _service.restart_network(restartDeviceRequest);

            if (restartDeviceResponse.result != RESULT_CODE_TYPE.NORMAL)
            {
                s_logger.Value.LogError("TorlelinRestartDeviceController.RestartNetwork(): Returned ERROR result: " + restartDeviceResponse.result.ToString());
                throw new DeviceControllerException("UNEXPECTED_RESPONSE");
            }
            s_logger.Value.LogDebug("TorlelinRestartDeviceController.RestartNetwork(): Finished");
        }
        catch (Exception e)
        {
            s_logger.Value.LogError(e, "TorlelinRestartDeviceController.RestartNetwork(): Exception caught:");
            // Unlike RestartDevice, a WebException timeout or connect failure here becomes
            // DeviceControllerTimeoutException instead of UNEXPECTED_RESPONSE.
            if (e is WebException ex)
            {
                if (ex.Status == WebExceptionStatus.Timeout || ex.Status == WebExceptionStatus.ConnectFailure)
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
            Logout();
        }
    }

    /// <summary>
    /// Login
    /// </summary>
    private void login()
    {
        s_logger.Value.LogDebug("TorlelinRestartDeviceController.login(): Started");
        // A missing service is reported as an authentication failure with the exc_timeout key.
        if (_service == null)
        {
            s_logger.Value.LogError("TorlelinRestartDeviceController.login(): service == null.");
            throw new DeviceControllerAuthenticationException("exc_timeout");
        }
        try
        {
            // Two steps: the Level1 login must succeed first, and only the result of the second
            // login supplies the token.
            if (!_pelroriaLoginCtrl.Login(LoginController.LoginLevel.Level1))
            {
                throw new DeviceControllerAuthenticationException("auth_fail");
            }

            var loginResult = _pelroriaLoginCtrl.Login(true);

            switch (loginResult.ResultCode)
            {
                case LoginResult.LoginResultCodeType.Success:
                    // Only this case leaves login normally; every other result code throws.
                    _service.UserToken = loginResult.UserToken;
                    break;

                case LoginResult.LoginResultCodeType.InternalError:
                    throw new DeviceControllerAuthenticationException("UNEXPECTED_RESPONSE");

                case LoginResult.LoginResultCodeType.AuthenticationError:
                case LoginResult.LoginResultCodeType.InvalidPasswordError:
                case LoginResult.LoginResultCodeType.AccountLockoutError:
                case LoginResult.LoginResultCodeType.NotSupportedError:
                case LoginResult.LoginResultCodeType.PasswordPolicyError:
                    throw new DeviceControllerAuthenticationException("auth_fail");

                default:
                    throw new DeviceControllerAuthenticationException("UNEXPECTED_RESPONSE");
            }
        }
        catch (Exception e)
        {
            // The token is cleared on any failure, so Logout will not send a token from a session
            // that failed.
            _service.UserToken = null;
            s_logger.Value.LogError($"TorlelinRestartDeviceController.login(): Exeption caught: {e}");
            if (e is WebException)
            {
                WebException ex = (WebException)e;
                if (ex.Status == WebExceptionStatus.Timeout || ex.Status == WebExceptionStatus.ConnectFailure)
                {
                    throw new DeviceControllerTimeoutException("exc_timeout");
                }
            }
            // A protocol violation becomes a connection_error and is not reported as an
            // authentication failure.
            if (e is ProtocolViolationException)
            {
                throw new DeviceControllerException("connection_error");
            }
            if (e is DeviceControllerException)
            {
                throw;
            }
            // Any remaining unexpected exception is reported as auth_fail.
            throw new DeviceControllerAuthenticationException("auth_fail");
        }
        s_logger.Value.LogDebug("TorlelinRestartDeviceController.login(): Finished");
    }

    /// <summary>
    /// Log out of WSDL.
    /// </summary>
    private void Logout()
    {
        s_logger.Value.LogDebug("TorlelinRestartDeviceController.Logout(): Started");
        // Nothing to release if the service was never created.
        if (_service == null)
        {
            return;
        }
        try
        {
            // Logout is sent only when login actually stored a token.
            if (_service.UserToken != null)
            {
                _pelroriaLoginCtrl.Logout(_service.UserToken);
            }
        }
        catch (Exception e)
        {
            // Logout errors are only logged, so a logout failure in a finally block cannot replace
            // the operation's own result or exception.
            s_logger.Value.LogError("TorlelinRestartDeviceController.Logout(): Exception caught:", e);
        }

        // The token is cleared even if the logout call failed.
        _service.UserToken = null;
        s_logger.Value.LogDebug("TorlelinRestartDeviceController.Logout(): Finished");
    }

    /// <summary>
    /// Create restart service.
    /// </summary>
    private void CreateService()
    {
        _service = new DeviceControlService();

        _service.Url = _service.Url.Replace("http://127.0.0.1:9090", _torlelinSoapParams.Uri);
        // The SOAP timeout from the adaptor parameters applies to every call made through this
        // service.
        _service.Timeout = _torlelinSoapParams.SoapTimeout;
    }
}

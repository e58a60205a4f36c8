/*
 * Signs in to the device through a login controller and reduces every outcome to either a user
 * token or an OptionalFunctionException whose message is a reason key such as
 * "OPTIONAL_FUNCTION_REASON_AUTH_ERROR" or "exc_timeout". The constructor fetches one controller,
 * and both Login and Logout then use it, so a token from Login is meant to be handed back to
 * Logout on the same helper. Login sorts failures by the result code the controller reports or,
 * when the call throws, by the exception type. Logout leaves conversion of its failures to
 * ExceptionConverter.
 */
using System;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.OptionalFunctionsController.Exceptions;
using VELRITIX.AccessDevice.OptionalFunctionsController.Soap;
using System.Net;

namespace VELRITIX.AccessDevice.OptionalFunctionsController
{
    /// <summary>
    /// Ensures the login process for DeviceController stuff.
    /// Exceptions thrown in this file all mean authentication/login failures.
    /// </summary>
    internal sealed class LoginHelper
    {
        private readonly ILogger Log;
        private readonly ILoginController _loginController;

        public LoginHelper(AdaptorParams adaptorParams, AbstractServiceFactory serviceFactory, ILogger Log)
        {
            this.Log = Log;
            // Obtained once here; every Login and Logout call on this helper goes through this
            // same controller instance.
            _loginController = LoginController.GetLoginController(adaptorParams, string.Empty, string.Empty);
        }

        public USERTOKEN_ENTRY Login()
        {
            try
            {
                // Any exception from the controller lands in the catch block and is rethrown as one
                // of the catch's reasons; the OptionalFunctionException thrown by the switch below
                // passes through it unchanged.
                LoginResult result = _loginController.Login(true);
                // Success is the only case that returns, and every other branch throws, so a
                // caller gets a token only from a Success result.
                switch (result.ResultCode)
                {
                    case LoginResult.LoginResultCodeType.Success:
                        // succeed
                        return result.UserToken;

                    // An internal error on the device side maps to the generic "exc_unexpected"
                    // key rather than the authentication reason.
                    case LoginResult.LoginResultCodeType.InternalError:
                        // abnormal
                        Log.LogError("LoginHelper.Login(): GetAuthenticationStatus is failed with {0} result", result.ResultCode);
                        throw new OptionalFunctionException("exc_unexpected");

                    // These fourteen codes cover bad credentials, lockout, sleep state, clock skew
                    // and token problems, and all of them collapse to one authentication reason;
                    // the specific code survives only in the log.
                    case LoginResult.LoginResultCodeType.AuthenticationError:
                    case LoginResult.LoginResultCodeType.PasswordPolicyError:
                    case LoginResult.LoginResultCodeType.InvalidUserIdError:
                    case LoginResult.LoginResultCodeType.InvalidPasswordOrUserError:
                    case LoginResult.LoginResultCodeType.InvalidPasswordError:
                    case LoginResult.LoginResultCodeType.AccountLockoutError:
                    case LoginResult.LoginResultCodeType.DeepSleepNowError:
                    case LoginResult.LoginResultCodeType.DomainNameError:
                    case LoginResult.LoginResultCodeType.PasswordExpiredError:
                    case LoginResult.LoginResultCodeType.OutOfLoginSessionError:
                    case LoginResult.LoginResultCodeType.NotSupportedError:
                    case LoginResult.LoginResultCodeType.KerberosSkewError:
                    case LoginResult.LoginResultCodeType.InvalidTokenError:
                    case LoginResult.LoginResultCodeType.InvalidAuthenticationTypeError:
                        // normal
                        Log.LogError("LoginHelper.Login(): GetUserToken is failed with {0} result", result.ResultCode);
                        throw new OptionalFunctionException("OPTIONAL_FUNCTION_REASON_AUTH_ERROR");

                    // Any code not listed above becomes the unknown reason.
                    default:
                        throw new OptionalFunctionException("OPTIONAL_FUNCTION_REASON_UNKNOWN");
                }
            }
            catch (Exception e)
            {
                Log.LogError(e, "LoginHelper.Login(): Exception caught:");
                if (e is OptionalFunctionException)
                {
                    throw;
                }

                // Failures sending over the SOAP HTTPS channel or from the device controller layer
                // report the SSL sending reason instead of an authentication one.
                if (e is HTTPSSoapClientException || e is DeviceControllerException)
                {
                    throw new OptionalFunctionException("OPTIONAL_FUNCTION_REASON_FAIL_TO_SEND_WITH_ENHANCED_WSD_OVER_SSL");
                }

                var ex = e as WebException;
                if(ex is not null)
                {
                    // Only Timeout and ConnectFailure map to "exc_timeout"; a WebException with
                    // any other status falls through to the authentication reason below.
                    if(ex.Status == WebExceptionStatus.Timeout || ex.Status == WebExceptionStatus.ConnectFailure) throw new OptionalFunctionException("exc_timeout");
                }

                throw new OptionalFunctionException("OPTIONAL_FUNCTION_REASON_AUTH_ERROR");
            }
        }

        /// <summary>
        /// A null token is skipped without contacting the device. Any exception from the controller
        /// is logged, and whatever ExceptionConverter returns for it is thrown in its place.
        /// </summary>
        public void Logout(USERTOKEN_ENTRY token)
        {
            Log.LogDebug("LoginHelper.Logout(): Started");

            try
            {
                if(token is not null) _loginController.Logout(token);
            }
            catch (Exception e)
            {
                Log.LogError("LoginHelper.Logout(): Exception caught:", e);
                throw ExceptionConverter.ConvertException(e);
            }
        }
    }
}

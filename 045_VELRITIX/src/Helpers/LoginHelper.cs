/*
 * Logs in and out against a device through one login controller, which the constructor creates
 * from the adaptor parameters and both methods then share. AcquireUserToken returns the token from
 * a successful login; any failure, whether a non-success result code or a thrown exception,
 * becomes an OptionalFunctionException whose message is a reason key.
 * ExceptionConverter.ExceptionToResultObject can later turn such a key into a result status.
 * ReleaseUserToken takes the token acquired earlier and logs out with it, converting failures
 * through ExceptionConverter.
 */
using System;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.LoginController;
using VELRITIX.AccessDevice.OptionalFunctionsController;
using VELRITIX.AccessDevice.OptionalFunctionsController.Soap;
using VELRITIX.AccessDevice.OptionalFunctionsController.Exceptions;

namespace Helpers
{
    /// <summary>
    /// A class which used to perform login and logout operations for optional function controller.
    /// </summary>
    internal sealed class LoginHelper
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private readonly ILogger Log;

        /// <summary>
        /// The login controller.
        /// </summary>
        private readonly ILoginController loginController;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="adaptorParams">The adaptor parameters.</param>
        /// <param name="serviceFactory">The soap client factory.</param>
        /// <param name="log">The logger.</param>
        public LoginHelper(AdaptorParams adaptorParams, AbstractServiceFactory serviceFactory, ILogger log)
        {
            Log = log;
            // Both methods use this one controller, so the logout goes through the same instance
            // that produced the token.
            loginController = LoginController.GetLoginController(adaptorParams, string.Empty, string.Empty);
        }

        /// <summary>
        /// Performs login operation.
        /// </summary>
        /// <returns>Authenticated user token.</returns>
        public USERTOKEN_ENTRY AcquireUserToken()
        {
            USERTOKEN_ENTRY result;
            try
            {
                LoginResult loginResult = loginController.Login(true);

                switch (loginResult.ResultCode)
                {
                    // Only Success yields a token; every other code throws, so result is
                    // always assigned when the method returns.
                    case LoginResult.LoginResultCodeType.Success:
                        result = loginResult.UserToken;
                        break;

                    // The login answers InternalError when get_authentication_status fails.
                    case LoginResult.LoginResultCodeType.InternalError:
                        Log.LogError("LoginHelper.Login(): GetAuthenticationStatus is failed with {0} result", loginResult.ResultCode);
                        throw new OptionalFunctionException("exc_unexpected");

                    // The codes the login converts from a failed login_system.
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
                        Log.LogError("LoginHelper.Login(): GetUserToken is failed with {0} result", loginResult.ResultCode);
                        throw new OptionalFunctionException("OPTIONAL_FUNCTION_REASON_AUTH_ERROR");

                    // Any result code not listed above is reported with the unknown-reason key
                    // rather than as an authentication error.
                    default:
                        throw new OptionalFunctionException("OPTIONAL_FUNCTION_REASON_UNKNOWN");
                }
            }
            catch (Exception e)
            {
                // Every exception is logged here, including the OptionalFunctionExceptions thrown
                // by the switch above, so those failures are logged twice.
                Log.LogError(e, "LoginHelper.Login(): Exception caught:");

                // Rethrowing keeps the key chosen in the switch. Without this step, those
                // exceptions would fall through to the final throw and all become authentication
                // errors.
                if (e is OptionalFunctionException)
                {
                    throw;
                }

                // SOAP-over-HTTPS client and device controller failures are both reported as a
                // failure to send with Enhanced WSD over SSL.
                if (e is HTTPSSoapClientException ||
                    e is DeviceControllerException)
                {
                    throw new OptionalFunctionException("OPTIONAL_FUNCTION_REASON_FAIL_TO_SEND_WITH_ENHANCED_WSD_OVER_SSL");
                }

                System.Net.WebException webException = e as System.Net.WebException;
                if (webException != null)
                {
                    // Only a timeout or a connect failure maps to "exc_timeout". A WebException
                    // with any other status, such as a name resolution failure, falls through to
                    // the authentication-error key.
                    if (webException.Status == System.Net.WebExceptionStatus.Timeout ||
                        webException.Status == System.Net.WebExceptionStatus.ConnectFailure)
                    {
                        throw new OptionalFunctionException("exc_timeout");
                    }
                }

                // Any remaining exception type is reported as an authentication error.
                // ExceptionConverter differs here, because it gives unrecognised exceptions the
                // unknown-reason key.
                throw new OptionalFunctionException("OPTIONAL_FUNCTION_REASON_AUTH_ERROR");
            }

            // This line is reached only through the Success case, because every other path throws.
            return result;
        }

        /// <summary>
        /// Performs logout operation.
        /// </summary>
        /// <param name="userToken">The authenticated user token.</param>
        public void ReleaseUserToken(USERTOKEN_ENTRY userToken)
        {
            Log.LogDebug("LoginHelper.Logout(): Started");
            try
            {
                // A null token makes the call a no-op, so release can be called after a failed
                // acquire without touching the controller.
                if (userToken != null)
                {
                    this.loginController.Logout(userToken);
                }
            }
            catch (Exception e)
            {
                Log.LogError("LoginHelper.Logout(): Exception caught:", e);
                // An OptionalFunctionException passes through unchanged, and any other exception
                // is wrapped with a key from GetExceptionMessage. For example, a WebException with
                // Timeout status becomes "ab_timeout" here, where acquire uses "exc_timeout";
                // ExceptionToResultObject treats both keys as a timeout.
                throw ExceptionConverter.ConvertException(e);
            }
        }
    }
}

/*
 * Logs in to a device's SOAP authentication service and keeps the user token it returns, so other
 * SOAP clients can reuse it. The constructor builds one service proxy aimed at SoapParams.Uri with
 * its timeout. LoginSystem polls the authentication status, chooses the authentication method from
 * the configured mode, sends the login, polls again and then stores the token. Every failure in
 * LoginSystem surfaces as a plain Exception whose message is one of the code constants.
 * LogoutSystem follows a successful LoginSystem and sends the stored token through a separate
 * proxy, logging errors instead of throwing them.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using OBROVIK.Utility.Ioc;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Threading;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    public sealed class SoapAuthenticationAuthorizationCommunicator
    {
        /// <summary>
        /// These are the exception messages LoginSystem uses. Only exc_timeout and auth_fail can
        /// leave it, because its catch block rewraps everything else.
        /// </summary>
        internal const string UnexpectedErrorCode = "exc_unexpected";
        internal const string AuthFailCode = "auth_fail";
        internal const string TimeoutErrorCode = "exc_timeout";
        private readonly SoapParams _soapParams;
        /// <summary>
        /// Stays null until LoginSystem gets a SUCCESS login response; a failed login never
        /// overwrites it.
        /// </summary>
        private USERTOKEN_ENTRY m_usertoken;

        /// <summary>
        /// The logger is resolved from the IoC container on the first read of Log, not at
        /// construction.
        /// </summary>
        private readonly Lazy<ILogger<SoapAuthenticationAuthorizationCommunicator>> _log =
            IoC.Instance().GetLazy<ILogger<SoapAuthenticationAuthorizationCommunicator>>();

        public ILogger<SoapAuthenticationAuthorizationCommunicator> Log
        {
            get { return _log.Value; }
        }

        public USERTOKEN_ENTRY UserToken
        {
            get { return m_usertoken; }
            private set { m_usertoken = value; }
        }

        private readonly IAuthenticationAuthorizationService _pAuthenticationAuthorizationService;

        public SoapAuthenticationAuthorizationCommunicator(SoapParams soapParams)
        {
            _soapParams = soapParams;
            // The proxy is built once here, and LoginSystem reuses it for every status and login
            // call.
            _pAuthenticationAuthorizationService = CreateAuthenticationAuthorizationService(soapParams);
        }

        private static IAuthenticationAuthorizationService CreateAuthenticationAuthorizationService(SoapParams pSoapParams)
        {
            IAuthenticationAuthorizationService authenticationAuthorizationService = new AuthenticationAuthorizationService();

            // String.Replace swaps the fixed host-and-port prefix of the proxy's default Url for
            // SoapParams.Uri; if the default Url lacks that prefix, the Url stays unchanged.
            authenticationAuthorizationService.Url = authenticationAuthorizationService.Url.Replace("http://127.0.0.1:9090", pSoapParams.Uri);
            authenticationAuthorizationService.Timeout = pSoapParams.SoapTimeout;

            return authenticationAuthorizationService;
        }

        /// <summary>
        /// Throws Exception(exc_timeout) when a SOAP call times out or cannot connect, and
        /// Exception(auth_fail) for every other failure, including a null response. On success,
        /// UserToken holds the device's token.
        /// </summary>
        public void LoginSystem()
        {
            Log.LogDebug("SoapAuthenticationAuthorizationCommunicator.LoginSystem(): Started");
            try
            {
                login_systemRequest loginSystemRequest = new login_systemRequest();
                get_authentication_statusRequest authenticationStatusRequest = new get_authentication_statusRequest();
                get_authentication_statusResponse authenticationStatusResponse =
                    _pAuthenticationAuthorizationService.get_authentication_status(authenticationStatusRequest);
                // Polls while the device reports RESULT_CODE_PROCESSING: at most 10 retries 5 s
                // apart. That makes up to 11 calls and 50 s of sleep before the last response is
                // judged.
                int iTryCounts = 10;
                while (authenticationStatusResponse.result == RESULT_CODE_TYPE.RESULT_CODE_PROCESSING &&
                       iTryCounts > 0)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(5));
                    authenticationStatusResponse =
                        _pAuthenticationAuthorizationService.get_authentication_status(authenticationStatusRequest);
                    iTryCounts--;
                }

                // Any result other than SUCCESS aborts the login, including one still PROCESSING
                // after the retries.
                if (authenticationStatusResponse.result != RESULT_CODE_TYPE.SUCCESS)
                {
                    Log.LogError("SoapAuthenticationAuthorizationCommunicator.LoginSystem(): authenticationStatusResponse.result = '{0}'", authenticationStatusResponse.result);
                    throw new Exception(UnexpectedErrorCode);
                }

                // In ExternalServer mode the method the device reports is used; in every other
                // mode internal-database authentication is sent whatever the device reports.
                if (_soapParams.AuthenticationMode == SoapParams.AuthenticationModeValues.ExternalServer)
                {
                    loginSystemRequest.authentication_method =
                        SoapConverterHelper.ToAuthenticationType(authenticationStatusResponse.authentication_method);
                }
                else
                {
                    loginSystemRequest.authentication_method =
                        SoapConverterHelper.ToAuthenticationType(AUTHENTICATION_STATUS_TYPE
                            .AUTHENTICATION_STATUS_CONFIGURED_FOR_INTERNAL_DATABASE);
                }

                loginSystemRequest.userid = _soapParams.User;

                BRAVALIA.PasswordEncrypt.PasswordEncrypt passwordEncrypt = new BRAVALIA.PasswordEncrypt.PasswordEncrypt();
                // The password field carries the encoder's output for this user and password, not
                // the raw password.
                loginSystemRequest.password = passwordEncrypt.getPasswordString(_soapParams.User, _soapParams.Password);

                login_systemResponse loginSystemResponse = _pAuthenticationAuthorizationService.login_system(loginSystemRequest);
                // Same retry budget as the status poll: up to 10 more retries, 5 s apart.
                iTryCounts = 10;
                while (loginSystemResponse.result == RESULT_CODE_TYPE.RESULT_CODE_PROCESSING && iTryCounts > 0)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(5));
                    loginSystemResponse = _pAuthenticationAuthorizationService.login_system(loginSystemRequest);
                    iTryCounts--;
                }

                if (loginSystemResponse.result != RESULT_CODE_TYPE.SUCCESS)
                {
                    Log.LogError("SoapAuthenticationAuthorizationCommunicator.LoginSystem(): authenticationStatusResponse.result = '{0}'", authenticationStatusResponse.result);
                    throw new Exception(AuthFailCode);
                }

                UserToken = loginSystemResponse.usertoken;
            }
            catch (Exception ex)
            {
                Log.LogError("SoapAuthenticationAuthorizationCommunicator.LoginSystem(): Exeption caught: {0}", ex);
                // Exceptions thrown above inside the try also land here, so exc_unexpected is
                // rewrapped as auth_fail. Only a WebException with Timeout or ConnectFailure
                // status becomes exc_timeout.
                WebException webException = ex as WebException;
                if (webException != null)
                {
                    if (webException.Status == WebExceptionStatus.Timeout ||
                        webException.Status == WebExceptionStatus.ConnectFailure)
                    {
                        throw new Exception(TimeoutErrorCode);
                    }
                }
                throw new Exception(AuthFailCode);
            }

            Log.LogDebug("SoapAuthenticationAuthorizationCommunicator.LoginSystem(): Finished");
        }

        /// <summary>
        /// Does nothing when no login has stored a token; otherwise it sends UserToken through a
        /// newly built proxy. Errors are logged and swallowed, so this method never throws.
        /// </summary>
        public void LogoutSystem(USERTOKEN_ENTRY userToken)
        {
            Log.LogDebug("SoapAuthenticationAuthorizationCommunicator.LogoutSystem(): Started");

            try
            {
                if (UserToken != null)
                {
                    var authenticationAuthorizationService = CreateAuthenticationAuthorizationService(_soapParams);
                    logout_systemRequest logout_systemRequest = new logout_systemRequest();
                    logout_systemRequest.usertoken = UserToken;
                    authenticationAuthorizationService.logout_system(logout_systemRequest);
                }
            }
            catch (Exception ex)
            {
                Log.LogError("SoapAuthenticationAuthorizationCommunicator.LogoutSystem(): Exception caught: {0}", ex);
            }
        }
    }
}

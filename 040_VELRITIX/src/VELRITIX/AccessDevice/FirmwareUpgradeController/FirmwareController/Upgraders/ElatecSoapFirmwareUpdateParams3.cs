/*
 * Holds the host, port, path and file name for a card-reader firmware update and sends it to a
 * device over SOAP. Callers build the parameters with Create and pass them to
 * ElatecSoapFirmwareUpdateCommunicator2. That communicator logs in during construction and copies
 * the resulting user token onto its firmware update service before any request is made. It then
 * maps the parameters into a start_card_reader_firmware_update request and returns the download
 * id. CheckDownloadStatus polls that id, and Logout ends the session.
 * ElatecSoapAuthenticationAuthorizationCommunicator2 carries its own login and logout sequence
 * with busy-retry loops, and small structs carry the results back.
 */
using System;
using System.Net;
using System.Text;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using AuthResultCode = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE;
using FirmwareResultCode = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade.RESULT_CODE_TYPE;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    public class ElatecSoapFirmwareUpdateParams3
    {
        #region Properties

        public string HostName { get; set; }

        public string Ipv4Address { get; set; }

        public string Ipv6Address { get; set; }

        public int PortNumber { get; set; }

        public string Path { get; set; }

        public string MasterFileName { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Chains through the four-argument constructor to the six-argument one, so every property
        /// except PortNumber starts as an empty string rather than null.
        /// </summary>
        private ElatecSoapFirmwareUpdateParams3()
            : this(string.Empty, 0, string.Empty, string.Empty)
        {
        }

        private ElatecSoapFirmwareUpdateParams3(string ipv4, int portNumber, string path, string masterFileName)
            : this(string.Empty, string.Empty, string.Empty, 0, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Assigns all six values directly; it is the only constructor in the chain that writes the
        /// properties.
        /// </summary>
        private ElatecSoapFirmwareUpdateParams3(string hostName, string ipv4, string ipv6, int portNumber, string path,
            string masterFileName)
        {
            HostName = hostName;
            Ipv4Address = ipv4;
            Ipv6Address = ipv6;
            PortNumber = portNumber;
            Path = path;
            MasterFileName = masterFileName;
        }

        #endregion

        #region Factiory Method

        public static ElatecSoapFirmwareUpdateParams3 Create(
            string ipv4,
            int portNumber,
            string path,
            string masterFileName)
        {
            return new ElatecSoapFirmwareUpdateParams3
            {
                Ipv4Address = ipv4,
                PortNumber = portNumber,
                Path = path,
                MasterFileName = masterFileName
            };
        }

        #endregion

        #region Public ToString

        /// <summary>
        /// Writes every property as " Name: value;" and prints "null" for null strings, so empty
        /// and null values can be told apart in logs. PortNumber is an int and is never null.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(" HostName: {0};", HostName ?? "null");
            sb.AppendFormat(" Ipv4Address: {0};", Ipv4Address ?? "null");
            sb.AppendFormat(" Ipv6Address: {0};", Ipv6Address ?? "null");
            sb.AppendFormat(" PortNumber: {0};", PortNumber);
            sb.AppendFormat(" Path: {0};", Path ?? "null");
            sb.AppendFormat(" MasterFileName: {0};", MasterFileName ?? "null");

            return sb.ToString();
        }

        #endregion

        #region Private Helpers

        /// <summary>
        /// Builds a fresh proxy for each call. The string Replace only changes the URL if the
        /// generated default contains that exact prefix; otherwise the URL is left unchanged.
        /// </summary>
        private static IFirmwareUpdateService CreateFirmwareUpdateService(SoapParams soapParams)
        {
            IFirmwareUpdateService firmwareUpdateService = new FirmwareUpdateService();
            // Hook to correct serrvice URl to correct IP
            firmwareUpdateService.Url = firmwareUpdateService.Url.Replace("http://127.0.0.1:9090", soapParams.Uri);
            // Hook, too small timeout by default
            firmwareUpdateService.Timeout = soapParams.SoapTimeout;
            return firmwareUpdateService;
        }

        #endregion

        #region ElatecSoapConverterHelper

        public class ElatecSoapConverterHelper2
        {
            /// <summary>
            /// Maps the device's reported authentication status to the login method. Both
            /// disable_mode and xor_mode, and any value not listed, give xor_type. Only md5_mode
            /// gives md5_type.
            /// </summary>
            public static AUTHENTICATION_TYPE ToAuthenticationType(AUTHENTICATION_STATUS_TYPE authenticationStatusType)
            {
                switch (authenticationStatusType)
                {
                    case AUTHENTICATION_STATUS_TYPE.disable_mode:
                    case AUTHENTICATION_STATUS_TYPE.xor_mode:
                        return AUTHENTICATION_TYPE.xor_type;
                    case AUTHENTICATION_STATUS_TYPE.md5_mode:
                        return AUTHENTICATION_TYPE.md5_type;
                    default:
                        return AUTHENTICATION_TYPE.xor_type;
                }
            }
        }
        #endregion

        #region ElatecSoapAuthenticationAuthorizationCommunicator

        public class ElatecSoapAuthenticationAuthorizationCommunicator2
        {
            #region ExceptionStrings

            /// <summary>
            /// These short codes become the messages of the exceptions thrown by LoginSystem, so
            /// callers can tell a timeout from a failed login by the message text.
            /// </summary>
            internal const string UnexpectedExceptionCode = "exc_unexpected";
            internal const string AuthFailedCode = "auth_fail";
            internal const string TimeoutCode = "exc_timeout";

            #endregion

            #region Private Members

            private readonly SoapParams _soapParams;
            /// <summary>
            /// Stays null until LoginSystem gets a SUCCESS login response. LogoutSystem checks this
            /// value before sending anything.
            /// </summary>
            private USERTOKEN_ENTRY _userToken;
            private readonly IAuthenticationAuthorizationService _authenticationAuthorizationService;

            #endregion

            #region Private Logger

            private readonly Lazy<ILogger<SoapAuthenticationAuthorizationCommunicator>> _log =
                IoC.Instance().GetLazy<ILogger<SoapAuthenticationAuthorizationCommunicator>>();

            public ILogger<SoapAuthenticationAuthorizationCommunicator> Log
            {
                get { return _log.Value; }
            }

            #endregion

            #region Public Propeties

            public USERTOKEN_ENTRY UserToken2
            {
                get { return _userToken; }
                private set { _userToken = value; }
            }

            #endregion

            #region Ctors

            /// <summary>
            /// Creates the authentication proxy at once but makes no network call. LoginSystem must
            /// be called before UserToken2 holds a value.
            /// </summary>
            public ElatecSoapAuthenticationAuthorizationCommunicator2(SoapParams soapParams)
            {
                _soapParams = soapParams;
                _authenticationAuthorizationService = CreateSoapAuthenticationAuthorizationService(soapParams);
            }

            #endregion

            #region Private Helpers

            private static IAuthenticationAuthorizationService CreateSoapAuthenticationAuthorizationService(
                SoapParams soapParams)
            {
                IAuthenticationAuthorizationService service = new AuthenticationAuthorizationService();
                // Hook to correct serrvice URl to correct IP
                service.Url = service.Url.Replace("http://127.0.0.1:9090", soapParams.Uri);
                // Hook, too small timeout by default
                service.Timeout = soapParams.SoapTimeout;
                return service;
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// First polls the authentication status until it is no longer processing, then sends
            /// the login and polls the same way. Only a SUCCESS login stores the user token. Every
            /// failure is thrown as an Exception whose message is one of the code strings above.
            /// </summary>
            public void LoginSystem()
            {
                Log.LogDebug("SoapAuthenticationAuthorizationCommunicator.LoginSystem(): Started");
                try
                {
                    login_systemRequest loginSystemRequest = new login_systemRequest();

                    get_authentication_statusRequest getAuthenticationStatusRequest =
                        new get_authentication_statusRequest();

                    // The status response supplies both the readiness check and, in MD5 mode, the
                    // authentication method to use for login.
                    get_authentication_statusResponse authenticationStatusResponse =
                        _authenticationAuthorizationService.get_authentication_status(
                            getAuthenticationStatusRequest);

                    // One initial call plus at most 10 retries, each after a 5-second sleep, so
                    // the thread can block for about 50 seconds per loop. If the result is still
                    // processing after that, the check below treats it as a failure.
                    int interation = 10;
                    while ((authenticationStatusResponse.result == AuthResultCode.RESULT_CODE_PROCESSING) &&
                           (interation > 0))
                    {
                        // Authorization service is busy!
                        System.Threading.Thread.Sleep(TimeSpan.FromSeconds(5));
                        authenticationStatusResponse =
                            _authenticationAuthorizationService.get_authentication_status(
                                getAuthenticationStatusRequest);
                        interation--;
                    }

                    // Reached with any non-SUCCESS result, including a status that is still
                    // processing after the retries run out.
                    if (authenticationStatusResponse.result != AuthResultCode.SUCCESS)
                    {
                        Log.LogError(
                            "SoapAuthenticationAuthorizationCommunicator.LoginSystem(): authenticationStatusResponse.result = '{0}'",
                            authenticationStatusResponse.result);
                        throw new Exception(UnexpectedExceptionCode);
                    }

                    // Only in MD5 mode does the device-reported method matter. Otherwise
                    // disable_mode is converted, which ToAuthenticationType maps to xor_type.
                    if (_soapParams.AuthenticationMode ==
                        SoapParams.AuthenticationModeValues.MD5)
                    {
                        loginSystemRequest.authentication_method =
                            SoapConverterHelper.ToAuthenticationType(authenticationStatusResponse.authentication_method);
                    }
                    else
                    {
                        loginSystemRequest.authentication_method =
                            SoapConverterHelper.ToAuthenticationType(
                                AUTHENTICATION_STATUS_TYPE.disable_mode);
                    }

                    loginSystemRequest.userid = _soapParams.User;
                    // Encoding here is done according to documentation
                    loginSystemRequest.password =
                        new BRAVALIA.PasswordEncrypt.PasswordEncrypt().getPasswordString(_soapParams.User, _soapParams.Password);

                    login_systemResponse loginSystemResponse =
                        _authenticationAuthorizationService.login_system(loginSystemRequest);

                    // The counter is reset so the login call gets its own full 10 retries,
                    // independent of how many the status loop used.
                    interation = 10;
                    while ((loginSystemResponse.result == AuthResultCode.RESULT_CODE_PROCESSING) &&
                           (interation > 0))
                    {
                        // Authorization service is busy!
                        System.Threading.Thread.Sleep(TimeSpan.FromSeconds(5));
                        loginSystemResponse =
                            _authenticationAuthorizationService.login_system(loginSystemRequest);
                        interation--;
                    }

                    if (loginSystemResponse.result != AuthResultCode.SUCCESS)
                    {
                        Log.LogError(
                            "SoapAuthenticationAuthorizationCommunicator.LoginSystem(): loginSystemResponse.result = '{0}'",
                            loginSystemResponse.result);
                        throw new Exception(AuthFailedCode);
                    }

                    // Set only here, after a SUCCESS result, so a failed login keeps any earlier
                    // token.
                    _userToken = loginSystemResponse.usertoken;
                }
                catch (Exception ex)
                {
                    // Every exception from the try block ends here, including the two thrown
                    // above. Only a WebException with Timeout or ConnectFailure status becomes
                    // exc_timeout; anything else becomes auth_fail.
                    Log.LogError("SoapAuthenticationAuthorizationCommunicator.LoginSystem(): Exeption caught:",
                        ex);
                    WebException webException = ex as WebException;
                    if (webException != null)
                    {
                        // SocketException or WebException occured on socket opening
                        if ((webException.Status == WebExceptionStatus.Timeout) ||
                            (webException.Status == WebExceptionStatus.ConnectFailure))
                        {
                            throw new Exception(TimeoutCode);
                        }
                    }

                    throw new Exception(AuthFailedCode);
                }

                Log.LogDebug("SoapAuthenticationAuthorizationCommunicator.LoginSystem(): Finished");
            }

            /// <summary>
            /// Builds a new proxy rather than reusing the field, and logs any exception instead of
            /// rethrowing it, so logging out never throws to the caller. Nothing is sent when no
            /// token is held.
            /// </summary>
            public void LogoutSystem(USERTOKEN_ENTRY userToken)
            {
                Log.LogDebug("SoapAuthenticationAuthorizationCommunicator.LogoutSystem(): Started");
                try
                {
                    if (UserToken2 != null)
                    {
                        IAuthenticationAuthorizationService service =
                            CreateSoapAuthenticationAuthorizationService(_soapParams);
                        logout_systemRequest logoutSystemRequest = new logout_systemRequest();
                        logoutSystemRequest.usertoken = UserToken2;
                        service.logout_system(logoutSystemRequest);
                    }
                }
                catch (Exception ex)
                {
                    Log.LogError("SoapAuthenticationAuthorizationCommunicator.LogoutSystem(): Exception caught:",
                        ex);
                }
            }

            #endregion
        }
        #endregion

        #region ElatecSoapFirmwareUpdateCommunicator

        public class ElatecSoapFirmwareUpdateCommunicator2
        {
            #region Private Logger

            private readonly Lazy<ILogger<SoapAuthenticationAuthorizationCommunicator>> _log =
                IoC.Instance().GetLazy<ILogger<SoapAuthenticationAuthorizationCommunicator>>();

            private readonly IFirmwareUpdateService _firmwareUpdateService;
            private readonly SoapAuthenticationAuthorizationCommunicator _authenticationAuthorizationService;

            public ILogger<SoapAuthenticationAuthorizationCommunicator> Log2
            {
                get { return _log.Value; }
            }

            #endregion

            #region Ctors

            /// <summary>
            /// Order matters here: LoginSystem runs first and throws on failure, so no firmware
            /// service is created without a session. Its token is copied onto the firmware proxy
            /// only after login has set it.
            /// </summary>
            public ElatecSoapFirmwareUpdateCommunicator2(SoapParams soapParams)
            {
                _authenticationAuthorizationService = new SoapAuthenticationAuthorizationCommunicator(soapParams);
                _authenticationAuthorizationService.LoginSystem();
                _firmwareUpdateService = CreateFirmwareUpdateService(soapParams);
                _firmwareUpdateService.UserToken = _authenticationAuthorizationService.UserToken;
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// The request is converted outside the try block, so an exception during conversion
            /// reaches the caller. Errors from the SOAP call itself are logged and reported as
            /// failed. Id and result are copied only when the response marks its id as specified;
            /// otherwise the result stays at its default values.
            /// </summary>
            public FirmwareUpdateResult2 SendElatecUpdateRequest(ElatecSoapFirmwareUpdateParams3 firmwareUpgradeParams)
            {
                Log2.LogInformation("SoapFirmwareUpdateCommunicator.SendElatecUpdateRequest(): Started");
                FirmwareUpdateResult2 updateResult = new FirmwareUpdateResult2();
                start_card_reader_firmware_updateRequest startCardReaderFrimwareUpdateRequest =
                    ConvertToStartCardReaderFirmwareUpdateRequest(firmwareUpgradeParams);
                try
                {
                    start_card_reader_firmware_updateResponse startCardReaderFirmwareUpdateResponse =
                        _firmwareUpdateService.start_card_reader_firmware_update(startCardReaderFrimwareUpdateRequest);

                    if ((startCardReaderFirmwareUpdateResponse != null) &&
                        (startCardReaderFirmwareUpdateResponse.idSpecified))
                    {
                        updateResult.Id = startCardReaderFirmwareUpdateResponse.id;
                        updateResult.Result2 = startCardReaderFirmwareUpdateResponse.result;
                    }
                    else if (startCardReaderFirmwareUpdateResponse.result == FirmwareResultCode.failed)
                    {
                        updateResult.Result2 = FirmwareResultCode.failed;
                    }
                }
                catch (Exception ex)
                {
                    Log2.LogError("SoapFirmwareUpdateCommunicator.SendElatecUpdateRequest(): Exception caught:", ex);
                    updateResult.Result2 = FirmwareResultCode.failed;
                }

                Log2.LogDebug("SoapFirmwareUpdateCommunicator.SendUpgradeRequest(): Finished");
                return updateResult;
            }

            /// <summary>
            /// Returns defaults when the service answers null, and a failed result when the call
            /// throws. The caller decides whether to poll again based on Result and Status.
            /// </summary>
            public DownloadStatusResult CheckDownloadStatus(int id)
            {
                Log2.LogDebug("SoapFirmwareUpdateCommunicator.CheckDownloadStatus(): Started");
                DownloadStatusResult downloadStatus = new DownloadStatusResult();
                get_download_statusRequest getDownloadStatusRequest =
                    new get_download_statusRequest
                    {
                        id = id
                    };

                try
                {
                    get_download_statusResponse getDownloadStatusResponse =
                        _firmwareUpdateService.get_download_status(getDownloadStatusRequest);

                    if (getDownloadStatusResponse != null)
                    {
                        downloadStatus.Result = getDownloadStatusResponse.result;
                        downloadStatus.Status = getDownloadStatusResponse.status;
                    }
                }
                catch (Exception ex)
                {
                    Log2.LogError("SoapFirmwareUpdateCommunicator.CheckDownloadStatus(): Exception caught:", ex);
                    downloadStatus.Result = FirmwareResultCode.failed;
                }


                Log2.LogDebug("SoapFirmwareUpdateCommunicator.CheckDownloadStatus(): Finished");
                return downloadStatus;
            }

            #endregion

            #region Private Helpers

            /// <summary>
            /// Host name and addresses are set only when non-empty, so values left as empty strings
            /// by Create are not written into the request. The IPv4 and IPv6 values are wrapped in
            /// their address types. Port, path and file name are always copied as given.
            /// </summary>
            private static start_card_reader_firmware_updateRequest ConvertToStartCardReaderFirmwareUpdateRequest(
                ElatecSoapFirmwareUpdateParams3 upgradeParams)
            {
                start_card_reader_firmware_updateRequest startCardReaderFrimwareUpdateRequest =
                    new start_card_reader_firmware_updateRequest();
                startCardReaderFrimwareUpdateRequest.host_information = new HOST_INFORMATION_ENTRY();
                if (!string.IsNullOrEmpty(upgradeParams.HostName))
                {
                    startCardReaderFrimwareUpdateRequest.host_information.host_name = upgradeParams.HostName;
                }

                if (!string.IsNullOrEmpty(upgradeParams.Ipv4Address))
                {
                    startCardReaderFrimwareUpdateRequest.host_information.ipv4_address = new IPV4_ADDRESS_TYPE();
                    startCardReaderFrimwareUpdateRequest.host_information.ipv4_address.Value =
                        upgradeParams.Ipv4Address;
                }

                if (!string.IsNullOrEmpty(upgradeParams.Ipv6Address))
                {
                    startCardReaderFrimwareUpdateRequest.host_information.ipv6_address = new IPV6_ADDRESS_TYPE();
                    startCardReaderFrimwareUpdateRequest.host_information.ipv6_address.Value =
                        upgradeParams.Ipv6Address;
                }

                startCardReaderFrimwareUpdateRequest.port_number = upgradeParams.PortNumber;
                startCardReaderFrimwareUpdateRequest.path = upgradeParams.Path;
                startCardReaderFrimwareUpdateRequest.file_name = upgradeParams.MasterFileName;

                return startCardReaderFrimwareUpdateRequest;
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Delegates to the communicator's logout, which swallows its own errors, so this can
            /// be called after a failed update without throwing.
            /// </summary>
            public void Logout()
            {
                if (_authenticationAuthorizationService != null)
                {
                    _authenticationAuthorizationService.LogoutSystem(_authenticationAuthorizationService.UserToken);
                }
            }

            #endregion
        }

        #endregion

        #region FirmwareUpdateResult / DownloadStatusResult

        /// <summary>
        /// Id is the value the device returned for a started update, which CheckDownloadStatus
        /// later takes. It stays 0 when the response had no specified id.
        /// </summary>
        public struct FirmwareUpdateResult2
        {
            public int Id;
            public FirmwareResultCode Result2;
        }

        /// <summary>
        /// Pairs the call outcome with the download status reported by the device for one update
        /// id.
        /// </summary>
        public struct DownloadStatusResult2
        {
            public FirmwareResultCode Result2;
            public STATUS_TYPE Status;
        }

        #endregion
    }
}

/*
 * Finds out how a device can be reached during registration. The web-form authenticators post
 * credentials to the device's login CGI, first over HTTPS and then over HTTP, and read the result
 * from a level cookie and the response ETag. The SOAP provider requests a login token instead.
 * CreateAuthenticator picks the standard or the WLM form variant, and that subclass's overrides
 * supply the URL, form fields, landing page and level mapping used by the shared login sequence.
 * Authenticate2 tries local, off and network login modes in that order and returns the scheme that
 * admitted an administrator, or throws an error mapped from the last access level seen.
 */
using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using BRAVALIA.PasswordEncrypt;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using IAP = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
#pragma warning disable CA1416 // The validation for this platform 'iOS' is not supported.
#pragma warning disable CA1416
namespace DeviceAuthentication
{
    /// <summary>
    /// Shared login sequence for form-based device logins. Subclasses supply only the URL, the form
    /// fields, the expected landing page and, optionally, the level mapping.
    /// </summary>
    abstract class AuthenticatorBase : DeviceBase
    {
        /// <summary>
        /// Resolved from the IoC container on first use, not at construction.
        /// </summary>
        private readonly Lazy<ILogger<AuthenticatorBase>> _logger = IoC.Instance().GetLazy<ILogger<AuthenticatorBase>>();
        /// <summary>
        /// Applies to each single login POST, so one TryLogin can wait up to about 20 seconds when
        /// both schemes time out.
        /// </summary>
        private static readonly TimeSpan _requestTimeout = TimeSpan.FromSeconds(10);

        protected AuthenticatorBase(RegistrationDevice deviceContext)
            : base(deviceContext)
        { }

        /// <summary>
        /// The standard form is the default, and IsCcrx switches to the WLM form. The returned
        /// setting records whether HTTPS or HTTP was the scheme that succeeded.
        /// </summary>
        public static SecureChannelSetting CreateAuthenticator(RegistrationDevice context)
        {
            AuthenticatorBase device = new StandardLoginAuthenticator(context);
            if (context.IsCcrx)
            {
                device = new WlmLoginAuthenticator(context);
            }
            return device.Authenticate2();
        }

        public virtual SecureChannelSetting Authenticate2()
        {
            // Rejects only when both the Command Center password and the login user name are
            // blank. The attempts below send LoginPassword, and the Command Center password is
            // used only by the standard subclass's fallback.
            if (string.IsNullOrWhiteSpace(device.AdaptorParams.CommandCenterPassword) && string.IsNullOrWhiteSpace(device.AdaptorParams.LoginUserName))
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Http_InvalidPassword);
            }

            AccessLevel level;
            var useSsl = false;
            if (TryLogin(device.AdaptorParams.LoginUserName, device.AdaptorParams.LoginPassword, LoginType.Local, out level, out useSsl))
            {
                return new SecureChannelSetting(useSsl);
            }
            if (TryLogin(device.AdaptorParams.LoginUserName, device.AdaptorParams.LoginPassword, LoginType.Off, out level, out useSsl))
            {
                return new SecureChannelSetting(useSsl);
            }

            // level holds the outcome of the most recent attempt only. So a User level from the
            // Off attempt stops the sequence here, before the network mode is tried.
            if (level == AccessLevel.User)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Http_Authorization_AccessDenied);
            }

            if (TryLogin(device.AdaptorParams.LoginUserName, device.AdaptorParams.LoginPassword, LoginType.Network, out level, out useSsl))
            {
                return new SecureChannelSetting(useSsl);
            }

            _logger.Value.LogDebug($"Authenticate(): failed, level:{level},  returning DeviceRegistrationException");
            // If every attempt threw, level is Unknown here, which maps to the generic unknown
            // authorization error.
            throw new DeviceRegistrationException(ToRegistrationError(level));
        }



        protected abstract Dictionary<string, string> BuildLoginForm(string login, string password, LoginType loginMode);

        protected abstract string GetLandingPage();

        protected abstract string BuildLoginUrl(string baseUrl);

        /// <summary>
        /// A level cookie of "1" or "3" counts as Administrator and "2" as User. Any other value,
        /// including a missing cookie (null) after a successful login, gives Unknown. A failed
        /// landing-page check always gives NonAuthorized, whatever the cookie says.
        /// </summary>
        protected virtual AccessLevel ResolveAccessLevel(string levelStr, bool loggedIn)
        {
            if (!loggedIn)
            {
                return AccessLevel.NonAuthorized;
            }
            if (levelStr == "1" || levelStr == "3")
            {
                return AccessLevel.Administrator;
            }
            if (levelStr == "2")
            {
                return AccessLevel.User;
            }
            return AccessLevel.Unknown;
        }

        /// <summary>
        /// Each call assigns useSsl while passing it, so the out value always names the scheme that
        /// produced level. Only an exception triggers the HTTP retry: a User or NonAuthorized
        /// result over HTTPS is returned as is. If both schemes throw, level is Unknown and useSsl
        /// is false.
        /// </summary>
        protected bool TryLogin(string login, string password, LoginType type, out AccessLevel level, out bool useSsl)
        {
            try
            {
                level = Login(login, password, type, useSsl = true);
                return level == AccessLevel.Administrator;
            }
            catch (Exception e)
            {
                _logger.Value.LogDebug($"TryGetToken(): Login() https failed, retry for http: login:{login}, type:{type} \n {e}");
                try
                {
                    level = Login(login, password, type, useSsl = false);
                    return level == AccessLevel.Administrator;
                }
                catch (Exception ex)
                {
                    _logger.Value.LogDebug($"TryGetToken(): Login() http failed, login:{login}, type:{type} \n {ex}");
                    useSsl = false;
                    level = AccessLevel.Unknown;
                    return false;
                }
            }
        }

        /// <summary>
        /// Only User and NonAuthorized get specific errors; Administrator and Unknown both fall to
        /// the unknown-error case.
        /// </summary>
        protected DeviceRegistrationError ToRegistrationError(AccessLevel level)
        {
            if (level == AccessLevel.User)
            {
                return DeviceRegistrationError.Http_Authorization_AccessDenied;
            }
            if (level == AccessLevel.NonAuthorized)
            {
                return DeviceRegistrationError.Http_Authorization_Failed;
            }
            return DeviceRegistrationError.Http_Authorization_UnknownError;
        }

        /// <summary>
        /// Any failure here, including a non-success status raised by EnsureSuccessStatusCode,
        /// reaches TryLogin as an exception and is handled like a connection failure.
        /// </summary>
        private AccessLevel Login(string login, string password, LoginType type, bool useSsl)
        {

            var baseUrl = DeviceEndpoint.BuildUrl(device, useSsl);
            var loginUrl = BuildLoginUrl(baseUrl);
            var response = HttpDeviceClient.PostForResponse(loginUrl, BuildLoginForm(login, password, type), _requestTimeout);

            _logger.Value.LogDebug($"Login() login:{login}, type:{type}, useSsl:{useSsl}, response.Code:{response.StatusCode}");
            response.EnsureSuccessStatusCode();

            // The level cookie is read back from the cookie container kept by HttpDeviceClient,
            // scoped to the login URL. A missing cookie leaves levelString null.
            var cookies = HttpDeviceClient.GetCookieContainer().GetCookies(new Uri(loginUrl));
            var levelCookie = cookies["level"];
            var levelString = ((levelCookie != null) && (levelCookie.Name == "level")) ? levelCookie.Value : null;

            // Success means the ETag tag contains the landing page path, for example
            // "/eng/index.htm" for the standard form. In the WLM form both okhtmfile and
            // failhtmfile are that page, so the WLM override of ResolveAccessLevel also looks at
            // whether the level cookie is present.
            var doesResponseSuccess = response.Headers.ETag.Tag.Contains(GetLandingPage());
            _logger.Value.LogDebug($"Login() login:{login}, type:{type}, useSsl:{useSsl}, levelString:{levelString}, doesResponseSuccess:{doesResponseSuccess}");

            return ResolveAccessLevel(levelString, doesResponseSuccess);
        }
    }

    class StandardLoginAuthenticator : AuthenticatorBase
    {
        const string LOGIN_HTM_FILE = "/eng/index.htm";

        public StandardLoginAuthenticator(RegistrationDevice deviceContext)
            : base(deviceContext)
        {
        }

        /// <summary>
        /// Any registration error other than access denied falls back to one more off-mode attempt.
        /// That attempt uses an empty user name and the Command Center password, and it tries HTTPS
        /// and HTTP like every other attempt.
        /// </summary>
        public override SecureChannelSetting Authenticate2()
        {
            try
            {
                return base.Authenticate2();
            }
            catch (DeviceRegistrationException dre)
            {
                if (dre.Error == DeviceRegistrationError.Http_Authorization_AccessDenied)
                {
                    throw;//this exeption will be thrown if CommandCenter RX password is not blank
                }

                AccessLevel level;
                var useSsl = false;
                if (TryLogin(string.Empty, device.AdaptorParams.CommandCenterPassword, LoginType.Off, out level, out useSsl))
                {
                    return new SecureChannelSetting(useSsl);
                }
                // The error comes from the fallback attempt's level, not from the error the base
                // sequence threw.
                throw new DeviceRegistrationException(ToRegistrationError(level));
            }
        }

        protected override string GetLandingPage()
        {
            return LOGIN_HTM_FILE;
        }

        /// <summary>
        /// Login modes map to arg03_LoginType as follows: Local sends "1", Network sends "2" plus
        /// arg04_LoginType "1", and Off sends an empty value.
        /// </summary>
        protected override Dictionary<string, string> BuildLoginForm(string login, string password, LoginType loginMode)
        {
            var parameters = new Dictionary<string, string>();
            // in v45+, we don't need to send 'func=authLogin' to retrieve authentication information
            parameters.Add("func", "authLogin");
            parameters.Add("arg01_UserName", login);
            parameters.Add("arg02_Password", password);
            parameters.Add("okhtmfile", LOGIN_HTM_FILE);
            parameters.Add("failhtmfile", "/start/StartAccessDenied.htm");
            if (loginMode == LoginType.Local)
            {
                parameters.Add("arg03_LoginType", "1");
            }
            else if (loginMode == LoginType.Network)
            {
                parameters.Add("arg03_LoginType", "2");
                parameters.Add("arg04_LoginType", "1");
            }
            else
            {
                parameters.Add("arg03_LoginType", string.Empty);
            }
            parameters.Add("submit001", "OK");
            parameters.Add("language", "../eng/index.htm");

            return parameters;
        }

        protected override string BuildLoginUrl(string baseUrl)
        {
            return $@"{baseUrl}/start/login.cgi";
        }
    }

    class WlmLoginAuthenticator : AuthenticatorBase
    {
        const string LOGIN_HTM_FILE = "/startwlm/Start_Wlm.htm";
        public WlmLoginAuthenticator(RegistrationDevice deviceContext)
            : base(deviceContext)
        {
        }

        protected override string GetLandingPage()
        {
            return LOGIN_HTM_FILE;
        }

        /// <summary>
        /// Unlike the base mapping, a successful page check with no level cookie counts as
        /// NonAuthorized, not Unknown. It therefore maps to the authorization-failed error.
        /// </summary>
        protected override AccessLevel ResolveAccessLevel(string levelStr, bool loggedIn)
        {
            if (loggedIn && (levelStr == null))
            {
                return AccessLevel.NonAuthorized;
            }
            return base.ResolveAccessLevel(levelStr, loggedIn);
        }

        /// <summary>
        /// WLM encodes the modes differently: Off sends "_mode_off", Network sends "2", and Local
        /// or any other mode sends "1". It also adds fixed WLM login-source fields and empty
        /// account and domain fields.
        /// </summary>
        protected override Dictionary<string, string> BuildLoginForm(string login, string password, LoginType loginMode)
        {
            var parameters = new Dictionary<string, string>();
            parameters.Add("func", "authLogin");
            parameters.Add("arg01_UserName", login);
            parameters.Add("arg02_Password", password);
            parameters.Add("okhtmfile", LOGIN_HTM_FILE);
            parameters.Add("failhtmfile", LOGIN_HTM_FILE);
            if (loginMode == LoginType.Off)
            {
                parameters.Add("arg03_LoginType", "_mode_off");
            }
            else if (loginMode == LoginType.Network)
            {
                parameters.Add("arg03_LoginType", "2");
            }
            else
            {
                parameters.Add("arg03_LoginType", "1");
            }
            parameters.Add("arg04_LoginFrom", "_wlm_login");
            parameters.Add("arg05_AccountId", string.Empty);
            parameters.Add("arg06_DomainName", string.Empty);

            return parameters;
        }

        protected override string BuildLoginUrl(string baseUrl)
        {
            return $@"{baseUrl}/startwlm/login.cgi";
        }
    }

    class SoapTokenProvider : DeviceBase
    {
        private readonly Lazy<ILogger<SoapTokenProvider>> _logger = IoC.Instance().GetLazy<ILogger<SoapTokenProvider>>();

        public SoapTokenProvider(RegistrationDevice tDeviceContext) : base(tDeviceContext) { }

        public static LoginContext RequestToken(RegistrationDevice context)
        {
            return new SoapTokenProvider(context).GetToken2();
        }

        /// <summary>
        /// Tries the configured SSL setting first and the opposite one only when the first call
        /// threw. The LoginContext records whichever scheme actually answered.
        /// </summary>
        public LoginContext GetToken2()
        {
            var useSsl = device.AdaptorParams.IsUseSSL;
            var response = CreateAuthenticationAuthorizationService(useSsl);

            if (response == null)
            {
                useSsl = !useSsl;
                response = CreateAuthenticationAuthorizationService(useSsl);
            }

            if (response == null)
            {
                _logger.Value.LogDebug("GetToken() failed, response=null: Device:" + device.Id);
                throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_Authorization_Failed);
            }

            // A response that arrives but has a non-OK result is not retried on the other scheme.
            // Its code is mapped straight to a registration error.
            if (response.result != IAP.RESULT_CODE_TYPE.OK)
            {
                _logger.Value.LogDebug($"GetToken() failed: Device:{device.Id}, response.result={response.result}");
                throw new DeviceRegistrationException(DeviceErrorMapper.MapAuthorizationResult(response.result));
            }

            _logger.Value.LogDebug("GetToken() succeeded");
            return new LoginContext(response, useSsl);
        }

        /// <summary>
        /// Returns null instead of throwing, so GetToken2 can tell a transport failure from a
        /// response with a non-OK result. The service URL is rewritten to point at this device's
        /// endpoint for the chosen scheme, and the timeout is in milliseconds.
        /// </summary>
        private IAP.login_systemResponse CreateAuthenticationAuthorizationService(bool useSsl)
        {
            var iap = new IAP.AuthenticationAuthorizationService();
            iap.Url = EndpointRewriter.ReplaceLocalEndpoint(device, iap.Url, useSsl);
            iap.Timeout = 10000;

            var request = GetAuthenticationRequest();

            try
            {
                return iap.login_system(request);
            }
            catch (Exception e)
            {
                _logger.Value.LogDebug($"GetToken() failed: Device:{device.Id}, useSsl:{useSsl} : {e}");
            }

            return null;
        }

        /// <summary>
        /// Separate WSDL credentials, when present, take precedence over the adaptor login name and
        /// password.
        /// </summary>
        private IAP.login_systemRequest GetAuthenticationRequest()
        {
            if (device.WsdlCredentials == null)
            {
                return CreateRequest(device.AdaptorParams.LoginUserName, device.AdaptorParams.LoginPassword);
            }
            return CreateRequest(device.WsdlCredentials.UserName, device.WsdlCredentials.Password);
        }

        /// <summary>
        /// The password string is produced by PasswordEncrypt from both the user name and the
        /// password. authentication_methodSpecified must be true, because otherwise the XML
        /// serializer omits the optional authentication_method field.
        /// </summary>
        private IAP.login_systemRequest CreateRequest(string userName, string password)
        {
            return new IAP.login_systemRequest
            {
                userid = userName,
                password = new PasswordEncrypt().getPasswordString(userName, password),
                authentication_method = IAP.AUTHENTICATION_TYPE.WEB_AUTHENTICATION,
                authentication_methodSpecified = true
            };
        }
    }
}
#pragma warning restore CA1416 // The validation for this platform 'iOS' is not supported.
#pragma warning restore CA1416

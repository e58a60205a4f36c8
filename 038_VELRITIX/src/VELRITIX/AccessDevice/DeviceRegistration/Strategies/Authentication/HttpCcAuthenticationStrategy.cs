/*
 * Plain command center login. It adds a last fallback: if the normal login sequence fails for any
 * reason other than a User-level denial, it tries the off login type with an empty user name and
 * the command center password. It also supplies the CC form fields and the login path.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using VELRITIX.AccessDevice.DeviceRegistration.Models;

namespace VELRITIX.AccessDevice.DeviceRegistration.Strategies.Authentication
{
    internal class HttpCcAuthenticationStrategy : HttpAuthentificationStrategy
    {
        #region Constants

        /// <summary>
        /// Used as the form's success page and checked against the response ETag.
        /// </summary>
        private const string _successFile = "/eng/index.htm";

        #endregion

        #region Constructor

        public HttpCcAuthenticationStrategy(RegistrationDevice device) : base(device) { }

        #endregion

        #region Instance Methods

        public override HttpAuthenticationResult Authenticate()
        {
            try
            {
                return base.Authenticate();
            }
            catch (DeviceRegistrationException ex)
            {
                // A User-level denial is final. No other failure is, and those go on to the
                // password-only attempt below.
                if (ex.Error == DeviceRegistrationError.Http_Authorization_AccessDenied)
                {
                    throw;
                }
                // This attempt sends an empty user name and the command center password, unlike
                // the sequence in the base class.
                if (TryGetToken(string.Empty, Device.AdaptorParams.CommandCenterPassword, LoginType.Off,
                        out AccessLevel level, out bool wasSslUsed))
                {
                    return new HttpAuthenticationResult(wasSslUsed);
                }
                // The error reflects only this last attempt's level.
                throw new DeviceRegistrationException(GetError(level));
            }
        }

        #endregion

        #region Instance Properties

        protected override string SuccessFile => _successFile;

        #endregion

        #region Instance Methods

        protected override Dictionary<string, string> BuildRequestParameters(string login, string password,
            LoginType type)
        {
            var parameters = new Dictionary<string, string>();
            parameters.Add("func", "authLogin");
            parameters.Add("arg01_UserName", login);
            parameters.Add("arg02_Password", password);
            parameters.Add("okhtmfile", SuccessFile);
            parameters.Add("failhtmfile", "/start/StartAccessDenied.htm");

            // Login type codes: Local sends arg03 "1"; Network sends arg03 "2" and arg04 "1"; Off
            // and any other type send an empty arg03.
            switch (type)
            {
                case LoginType.Local:
                    parameters.Add("arg03_LoginType", "1");
                    break;
                case LoginType.Network:
                    parameters.Add("arg03_LoginType", "2");
                    parameters.Add("arg04_LoginType", "1");
                    break;
                default:
                    parameters.Add("arg03_LoginType", string.Empty);
                    break;
            }

            parameters.Add("submit001", "OK");
            parameters.Add("language", "../eng/index.htm");
            return parameters;
        }

        protected override string GetLoginUrl(string url)
        {
            return url + "/start/login.cgi";
        }
        #endregion
    }
}

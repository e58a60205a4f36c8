/*
 * RX command center login. It supplies the RX form fields and login path. It also reads a missing
 * "level" cookie on an accepted response as NonAuthorized, where the base class would give
 * Unknown.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceRegistration.Models;

namespace VELRITIX.AccessDevice.DeviceRegistration.Strategies.Authentication
{
    internal class HttpCcrxAuthenticationStrategy : HttpAuthentificationStrategy
    {
        #region Constant

        private const string _successFile = "/startwlm/Start_Wlm.htm";

        #endregion

        #region Constructor

        public HttpCcrxAuthenticationStrategy(RegistrationDevice device) : base(device) { }

        #endregion

        #region Instance Properties

        protected override string SuccessFile => _successFile;

        #endregion

        #region Instance Methods

        /// <summary>
        /// Example: an accepted response with no level cookie gives NonAuthorized, which GetError
        /// maps to Http_Authorization_Failed instead of UnknownError.
        /// </summary>
        protected override AccessLevel ParseAccessLevel(string level, bool doesResponseSuccess)
        {
            // C308 returns null if user has NonAuthorized access
            if (doesResponseSuccess && level == null)
            {
                return AccessLevel.NonAuthorized;
            }
            return base.ParseAccessLevel(level, doesResponseSuccess);
        }

        protected override Dictionary<string, string> BuildRequestParameters(string login, string password,
            LoginType type)
        {
            var parameters = new Dictionary<string, string>();
            parameters.Add("func", "authLogin");
            parameters.Add("arg01_UserName", login);
            parameters.Add("arg02_Password", password);
            // The success page and the failure page are both set to the same path.
            parameters.Add("okhtmfile", _successFile);
            parameters.Add("failhtmfile", _successFile);

            // Off sends "_mode_off", Network sends "2", and Local or any other type sends "1".
            if (type == LoginType.Off)
            {
                parameters.Add("arg03_LoginType", "_mode_off");
            }
            else if (type == LoginType.Network)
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

        protected override string GetLoginUrl(string url)
        {
            return url + "/startwlm/login.cgi";
        }

        #endregion
    }
}

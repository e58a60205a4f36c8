/*
 * Supplies the W1/W2 command center paths and login form for the base login check. A non-empty
 * command center password is sent with an empty user name; otherwise the user access login and
 * password are sent.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Test
{
    internal sealed class CommandCenterLoginProtocolDiscoveryStrategyCmdCntrW1OrW2TypeTest : CommandCenterLoginProtocolDiscoveryStrategy
    {
        /// <summary>
        /// The base class checks this path against the response ETag, and the form sends it as
        /// okhtmfile.
        /// </summary>
        private const string AuthenticatedPathConstant = "/eng/index.htm";
        private const string LoginPathConstant = "/start/login.cgi";

        protected override string AuthenticatedPath
        {
            get
            {
                return AuthenticatedPathConstant;
            }
        }

        protected override string LoginPath
        {
            get
            {
                return LoginPathConstant;
            }
        }

        protected override Dictionary<string, string> ConfigureLoginFormData(AdaptorParams adaptorParams)
        {
            // An empty or null command center password falls through to the user access
            // credentials.
            bool useCommandCenterPassword = !string.IsNullOrEmpty(adaptorParams.AdaptorLoginParams.CommandCenterPassword);

            Dictionary<string, string> loginForm = new Dictionary<string, string>();
            loginForm.Add("func", "authLogin");

            if (useCommandCenterPassword == true)
            {
                loginForm.Add("arg01_UserName", string.Empty);
                loginForm.Add("arg02_Password", adaptorParams.AdaptorLoginParams.CommandCenterPassword);
            }
            else
            {
                loginForm.Add("arg01_UserName", adaptorParams.AdaptorLoginParams.UserAccessLogin);
                loginForm.Add("arg02_Password", adaptorParams.AdaptorLoginParams.UserAccessPassword);
            }

            loginForm.Add("okhtmfile", AuthenticatedPath);
            loginForm.Add("failhtmfile", "/start/StartAccessDenied.htm");

            // Local authentication sends login type "1"; otherwise the field is sent with an empty
            // value.
            if (adaptorParams.AdaptorLoginParams.IsLocalAuthentication == true)
            {
                loginForm.Add("arg03_LoginType", "1");
            }
            else
            {
                loginForm.Add("arg03_LoginType", string.Empty);
            }

            // These last two fields are fixed and never depend on adaptorParams.
            loginForm.Add("submit001", "OK");
            loginForm.Add("language", "../eng/index.htm");

            return loginForm;
        }
    }
}

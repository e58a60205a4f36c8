/*
 * Supplies the W3 command center paths and login form for the base login check. It picks
 * credentials the same way as the W1/W2 variant but sends different fields.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Test
{
    internal sealed class CommandCenterLoginProtocolDiscoveryStrategyCmdCntrW3TypeTest : CommandCenterLoginProtocolDiscoveryStrategy
    {
        /// <summary>
        /// The base class expects the response ETag to contain this path, and the form sends it as
        /// both the success page and the failure page.
        /// </summary>
        private const string AuthenticatedPathConstant = "/startwlm/Start_Wlm.htm";
        private const string LoginPathConstant = "/startwlm/login.cgi";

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
            // A non-empty command center password is sent with an empty user name; otherwise the
            // user access login and password are used.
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

            loginForm.Add("okhtmfile", AuthenticatedPathConstant);
            loginForm.Add("failhtmfile", AuthenticatedPathConstant);

            // This mapping is the reverse of the W1/W2 form: local authentication sends
            // "_mode_off" and any other mode sends "1".
            if (adaptorParams.AdaptorLoginParams.IsLocalAuthentication == true)
            {
                loginForm.Add("arg03_LoginType", "_mode_off");
            }
            else
            {
                loginForm.Add("arg03_LoginType", "1");
            }

            // The account id and domain name fields are always sent, with empty values.
            loginForm.Add("arg04_LoginFrom", "_wlm_login");
            loginForm.Add("arg05_AccountId", string.Empty);
            loginForm.Add("arg06_DomainName", string.Empty);

            return loginForm;
        }
    }
}

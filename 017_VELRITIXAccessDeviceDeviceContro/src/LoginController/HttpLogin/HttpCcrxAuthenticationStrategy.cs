/*
 * Supplies the base HTTP authentication strategy with the login address, the start page and the
 * form fields of the authLogin call, which the base class takes through these overrides.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.LoginController.HttpLogin
{
    /// <summary>
    /// Login to the newer web interface (the "wlm" start pages), with the parameters the
    /// registration strategy of the same device sends.
    /// </summary>
    class HttpCcrxAuthenticationStrategy : HttpAuthentificationStrategy
    {
        const string _successFile = "/startwlm/Start_Wlm.htm";

        const string _baseUrl = "/startwlm/login.cgi";

        protected override string SuccessFile => _successFile;

        protected override string BaseUrl => _baseUrl;

        protected override Dictionary<string, string> BuildRequestParameters(AdaptorParams adaptorParams)
        {
            // A non-empty command center password takes precedence: the login then goes with an
            // empty user name and that password, and the user access login and password are left
            // out.
            var UseCommandCenterPassword = !String.IsNullOrEmpty(adaptorParams.AdaptorLoginParams.CommandCenterPassword);

            var parameters = new Dictionary<string, string>();
            // Each key is added exactly once, since Dictionary.Add throws on a repeated key.
            parameters.Add("func", "authLogin");
            if (UseCommandCenterPassword)
            {
                parameters.Add("arg01_UserName", String.Empty);
                parameters.Add("arg02_Password", adaptorParams.AdaptorLoginParams.CommandCenterPassword);
            }
            else
            {
                parameters.Add("arg01_UserName", adaptorParams.AdaptorLoginParams.UserAccessLogin);
                parameters.Add("arg02_Password", adaptorParams.AdaptorLoginParams.UserAccessPassword);
            }
            parameters.Add("okhtmfile", SuccessFile);
            parameters.Add("failhtmfile", SuccessFile);
            // 1 is a local login, 2 a network login.
            parameters.Add("arg03_LoginType", adaptorParams.AdaptorLoginParams.IsLocalAuthentication ? "1" : "2");
            parameters.Add("arg04_LoginFrom", "_wlm_login");
            // Account id and domain name are always sent, and always empty.
            parameters.Add("arg05_AccountId", String.Empty);
            parameters.Add("arg06_DomainName", String.Empty);
            return parameters;
        }
    }
}

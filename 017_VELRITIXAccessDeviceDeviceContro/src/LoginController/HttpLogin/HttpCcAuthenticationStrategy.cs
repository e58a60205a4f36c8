/*
 * Supplies the CC variant of the web login: the login CGI path, the page whose name the base class
 * looks for in the response ETag, and the form fields posted to it.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.LoginController.HttpLogin
{
    class HttpCcAuthenticationStrategy : HttpAuthentificationStrategy
    {
        const string _successFile = "/eng/index.htm";

        const string _baseUrl = "/start/login.cgi";

        protected override string SuccessFile => _successFile;

        protected override string BaseUrl => _baseUrl;

        protected override Dictionary<string, string> BuildRequestParameters(AdaptorParams adaptorParams)
        {
            // A non-empty command center password takes priority and is sent with an empty user
            // name, ignoring the user access login and password; otherwise those two are sent as
            // configured.
            var UseCommandCenterPassword = !String.IsNullOrEmpty(adaptorParams.AdaptorLoginParams.CommandCenterPassword);
            
            var parameters = new Dictionary<string, string>();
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

            // SuccessFile is also sent as the okhtmfile field, the same value the base class then
            // expects in the ETag. arg03_LoginType is 1 for local authentication and empty
            // otherwise.
            parameters.Add("okhtmfile", SuccessFile);
            parameters.Add("failhtmfile", "/start/StartAccessDenied.htm");
            if (adaptorParams.AdaptorLoginParams.IsLocalAuthentication)
                parameters.Add("arg03_LoginType", "1");
            else
                parameters.Add("arg03_LoginType", String.Empty);
            parameters.Add("submit001", "OK");
            parameters.Add("language", "../eng/index.htm");
            return parameters;
        }
    }
}

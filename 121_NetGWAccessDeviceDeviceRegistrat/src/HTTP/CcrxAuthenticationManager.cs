/*
 * Signs in to a device through the login form under the startwlm path, which gives the same page
 * as both success and failure target. It changes the base level parsing so that a matched response
 * without a level cookie counts as not authorized, and it maps each login type to the values this
 * form expects.
 */
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using NetGW.AccessDevice.DeviceRegistration.Helpers;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceRegistration.Models;

namespace NetGW.AccessDevice.DeviceRegistration.HTTP
{
    class CcrxAuthenticationManager : HttpAuthenticationManager
    {
        public CcrxAuthenticationManager(string deviceId, DeviceAdaptorParams adaptorParams)
            : base(deviceId, adaptorParams)
        {
        }

        protected override string SuccessFile => "/startwlm/Start_Wlm.htm";

        protected override HttpAccessLevel ParseAccessLevel(string level, bool doesResponseSuccess)
        {
            // ccrx1_v2.x
            if (doesResponseSuccess && level == null)
                return HttpAccessLevel.NonAuthorized;

            return base.ParseAccessLevel(level, doesResponseSuccess);
        }

        protected override Dictionary<string, string> BuildRequestParameters(string login, string password, LoginType type)
        {
            var result = new Dictionary<string, string>();

            result.Add("func", "authLogin");
            result.Add("arg01_UserName", login);
            result.Add("arg02_Password", password);
            // Because both targets are the success page, the base ETag check matches either
            // outcome, and the level cookie decides the result.
            result.Add("okhtmfile", "/startwlm/Start_Wlm.htm");
            result.Add("failhtmfile", "/startwlm/Start_Wlm.htm");
            // Every type sends a login type value: Off sends its own marker, Network sends 2, and
            // Local or anything else sends 1.
            if (type == LoginType.Off)
                result.Add("arg03_LoginType", "_mode_off");
            else if (type == LoginType.Network)
                result.Add("arg03_LoginType", "2");
            else
                result.Add("arg03_LoginType", "1");

            result.Add("arg04_LoginFrom", "_wlm_login");

            result.Add("arg05_AccountId", string.Empty);
            result.Add("arg06_DomainName", string.Empty);

            return result;
        }

        protected override string GetLoginUrl(string url)
        {
            return url + "/startwlm/login.cgi";
        }
    }
}

/*
 * Signs in to a device's web interface through the login form under the start path, supplying the
 * form fields that the base class posts for each login type. When the base sequence fails for any
 * reason other than an explicit access denial, one more attempt is made with an empty user name,
 * the command-center password and the off login type. A login counts as matched when the
 * response's ETag names the English index page.
 */
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using NetGW.AccessDevice.DeviceRegistration.Helpers;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceRegistration.Models;

namespace NetGW.AccessDevice.DeviceRegistration.HTTP
{
    class CcAuthenticationManager : HttpAuthenticationManager
    {
        public CcAuthenticationManager(string deviceId, DeviceAdaptorParams adaptorParams)
            : base(deviceId, adaptorParams)
        {
        }

        protected override string SuccessFile => "/eng/index.htm";

        public override HttpAuthenticationResult Authenticate()
        {
            try
            {
                return base.Authenticate();
            }
            catch (DeviceRegistrationException ex)
            {
                // An explicit denial ends the attempts here, so the same exception is rethrown
                // without the extra retry.
                if (ex.Error == DeviceRegistrationError.Http_Authorization_AccessDenied)
                    throw;

                // может стоять опция "пароль разрешает изменение всех параметров",
                // в которой CC-пароль не является паролем аккаунта
                if (TryAuthenticate(string.Empty, AdaptorParams.CommandCenterPassword, LoginType.Off, out var level, out var useSsl))
                    return new HttpAuthenticationResult(useSsl);

                // The level comes from the extra retry, which reports Unknown when both its plain
                // and SSL posts throw, so a network failure ends as the unknown-error code.
                throw new DeviceRegistrationException(GetError(level));
            }
        }

        protected override Dictionary<string, string> BuildRequestParameters(string login, string password, LoginType type)
        {
            var result = new Dictionary<string, string>();

            result.Add("func", "authLogin");
            result.Add("arg01_UserName", login);
            result.Add("arg02_Password", password);
            result.Add("okhtmfile", this.SuccessFile);
            result.Add("failhtmfile", "/start/StartAccessDenied.htm");
            // Local sends login type 1 from 0, and Network sends 2 from 1; Off, or any other
            // value, leaves both fields empty.
            if (type == LoginType.Local)
            {
                result.Add("arg03_LoginType", "1");
                result.Add("arg04_LoginFrom", "0");
            }
            else if (type == LoginType.Network)
            {
                result.Add("arg03_LoginType", "2");
                result.Add("arg04_LoginFrom", "1");
            }
            else
            {
                result.Add("arg03_LoginType", "");
                result.Add("arg04_LoginFrom", "");
            }

            result.Add("arg05_AccountId", "");
            result.Add("arg06_DomainName", "");
            result.Add("submit001", "OK");
            result.Add("language", "../eng/index.htm");

            return result;
        }

        protected override string GetLoginUrl(string url)
        {
            return url + "/start/login.cgi";
        }
    }
}

/*
 * Registers or unregisters a device by posting one form to /mngset/velvirel/set.cgi, without the
 * route loop and body check of HttpRegistrationStrategy. Both public methods go through the
 * private Register, which judges success by whether the response ETag contains the result page
 * path and otherwise throws Http_Registration_UnknownError. Unregister reuses the form with a
 * blank server URL and access code and no credentials, keeping the proxy.
 */
using VELRITIX.AccessDevice.DeviceRegistration.Abstract;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;
using System.Collections.Generic;
using NetGW.AccessDevice.DeviceRegistration.HTTP;

namespace VELRITIX.AccessDevice.DeviceRegistration.Strategies.Registration
{
    class HttpCcrxNewRegistrationStrategy : RegistrationStrategy
    {
        private const string RegisterUrl = "/mngset/velvirel/set.cgi";
        private const string OkHtmFile = "/mngset/velvirel/MngSet_Rslt.htm";

        private readonly bool _ssl;

        public HttpCcrxNewRegistrationStrategy(RegistrationOptions options, RegistrationDevice device, bool ssl)
            : base(options, device)
        {
            _ssl = ssl;
        }

        public override void Register()
        {
            Register(Options);
        }

        public override void Unregister()
        {
            Register(new RegistrationOptions
            {
                AccessCode = string.Empty,
                Credentials = null,
                ServerUrl = string.Empty,
                Proxy = Options.Proxy
            });
        }

        private void Register(RegistrationOptions options)
        {
            string postRegisterUrl = $"{DeviceStrategy.GetUrl(Device, _ssl)}{RegisterUrl}";
            Dictionary<string, string> args = BuildParameters(options);

            // Short-circuit order matters: the ETag is read only after the post reported success,
            // and a missing ETag or tag counts as failure.
            if (!CommandCenterHttpClient.TryOkPost(postRegisterUrl, args, out var response)
                || response.Headers.ETag?.Tag?.Contains(OkHtmFile) != true)
            {
                throw new DeviceRegistrationException(DeviceRegistrationError.Http_Registration_UnknownError);
            }
        }

        private Dictionary<string, string> BuildParameters(RegistrationOptions options)
        {
            var args = new Dictionary<string, string>();
            args.Add("okhtmfile", OkHtmFile);
            args.Add("failhtmfile", "/mngset/velvirel/MngSet_Err.htm");
            args.Add("func", "setVELVIRELProxySettings");
            args.Add("submit001", "Submit");
            args.Add("arg06_Explanation", "Device registered by DRDTool");
            args.Add("arg02_url", options.ServerUrl);
            // With no Proxy these two entries hold null values rather than empty strings.
            args.Add("arg07_username", options.Proxy?.UserName);
            args.Add("arg08", options.Proxy?.Password);
            args.Add("InpPassword1", "");
            args.Add("arg03_AccessCode", options.AccessCode);

            // arg01_Access encodes three cases. No credentials gives "0". Credentials with a null
            // or empty access code give "1". Credentials with an access code such as "1234" give
            // "2". The user name is sent unchanged, with no access code appended.
            if (options.Credentials == null)
            {
                args.Add("arg01_Access", "0");
            }
            else
            {
                args.Add("arg04_Username", options.Credentials.UserName);
                args.Add("arg05", options.Credentials.Password);
                // The credential password is sent under both arg05 and InpPassword.
                args.Add("InpPassword", options.Credentials.Password);
                args.Add("arg01_Access", string.IsNullOrEmpty(options.AccessCode) ? "1" : "2");
            }

            return args;
        }
    }
}

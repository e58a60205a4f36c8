/*
 * Chooses and runs a form-post registration against a device's web interface. Create picks one of
 * three strategies from two flags. For the two that derive from this class, Register and
 * Unregister get a field map from the subclass and hand it to the private Register. That method
 * posts the map to each known route in order and checks the response body against result-page
 * patterns. The first success returns; if every route fails, a DeviceRegistrationException with
 * Http_Registration_UnknownError is thrown.
 */
using VELRITIX.AccessDevice.DeviceRegistration.Abstract;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using NetGW.AccessDevice.DeviceRegistration.HTTP;

namespace VELRITIX.AccessDevice.DeviceRegistration.Strategies.Registration
{
    abstract class HttpRegistrationStrategy : RegistrationStrategy
    {
        /// <summary>
        /// Static because the static Create logs through it.
        /// </summary>
        private static readonly Lazy<ILogger<HttpRegistrationStrategy>> _logger = IoC.Instance().GetLazy<ILogger<HttpRegistrationStrategy>>();

        protected readonly bool _ssl;

        protected HttpRegistrationStrategy(RegistrationOptions options, RegistrationDevice device, bool ssl)
            : base(options, device)
        {
            _ssl = ssl;
        }

        public static RegistrationStrategy Create(RegistrationOptions options, RegistrationDevice device, bool ssl, bool isCcrx, bool isCcrxNew)
        {
            _logger.Value.LogDebug($"Create(): Device:{device.Id}, isCcrx={isCcrx}, isCcrxNew={isCcrxNew}");

            // isCcrxNew wins over isCcrx: true gives HttpCcrxNewRegistrationStrategy whatever
            // isCcrx is. Otherwise isCcrx true gives the Ccrx variant and false gives the Cc
            // variant.
            if (!isCcrxNew)
            {
                if (!isCcrx)
                {
                    return new HttpCcRegistrationStrategy(options, device, ssl);
                }
                else
                {
                    return new HttpCcrxRegistrationStrategy(options, device, ssl);
                }
            }
            else
            {
                return new HttpCcrxNewRegistrationStrategy(options, device, ssl);
            }
        }

        public override void Register()
        {
            _logger.Value.LogDebug("Register(): Device:" + Device.Id);
            Register(BuildRegisterParameters());
        }

        public override void Unregister()
        {
            _logger.Value.LogDebug("Unregister(): Device:" + Device.Id);
            Register(BuildUnregisterParameters());
        }

        protected abstract Dictionary<string, string> BuildRegisterParameters();

        protected abstract Dictionary<string, string> BuildUnregisterParameters();

        protected void FillRegistrationParameters(Dictionary<string, string> parameters, RegistrationOptions options)
        {
            parameters.Add("func", "setVELVIRELProxySettings");
            parameters.Add("submit001", "Submit");
            parameters.Add("arg06_Explanation", "Device registered by DRDTool");
            parameters.Add("arg02_url", options.ServerUrl);
            // A null Proxy sends an empty proxy user name and password.
            parameters.Add("arg07_username", options.Proxy == null ? string.Empty : options.Proxy.UserName);
            parameters.Add("arg08", options.Proxy == null ? string.Empty : options.Proxy.Password);
            parameters.Add("InpPassword1", string.Empty);
            parameters.Add("arg03_AccessCode", options.AccessCode);

            // arg01_Access is "1" without credentials and "0" with them.
            if (options.Credentials == null)
            {
                parameters.Add("arg01_Access", "1");
            }
            else
            {
                parameters.Add("arg01_Access", "0");
                // The access code is appended after a colon whenever it is not null, so "admin"
                // with "1234" becomes "admin:1234". An empty access code still leaves a trailing
                // colon, "admin:".
                var user_name = options.AccessCode == null ? options.Credentials.UserName : (options.Credentials.UserName + ":" + options.AccessCode);
                parameters.Add("arg04_Username", user_name);
                parameters.Add("arg05", options.Credentials.Password);
                parameters.Add("InpPassword", options.Credentials.Password);
            }
        }
        private void Register(Dictionary<string, string> parameters)
        {
            string url = DeviceStrategy.GetUrl(Device, _ssl);
            var routes = GetPossibleRegisterRoutes();
            // Routes are tried in order, /mngset/velvirel/set.cgi first and then /adv/set.cgi,
            // with the same field map. The second route is posted only when the first post fails
            // or its body does not match.
            foreach (var route in routes)
            {
                var fullUrl = url + route;
                // The body is checked only when the post itself reported success.
                if (CommandCenterHttpClient.TryOkPost(fullUrl, parameters, out var response) && IsRegistrationResponseSuccess(response))
                {
                    _logger.Value.LogDebug("Register(): Device:" + Device.Id + ", success");
                    return;
                }
            }

            _logger.Value.LogDebug("Register(): Device:" + Device.Id + ", Http_Registration_UnknownError");
            throw new DeviceRegistrationException(DeviceRegistrationError.Http_Registration_UnknownError);
        }

        private bool IsRegistrationResponseSuccess(HttpResponseMessage response)
        {
            // Waits synchronously on the async read, blocking the calling thread until the whole
            // body has been read.
            var stringResponse = response.Content.ReadAsStringAsync().Result;
            var patterns = GetResponseValidationPatterns();

            // Success means the page script holds the result array with VELVIREL_RESULT_OK for either
            // known result page; the form's failure page does not match.
            return patterns.Any(pattern => Regex.IsMatch(stringResponse, pattern));
        }

        private IEnumerable<string> GetResponseValidationPatterns()
        {
            // Backslash-escaped parentheses and the quotes match literally in the page script
            // text.
            yield return "Array\\(\"VELVIRELAdvApply.htm\",\"VELVIREL_RESULT_OK\"";
            yield return "Array\\(\"MngSet_Rslt.htm\",\"VELVIREL_RESULT_OK\"";
        }

        private IEnumerable<string> GetPossibleRegisterRoutes()
        {
            yield return "/mngset/velvirel/set.cgi";
            yield return "/adv/set.cgi";
        }

        private IEnumerable<string> GetPossibleGetRegistrationUrlsRoutes()
        {
            yield return "/dvcinfo/dvcconfig/DvcConfig_Config.htm";
            yield return "/start/StatPtrGen.htm";
        }
    }
}

/*
 * Points an access device at a proxy, or clears its proxy, by posting a form to the device's web
 * interface. SetProxy walks two known form layouts in turn. For each layout it joins the device
 * base address with the layout's route and builds a field map from the shared Proxy. It stops at
 * the first post whose ETag names that layout's success page. The layouts are yielded lazily, so a
 * later one is built only when every earlier one has failed.
 */
using VELRITIX.AccessDevice.DeviceRegistration.Abstract;
using VELRITIX.AccessDevice.DeviceRegistration.Exceptions;
using VELRITIX.AccessDevice.DeviceRegistration.Models;
using VELRITIX.AccessDevice.DeviceRegistration.Models.Options;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceRegistration.Strategies.Proxy
{
    using AccessDevice.DeviceRegistration.Strategies.Registration;
    using NetGW.AccessDevice.DeviceRegistration.HTTP;

    class HttpProxyStrategy : ProxyStrategy
    {
        private readonly Lazy<ILogger<HttpProxyStrategy>> _logger = IoC.Instance().GetLazy<ILogger<HttpProxyStrategy>>();

        /// <summary>
        /// Passed to DeviceStrategy.GetUrl to choose the base address the forms are posted to.
        /// </summary>
        private readonly bool _ssl;

        public HttpProxyStrategy(RegistrationDevice device, RegistrationProxy proxy, bool ssl)
            : base(device, proxy)
        {
            _ssl = ssl;
        }

        public override void SetProxy()
        {
            var baseLinkAddress = DeviceStrategy.GetUrl(Device, _ssl);
            var possibleRoutes = GetPossibleRequests();
            foreach (var setProxyRequest in possibleRoutes)
            {
                // Route begins with a slash and is appended to the base address as is, for example
                // base plus "/basic/set.cgi".
                var url = $"{baseLinkAddress}{setProxyRequest.Route}";
                var parameters = BuildRequestParameters(setProxyRequest);
                var ok = CommandCenterHttpClient.TryOkPost(url, parameters, out var response);
                // Null-conditional access lets this log line be written even when no response or
                // ETag came back.
                _logger.Value.LogDebug($"SetProxy(): Device:{Device.Id}, url={url}, postOk={ok}, response.Headers.ETag.Tag={response?.Headers?.ETag?.Tag}");
                // Success is read from the ETag rather than the status code: the tag must contain
                // the layout's SuccessFile path, such as "/basic/BasicApply.htm" for the first
                // layout. A missing ETag or tag makes the comparison false, so the loop moves on
                // to the next layout.
                if (ok && response.Headers.ETag?.Tag?.Contains(setProxyRequest.SuccessFile) == true)
                {
                    _logger.Value.LogDebug($"SetProxy(): Device:{Device.Id}, url={url}, return success");
                    return;
                }
            }


            _logger.Value.LogDebug($"SetProxy(): Device:" + Device.Id + ", return Http_ProxySettings_UnknownError");
            // Reached only after every layout either failed to post or returned an ETag without
            // its success page.
            throw new DeviceRegistrationException(DeviceRegistrationError.Http_ProxySettings_UnknownError);
        }
        
        private Dictionary<string, string> BuildRequestParameters(SetProxyRequest request)
        {
            var parameters = new Dictionary<string, string>();
            parameters.Add("func", request.FunctionName);
            parameters.Add("okhtmfile", request.SuccessFile);
            parameters.Add("failhtmfile", request.FailedFile);
            // A null Proxy sends "0" here with an empty host and port, so one method serves both
            // setting and clearing. Otherwise it sends "1", Proxy.Host, and Proxy.Port as decimal
            // text.
            parameters.Add(request.UseProxyArgumentName, Proxy == null ? "0" : "1");
            parameters.Add(request.HostArgumentName, Proxy == null ? string.Empty : Proxy.Host);
            parameters.Add(request.PortArgumentName, Proxy == null ? string.Empty : Proxy.Port.ToString());
            // This field is sent as "1" whether or not a proxy is set.
            parameters.Add(request.ProxyServerProArgumentName, "1");
            // Extras are added last; a key that repeats one of the fields above makes
            // Dictionary.Add throw ArgumentException.
            AddAdditionalParameters(parameters, request.AdditionalParams);

            return parameters;
        }

        private void AddAdditionalParameters(Dictionary<string, string> parameters, Dictionary<string, string> additionalParameters)
        {
            foreach (var additionalParameter in additionalParameters)
            {
                parameters.Add(additionalParameter.Key, additionalParameter.Value);
            }
        }

        private IEnumerable<SetProxyRequest> GetPossibleRequests()
        {
            yield return new SetProxyRequest
            {
                Route = "/basic/set.cgi",
                SuccessFile = "/basic/BasicApply.htm",
                FailedFile = "/basic/BasicError.htm",
                FunctionName = "setGeneralNetwork",
                UseProxyArgumentName = "arg22",
                HostArgumentName = "arg16",
                PortArgumentName = "arg17",
                ProxyServerProArgumentName = "arg18",
            };

            yield return new SetProxyRequest
            {
                Route = "/nwkset/genset/set.cgi",
                SuccessFile = "/nwkset/genset/MngSet_Rslt.htm",
                FailedFile = "/nwkset/genset/MngSet_Err.htm",
                FunctionName = "setGeneralNetworkSettings",
                UseProxyArgumentName = "arg02_Proxy",
                HostArgumentName = "arg04_ProxyServerHttp",
                PortArgumentName = "arg05_ProxyHttpPortNum",
                ProxyServerProArgumentName = "arg03_ProxyServerPro",
                AdditionalParams = new Dictionary<string, string>
                {
                    { "arg01_lanIntrfce", "0" },
                    { "currenthtmfile", "/nwkset/genset/NwkSet_GenSet_GenSet.htm" },
                    { "submit001", "Submit" },
                }
            };
        }

        /// <summary>
        /// Describes one form layout: the route to post to, the success page path looked for in the
        /// ETag, the failure page path sent along, the function name and the field name used for
        /// each proxy setting.
        /// </summary>
        protected class SetProxyRequest
        {
            public SetProxyRequest()
            {
                // Starts empty so a layout without extra fields can leave it unset and
                // AddAdditionalParameters adds nothing.
                AdditionalParams = new Dictionary<string, string>();
            }

            public string Route { get; set; }

            public string SuccessFile { get; set; }

            public string FailedFile { get; set; }

            public string FunctionName { get; set; }

            public string UseProxyArgumentName { get; set; }

            public string HostArgumentName { get; set; }

            public string PortArgumentName { get; set; }

            public string ProxyServerProArgumentName { get; set; }

            public Dictionary<string, string> AdditionalParams { get; set; }
        }
    }
}

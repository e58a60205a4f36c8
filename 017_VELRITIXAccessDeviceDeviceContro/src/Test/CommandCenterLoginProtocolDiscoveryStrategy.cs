/*
 * Checks whether a device's web command center accepts a login, for one of two page layouts.
 * Discover picks a subclass by the W3 flag, and IsLoginAccepted then builds an http or https URI
 * from the adaptor address, posts the subclass's login form and reads the response. Subclasses
 * supply only the login path, the path that marks success, and the form fields. Any exception, an
 * HTTP error status included, gives false.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Test
{
    internal abstract class CommandCenterLoginProtocolDiscoveryStrategy
    {
        private readonly System.Lazy<ILogger<CommandCenterLoginProtocolDiscoveryStrategy>> _logger =
            IoC.Instance().GetLazy<ILogger<CommandCenterLoginProtocolDiscoveryStrategy>>();

        protected CommandCenterLoginProtocolDiscoveryStrategy()
        {
        }

        /// <summary>
        /// isW3Type picks the subclass: true uses the W3 layout and false uses the W1/W2 layout.
        /// Nothing else differs between the two paths.
        /// </summary>
        public static bool Discover(bool isW3Type, AdaptorParams adaptorParams)
        {
            CommandCenterLoginProtocolDiscoveryStrategy strategy;

            if (isW3Type)
            {
                strategy = new CommandCenterLoginProtocolDiscoveryStrategyCmdCntrW3TypeTest();
            }
            else
            {
                strategy = new CommandCenterLoginProtocolDiscoveryStrategyCmdCntrW1OrW2TypeTest();
            }

            return strategy.IsLoginAccepted(adaptorParams);
        }

        /// <summary>
        /// A login counts as accepted when the response ETag tag contains this path.
        /// </summary>
        protected abstract string AuthenticatedPath { get; }
        protected abstract string LoginPath { get; }

        /// <summary>
        /// The pairs returned here are sent as the body of the login POST, in dictionary order.
        /// </summary>
        protected abstract Dictionary<string, string> ConfigureLoginFormData(AdaptorParams adaptorParams);

        /// <summary>
        /// The result is true only for a 2xx response whose ETag tag contains AuthenticatedPath. A
        /// missing ETag throws and is caught, so it also gives false.
        /// </summary>
        private bool IsLoginAccepted(AdaptorParams adaptorParams)
        {
            Uri loginUri = BuildBaseUri(adaptorParams);

            try
            {
                // Each call uses a new cookie container, so no session is carried from one check
                // to the next.
                HttpClientHandler handler = new HttpClientHandler();
                handler.ServerCertificateCustomValidationCallback = AcceptServerCertificate;
                handler.CookieContainer = new CookieContainer();

                HttpClient client = new HttpClient(handler);

                HttpRequestMessage loginPostRequest = new HttpRequestMessage(HttpMethod.Post, loginUri);
                loginPostRequest.Content = new FormUrlEncodedContent(ConfigureLoginFormData(adaptorParams));
                // This overrides the content type that FormUrlEncodedContent set, but the body
                // itself is still URL-encoded pairs.
                loginPostRequest.Content.Headers.ContentType =
                    new MediaTypeHeaderValue("text/plain") { CharSet = "UTF-8" };
                ConfigureCommonRequestHeaders(loginPostRequest);

                // Reading Result blocks the calling thread until the response arrives.
                HttpResponseMessage loginPostResponse = client.SendAsync(loginPostRequest).Result;
                // A non-2xx status throws here, and the catch turns it into false.
                loginPostResponse.EnsureSuccessStatusCode();

                if (!loginPostResponse.Headers.ETag.Tag.Contains(AuthenticatedPath))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // The log entry carries the login URI and the exception. It is written at debug
                // level only.
                _logger.Value.LogDebug("LoginByCommandCenterPasswordHttpWc3Test(): url = {0}, ex={1}", loginUri, ex);
                return false;
            }
        }

        /// <summary>
        /// Constructs the login URI based on IsUseSSL, address output format and login path.
        /// </summary>
        /// <param name="adaptorParams">Adaptor params.</param>
        /// <returns>Login URI.</returns>
        private Uri BuildBaseUri(AdaptorParams adaptorParams)
        {
            IPAddress targetAddress;

            // The port is always written out: 443 with SSL and 80 without it. The address is never
            // given any other port.
            string scheme = adaptorParams.AdaptorSoapParams.IsUseSSL ? "https://" : "http://";
            string port = adaptorParams.AdaptorSoapParams.IsUseSSL ? ":443" : ":80";

            bool isAddressIpAddress = IPAddress.TryParse(adaptorParams.AdaptorSoapParams.Address, out targetAddress);
            if (isAddressIpAddress == true && targetAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
            {
                // Building proper IPV6 address output format without the ScopeId passed within targetAddress.ScopeId
                return new Uri(scheme + "[" + adaptorParams.AdaptorSoapParams.Address.Replace("%" + targetAddress.ScopeId.ToString(), "") + "]" + port + LoginPath);
            }

            return new Uri(scheme + adaptorParams.AdaptorSoapParams.Address + port + LoginPath);
        }

        /// <summary>
        /// Host, Referer and Origin all come from the request URI. Origin gets the full absolute
        /// URI, including the path.
        /// </summary>
        private void ConfigureCommonRequestHeaders(HttpRequestMessage request)
        {
            Uri targetAddress = request.RequestUri;

            request.Headers.Host = targetAddress.Host;
            request.Headers.Referrer = targetAddress;
            request.Headers.Add("Origin", targetAddress.AbsoluteUri);

            if (targetAddress.Scheme.Equals("https", StringComparison.OrdinalIgnoreCase) == true)
            {
                // The extra "HTTPS: 1" header is added only when the scheme is https.
                request.Headers.Add("HTTPS", "1");
            }
        }

        private static bool AcceptServerCertificate(HttpRequestMessage request, X509Certificate2 certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return true;
        }
    }
}

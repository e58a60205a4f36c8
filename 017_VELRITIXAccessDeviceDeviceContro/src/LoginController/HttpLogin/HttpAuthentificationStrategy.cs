/*
 * Logs in to a device's web interface by posting a form to a path supplied by a subclass and
 * judging the response. Authenticate picks the CCRX or CC subclass. Login then builds the URL from
 * the SOAP address and SSL flag, lets the subclass fill in the form fields, and adds browser-style
 * headers. A login counts as successful only when the response ETag contains the subclass's
 * SuccessFile, and every failure, exceptions included, yields false.
 */
using System;
using System.Net;
using System.Net.Http;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Security;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.LoginController.HttpLogin
{
    abstract class HttpAuthentificationStrategy
    {
        static TimeSpan loginTimeout = TimeSpan.FromSeconds(10);
        protected abstract string SuccessFile { get; }
        protected abstract string BaseUrl { get; }

        readonly Lazy<ILogger<HttpAuthentificationStrategy>> _logger = IoC.Instance().GetLazy<ILogger<HttpAuthentificationStrategy>>();

        public static bool Authenticate(bool isCcrx, AdaptorParams adaptorParams)
        {
            HttpAuthentificationStrategy authStrategy;
            if (isCcrx)
                authStrategy = new HttpCcrxAuthenticationStrategy();
            else
                authStrategy = new HttpCcAuthenticationStrategy();

            return authStrategy.Login(adaptorParams);
        }

        /// <summary>
        /// Any exception is logged at debug level and returned as false. That covers a non-success
        /// status from EnsureSuccessStatusCode, a network error, or a response with no ETag. The
        /// call blocks on SendAsync through Result.
        /// </summary>
        bool Login(AdaptorParams adaptorParams)
        {
            var loginUrl = GetLoginUrl(adaptorParams);
            
            try
            {
                // A dedicated cookie container lets the cookies set by the login response be read
                // back from the handler afterwards.
                var handler = new HttpClientHandler
                {
                    ServerCertificateCustomValidationCallback =
                        (serrequest, cert, chain, errors) => true,
                    CookieContainer = new CookieContainer()
                };
                var client = new HttpClient(handler);
                var request = new HttpRequestMessage(HttpMethod.Post, loginUrl);
                request.Content = new FormUrlEncodedContent(BuildRequestParameters(adaptorParams));
                request.Content.Headers.ContentType = new MediaTypeHeaderValue("text/plain") { CharSet = "UTF-8" };

                AddDefaultHeaders(request);
                var response = client.SendAsync(request).Result;
                response.EnsureSuccessStatusCode();

                var cookie = handler.CookieContainer.GetCookies(loginUrl)["level"];
                if (cookie != null && cookie.Name == "level")
                {
                    _ = cookie.Value;
                }

                if (!response.Headers.ETag.Tag.Contains(SuccessFile))
                    return false;

                return true;
            }
            catch (Exception e)
            {
                _logger.Value.LogDebug("LoginByCommandCenterPasswordHttpWc3Test(): url = {0}, ex={1}", loginUrl, e);
                return false;
            }
        }

        Uri GetLoginUrl(AdaptorParams adaptorParams)
        {
            if (IPAddress.TryParse(adaptorParams.AdaptorSoapParams.Address, out var ipAddress))
            {
                if (ipAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                {
                    return new Uri("http" + (adaptorParams.AdaptorSoapParams.IsUseSSL ? "s" : "") + "://[" + adaptorParams.AdaptorSoapParams.Address.Replace("%" + ipAddress.ScopeId.ToString(), "") + "]" + (adaptorParams.AdaptorSoapParams.IsUseSSL ? ":443" : ":80") + BaseUrl);
                }
            }
            return new Uri("http" + (adaptorParams.AdaptorSoapParams.IsUseSSL ? "s" : "") + "://" + adaptorParams.AdaptorSoapParams.Address + (adaptorParams.AdaptorSoapParams.IsUseSSL ? ":443" : ":80") + BaseUrl);
        }

        /// <summary>
        /// Host, Referer and Origin are all taken from the login URL itself, with Origin set to the
        /// full absolute URI; an extra HTTPS: 1 header is added only for https.
        /// </summary>
        private void AddDefaultHeaders(HttpRequestMessage request)
        {
            var uri = request.RequestUri;
            request.Headers.Host = uri.Host;
            request.Headers.Referrer = uri;
            request.Headers.Add("Origin", uri.AbsoluteUri);
            if (uri.Scheme.Equals("https", StringComparison.OrdinalIgnoreCase))
            {
                request.Headers.Add("HTTPS", "1");
            }
        }

        protected abstract Dictionary<string, string> BuildRequestParameters(AdaptorParams adaptorParams);
    }
}

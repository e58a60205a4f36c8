/*
 * Sends GET and form POST requests to device web interfaces through one handler and client shared
 * by the whole process. Cookies set by any response, such as the level cookie read after a login,
 * stay in that shared container for later requests. Each request carries Host, Referer and Origin
 * headers taken from its own URL. The synchronous and Try variants block on the async methods. The
 * Try variants return true only for status 200 and turn any exception into false with a null
 * response.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security.Logger;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace NetGW.AccessDevice.DeviceRegistration.HTTP
{
    class CommandCenterHttpClient
    {
        /// <summary>
        /// Being static, the handler's cookie container is shared by every device and caller, with
        /// cookies kept per host and path.
        /// </summary>
        private static readonly HttpClientHandler _handler;
        private static readonly HttpClient _client;
        private static readonly ILogger<CommandCenterHttpClient> _logger;

        public static CookieContainer CookieContainer => _handler.CookieContainer;

        static CommandCenterHttpClient()
        {
            _logger = IoC.Instance().Get<ILogger<CommandCenterHttpClient>>();

            _handler = new HttpClientHandler
            {
                // acceptAll certificate callback
                ServerCertificateCustomValidationCallback =
                    (HttpRequestMessage request, System.Security.Cryptography.X509Certificates.X509Certificate2 cert, System.Security.Cryptography.X509Certificates.X509Chain chain,
                     System.Net.Security.SslPolicyErrors errors) => true,

                CookieContainer = new CookieContainer()
            };
            // A single client is built here and reused for every request, rather than one per
            // call.
            _client = new HttpClient(_handler);
        }

        public static HttpResponseMessage Post(string url, IDictionary<string, string> parameters, TimeSpan? timeout = null)
        {
            // Blocks the calling thread until the send completes; a failure surfaces as an
            // AggregateException wrapping the original exception.
            return PostAsync(url, parameters, timeout).Result;
        }

        public static bool TryOkPost(string url, IDictionary<string, string> parameters, out HttpResponseMessage response, TimeSpan? timeout = null)
        {
            _logger.SecureLogDebug($"TryOkPost(): URL = {url:secure}");
            try
            {
                response = PostAsync(url, parameters, timeout).Result;
                _logger.LogDebug($"{nameof(TryOkPost)}(): response.StatusCode = {response.StatusCode}");

                // Any other status returns false but still hands back the response, so the caller
                // can inspect it.
                return response.StatusCode == HttpStatusCode.OK;
            }
            catch (Exception ex)
            {
                _logger.SecureLogError(ex, $"TryOkPost(): Exception occurred");
                response = null;
                return false;
            }
        }

        public static bool TryOkPost(string url, IDictionary<string, string> parameters, TimeSpan? timeout = null)
        {
            // The same check with the response discarded.
            return TryOkPost(url, parameters, out _, timeout);
        }

        public static async Task<HttpResponseMessage> PostAsync(string url, IDictionary<string, string> parameters, TimeSpan? timeout = null)
        {
            _logger.SecureLogDebug($"PostAsync(): URL = {url:secure}");

            // создадим запрос POST
            var request = new HttpRequestMessage(HttpMethod.Post, new Uri(url));

            // устанавливаем параметры
            request.Content = new FormUrlEncodedContent(parameters);

            // The body is still form-url-encoded, as in a=1&b=2, but the content type header is
            // replaced with text/plain in UTF-8.
            request.Content.Headers.ContentType = new MediaTypeHeaderValue("text/plain") { CharSet = "UTF-8" };

            AddDefaultHeaders(request);

            // Without a timeout only the client's default timeout applies; with one, the token
            // cancels the send after that span and the await throws an OperationCanceledException.
            if (timeout != null)
            {
                var tokenSource = new System.Threading.CancellationTokenSource(timeout.Value);
                return await _client.SendAsync(request, tokenSource.Token);
            }
            return await _client.SendAsync(request);
        }

        private static string GetDebugParametersString(IDictionary<string, string> parameters)
        {
            StringBuilder builder = new StringBuilder();
            foreach (var pair in parameters)
            {
                builder.Append("\n").Append(pair.Key).Append(" = ").Append(pair.Value);
            }
            return builder.ToString();
        }

        public static HttpResponseMessage Get(string url)
        {
            return GetAsync(url).Result;
        }

        public static bool TryOkGet(string url, out HttpResponseMessage response)
        {
            try
            {
                _logger.SecureLogDebug($"TryOkGet(): URL = {url:secure}");

                response = GetAsync(url).Result;
                _logger.LogDebug($"{nameof(TryOkGet)}(): response.StatusCode = {response.StatusCode}");

                return response.StatusCode == HttpStatusCode.OK;
            }
            catch (Exception ex)
            {
                _logger.SecureLogError(ex, $"TryOkGet(): Exception occurred");
                response = null;

                return false;
            }
        }

        public static async Task<HttpResponseMessage> GetAsync(string url)
        {
            _logger.SecureLogDebug($"GetAsync(): URL = {url:secure}");

            var request = new HttpRequestMessage(HttpMethod.Get, new Uri(url));

            AddDefaultHeaders(request);

            // Takes no timeout, so only the client's default timeout limits it.
            return await _client.SendAsync(request);
        }

        private static void AddDefaultHeaders(HttpRequestMessage request)
        {
            // Host, Referer and Origin all come from the request's own URL; Origin carries the
            // full absolute URI, path included.
            Uri referer = request.RequestUri;
            request.Headers.Host = referer.Host;
            request.Headers.Referrer = referer;
            request.Headers.Add("Origin", referer.AbsoluteUri);

            // The extra HTTPS: 1 header is added only for the https scheme, compared without
            // regard to case.
            if (referer.Scheme.Equals(Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
            {
                request.Headers.Add("HTTPS", "1");
            }
        }
    }
}

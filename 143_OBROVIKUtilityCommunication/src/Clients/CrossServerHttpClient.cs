using System.Net;
using System.Net.Http.Headers;
using System.Text;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Proxy;

namespace OBROVIK.Utility.Communication.Clients
{
    /// <summary>
    /// <see cref="ICrossServerHttpClient"/> keeping one HTTP client per proxy address, so calls
    /// through different proxies do not share connections.
    /// </summary>
    public class CrossServerHttpClient : ICrossServerHttpClient
    {
        private readonly Dictionary<string, HttpClient> clients = new Dictionary<string, HttpClient>();
        private readonly object sync = new object();
        private AuthenticationHeaderValue authorization;

        /// <inheritdoc />
        public async Task<T> Get<T>(string url, OBROVIKProxy proxy = null, Func<Task> tokenRefreshCallback = null)
        {
            using var response = await Send(() => new HttpRequestMessage(HttpMethod.Get, url), proxy, tokenRefreshCallback).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return JsonHelpers.CreateFromJsonString<T>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
        }

        /// <inheritdoc />
        public async Task<Stream> GetContentAsStream(string url, OBROVIKProxy inProxy = null, Func<Task> tokenRefreshCallback = null)
        {
            var response = await Send(() => new HttpRequestMessage(HttpMethod.Get, url), inProxy, tokenRefreshCallback).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
        }

        /// <inheritdoc />
        public Task<HttpResponseMessage> Post<T>(string url, T model, OBROVIKProxy proxy = null, Func<Task> tokenRefreshCallback = null)
        {
            return Send(() => new HttpRequestMessage(HttpMethod.Post, url)
            {
                Content = new StringContent(JsonHelpers.Serialize(model), Encoding.UTF8, "application/json")
            }, proxy, tokenRefreshCallback);
        }

        /// <inheritdoc />
        public async Task<R> Post<T, R>(string url, T model, OBROVIKProxy proxy = null, Func<Task> tokenRefreshCallback = null)
        {
            using var response = await Post(url, model, proxy, tokenRefreshCallback).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return JsonHelpers.CreateFromJsonString<R>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
        }

        /// <inheritdoc />
        public Task<HttpResponseMessage> PostFile(string url, MemoryStream file, string fileName, string parameter, string mediaType,
            OBROVIKProxy proxy = null, Func<Task> tokenRefreshCallback = null)
        {
            var bytes = file.ToArray();
            return Send(() =>
            {
                var fileContent = new ByteArrayContent(bytes);
                fileContent.Headers.ContentType = new MediaTypeHeaderValue(mediaType);
                var form = new MultipartFormDataContent { { fileContent, parameter, fileName } };
                return new HttpRequestMessage(HttpMethod.Post, url) { Content = form };
            }, proxy, tokenRefreshCallback);
        }

        /// <inheritdoc />
        public Task SetAuthHeader(AuthenticationHeaderValue authenticationHeaderValue)
        {
            authorization = authenticationHeaderValue;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Refreshes the token first when a callback is given, then sends; a 401 reply refreshes
        /// the token once more and repeats the request.
        /// </summary>
        private async Task<HttpResponseMessage> Send(Func<HttpRequestMessage> createRequest, OBROVIKProxy proxy, Func<Task> tokenRefreshCallback)
        {
            if (tokenRefreshCallback != null)
                await tokenRefreshCallback().ConfigureAwait(false);

            var client = GetClient(proxy);
            var response = await client.SendAsync(Authorize(createRequest())).ConfigureAwait(false);
            if (response.StatusCode == HttpStatusCode.Unauthorized && tokenRefreshCallback != null)
            {
                response.Dispose();
                await tokenRefreshCallback().ConfigureAwait(false);
                response = await client.SendAsync(Authorize(createRequest())).ConfigureAwait(false);
            }
            return response;
        }

        private HttpRequestMessage Authorize(HttpRequestMessage request)
        {
            if (authorization != null)
                request.Headers.Authorization = authorization;
            return request;
        }

        private HttpClient GetClient(OBROVIKProxy proxy)
        {
            var key = proxy == null
                ? string.Empty
                : $"{proxy.Address}|{(proxy.Credentials as NetworkCredential)?.UserName}";
            lock (sync)
            {
                if (!clients.TryGetValue(key, out var client))
                {
                    var handler = new HttpClientHandler();
                    if (proxy != null)
                    {
                        handler.Proxy = proxy;
                        handler.UseProxy = true;
                    }
                    client = new HttpClient(handler);
                    clients[key] = client;
                }
                return client;
            }
        }
    }
}

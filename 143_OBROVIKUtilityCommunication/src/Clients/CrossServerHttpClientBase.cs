using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Xml.Serialization;

namespace OBROVIK.Utility.Communication.Clients
{
    /// <summary>
    /// HTTP client for the XML interface of outside servers: bodies are
    /// written and replies read with the XML serializer. One HTTP client is kept per proxy, so
    /// calls through different proxies do not share connections.
    /// </summary>
    /// <typeparam name="TProxy">The proxy type of the callers.</typeparam>
    public abstract class CrossServerHttpClientBase<TProxy> where TProxy : WebProxy
    {
        private readonly Dictionary<string, HttpClient> clients = new Dictionary<string, HttpClient>();
        private readonly object sync = new object();
        private AuthenticationHeaderValue authorization;

        /// <summary>
        /// Gets and reads the XML reply; nothing (default) when the server does not know the item
        /// (404), which the callers take as "not registered".
        /// </summary>
        public async Task<T> Get<T>(string url, TProxy proxy = null, Func<Task> tokenRefreshCallback = null)
        {
            using var response = await Send(() => new HttpRequestMessage(HttpMethod.Get, url), proxy, tokenRefreshCallback).ConfigureAwait(false);
            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                return default;
            }

            response.EnsureSuccessStatusCode();
            return FromXml<T>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
        }

        /// <summary>Gets the reply body as a stream.</summary>
        public async Task<Stream> GetContentAsStream(string url, TProxy inProxy = null, Func<Task> tokenRefreshCallback = null)
        {
            var response = await Send(() => new HttpRequestMessage(HttpMethod.Get, url), inProxy, tokenRefreshCallback).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
        }

        /// <summary>Posts <paramref name="model"/> as XML.</summary>
        public Task<HttpResponseMessage> Post<T>(string url, T model, TProxy proxy = null, Func<Task> tokenRefreshCallback = null)
        {
            return Send(() => new HttpRequestMessage(HttpMethod.Post, url)
            {
                Content = new StringContent(ToXml(model), Encoding.UTF8, "application/xml")
            }, proxy, tokenRefreshCallback);
        }

        /// <summary>Posts <paramref name="model"/> as XML and reads the XML reply.</summary>
        public async Task<R> Post<T, R>(string url, T model, TProxy proxy = null, Func<Task> tokenRefreshCallback = null)
        {
            using var response = await Post(url, model, proxy, tokenRefreshCallback).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return FromXml<R>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
        }

        /// <summary>Uploads a file from memory; parameter, fileName and mediaType describe the form part.</summary>
        public Task<HttpResponseMessage> PostFile(string url, MemoryStream file, string fileName, string parameter, string mediaType,
            TProxy proxy = null, Func<Task> tokenRefreshCallback = null)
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

        /// <summary>Sets the authorization header of the later requests made through this client.</summary>
        public Task SetAuthHeader(AuthenticationHeaderValue authenticationHeaderValue)
        {
            authorization = authenticationHeaderValue;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Refreshes the token first when a callback is given, then sends; a 401 reply refreshes
        /// the token once more and repeats the request.
        /// </summary>
        private async Task<HttpResponseMessage> Send(Func<HttpRequestMessage> createRequest, TProxy proxy, Func<Task> tokenRefreshCallback)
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

        private static string ToXml<T>(T model)
        {
            var serializer = new XmlSerializer(typeof(T));
            using var writer = new Utf8StringWriter();
            serializer.Serialize(writer, model);
            return writer.ToString();
        }

        private static T FromXml<T>(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml))
                return default;
            var serializer = new XmlSerializer(typeof(T));
            using var reader = new StringReader(xml);
            return (T)serializer.Deserialize(reader);
        }

        private HttpRequestMessage Authorize(HttpRequestMessage request)
        {
            if (authorization != null)
                request.Headers.Authorization = authorization;
            return request;
        }

        private HttpClient GetClient(TProxy proxy)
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

        /// <summary>A string writer declaring UTF-8, the encoding the body is sent in.</summary>
        private sealed class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding => Encoding.UTF8;
        }
    }
}

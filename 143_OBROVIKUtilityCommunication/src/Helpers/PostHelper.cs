using System.Net.Http.Headers;
using System.Text;

namespace OBROVIK.Utility.Communication.Helpers
{
    /// <summary>
    /// HTTP calls between the services: bodies and replies are JSON (see <see cref="JsonHelpers"/>).
    /// </summary>
    public static class PostHelper
    {
        private const string JsonMediaType = "application/json";

        private static readonly HttpClient Client = new HttpClient
        {
            Timeout = TimeSpan.FromMinutes(10),
            DefaultRequestHeaders = { { ServiceIdentity.HeaderName, ServiceIdentity.Secret } }
        };

        /// <summary>Posts without a body.</summary>
        public static Task<HttpResponseMessage> PostRequest(string url)
        {
            return Client.PostAsync(url, null);
        }

        /// <summary>Posts <paramref name="body"/> as JSON.</summary>
        public static Task<HttpResponseMessage> PostRequest<T>(string url, T body)
        {
            return PostRequest(url, body, JsonHelpers.Serialize, null);
        }

        /// <summary>Posts <paramref name="body"/> as JSON with the given request headers.</summary>
        public static Task<HttpResponseMessage> PostRequest<T>(string url, T body, IDictionary<string, string> headers)
        {
            return PostRequest(url, body, JsonHelpers.Serialize, headers);
        }

        /// <summary>Posts <paramref name="body"/> written by <paramref name="serializer"/>.</summary>
        public static Task<HttpResponseMessage> PostRequest<T>(string url, T body, Func<T, string> serializer)
        {
            return PostRequest(url, body, serializer, null);
        }

        /// <summary>Posts <paramref name="body"/> written by <paramref name="serializer"/> with the given request headers.</summary>
        public static Task<HttpResponseMessage> PostRequest<T>(string url, T body, Func<T, string> serializer, IDictionary<string, string> headers)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, url)
            {
                Content = CreateContent((serializer ?? JsonHelpers.Serialize)(body))
            };
            AddHeaders(request, headers);
            return Client.SendAsync(request);
        }

        /// <summary>Posts <paramref name="body"/> as JSON and reads the reply as <typeparamref name="TResult"/>; a failed reply gives the default value.</summary>
        public static async Task<TResult> PostRequestWithStringResponse<TBody, TResult>(string url, TBody body)
        {
            using var response = await PostRequest(url, body).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
                return default;
            var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            return JsonHelpers.CreateFromJsonString<TResult>(content);
        }

        /// <summary>Puts <paramref name="body"/> as JSON.</summary>
        public static Task<HttpResponseMessage> PutRequest<T>(string url, T body)
        {
            return Client.PutAsync(url, CreateContent(JsonHelpers.Serialize(body)));
        }

        /// <summary>Gets and reads the JSON reply; the request fails on an unsuccessful status.</summary>
        public static Task<T> GetRequest<T>(string url)
        {
            return GetRequest(url, JsonHelpers.CreateFromJsonString<T>);
        }

        /// <summary>Gets and reads the reply with <paramref name="parse"/>; the request fails on an unsuccessful status.</summary>
        public static async Task<T> GetRequest<T>(string url, Func<string, T> parse)
        {
            using var response = await Client.GetAsync(url).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            return parse(content);
        }

        /// <summary>Gets with the given query parameters and reads the JSON reply.</summary>
        public static Task<T> GetRequestParams<T>(string url, IDictionary<string, string> parameters)
        {
            return GetRequest<T>(AddQuery(url, parameters));
        }

        /// <summary>Gets; the reply is returned as is, for reading as a stream.</summary>
        public static Task<HttpResponseMessage> GetRequestAsStream(string url)
        {
            return Client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
        }

        /// <summary>Posts a JSON body with query parameters (the template save routes its callers name take
        /// POST); the reply is returned as is, for reading as a stream.</summary>
        public static Task<HttpResponseMessage> GetRequestParamsAsStream<T>(string url, T body, IDictionary<string, string> parameters)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, AddQuery(url, parameters))
            {
                Content = CreateContent(JsonHelpers.Serialize(body))
            };
            return Client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead);
        }

        /// <summary>Deletes with the given query parameters.</summary>
        public static Task<HttpResponseMessage> DeleteRequestParams(string url, IDictionary<string, string> parameters)
        {
            return Client.DeleteAsync(AddQuery(url, parameters));
        }

        /// <summary>Deletes with the given query parameters, where a name may repeat.</summary>
        public static Task<HttpResponseMessage> DeleteRequestParams(string url, Tuple<string, string>[] parameters)
        {
            return Client.DeleteAsync(AddQuery(url, parameters?.Select(p => new KeyValuePair<string, string>(p.Item1, p.Item2)).ToList()));
        }

        /// <summary>Posts a file as multipart form data under the form field <paramref name="name"/>.</summary>
        public static Task<HttpResponseMessage> PostFile(string url, Stream file, string name, string fileName)
        {
            return PostFile(url, file, name, fileName, null, null);
        }

        /// <summary>Posts a file as multipart form data, with one more form field <paramref name="paramName"/>.</summary>
        public static Task<HttpResponseMessage> PostFile(string url, Stream file, string name, string fileName, string paramName, string paramValue)
        {
            var form = new MultipartFormDataContent();
            var fileContent = new StreamContent(file);
            fileContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
            form.Add(fileContent, name, fileName);
            if (!string.IsNullOrEmpty(paramName))
                form.Add(new StringContent(paramValue ?? string.Empty), paramName);
            return Client.PostAsync(url, form);
        }

        private static StringContent CreateContent(string json)
        {
            return new StringContent(json ?? string.Empty, Encoding.UTF8, JsonMediaType);
        }

        private static void AddHeaders(HttpRequestMessage request, IDictionary<string, string> headers)
        {
            if (headers == null)
                return;
            foreach (var header in headers)
                request.Headers.TryAddWithoutValidation(header.Key, header.Value);
        }

        private static string AddQuery(string url, ICollection<KeyValuePair<string, string>> parameters)
        {
            if (parameters == null || parameters.Count == 0)
                return url;
            var query = string.Join("&", parameters.Select(p =>
                Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
            return url + (url.Contains('?') ? "&" : "?") + query;
        }
    }
}

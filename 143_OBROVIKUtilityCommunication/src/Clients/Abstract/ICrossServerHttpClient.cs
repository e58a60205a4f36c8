using System.Net.Http.Headers;
using OBROVIK.Utility.Communication.Proxy;

namespace OBROVIK.Utility.Communication.Clients.Abstract
{
    /// <summary>
    /// HTTP client for calls to outside servers, each optionally through an <see cref="OBROVIKProxy"/>
    /// and with a callback to refresh the auth token before the call.
    /// </summary>
    public interface ICrossServerHttpClient
    {
        /// <summary>Gets and reads the JSON reply.</summary>
        Task<T> Get<T>(string url, OBROVIKProxy proxy = null, Func<Task> tokenRefreshCallback = null);

        /// <summary>Gets the reply body as a stream.</summary>
        Task<Stream> GetContentAsStream(string url, OBROVIKProxy inProxy = null, Func<Task> tokenRefreshCallback = null);

        /// <summary>Posts <paramref name="model"/> as JSON.</summary>
        Task<HttpResponseMessage> Post<T>(string url, T model, OBROVIKProxy proxy = null, Func<Task> tokenRefreshCallback = null);

        /// <summary>Posts <paramref name="model"/> as JSON and reads the JSON reply.</summary>
        Task<R> Post<T, R>(string url, T model, OBROVIKProxy proxy = null, Func<Task> tokenRefreshCallback = null);

        /// <summary>Uploads a file from memory; parameter, fileName and mediaType describe the form part.</summary>
        Task<HttpResponseMessage> PostFile(string url, MemoryStream file, string fileName, string parameter, string mediaType, OBROVIKProxy proxy = null, Func<Task> tokenRefreshCallback = null);

        /// <summary>Sets the authorization header of the later requests made through this client.</summary>
        Task SetAuthHeader(AuthenticationHeaderValue authenticationHeaderValue);
    }
}

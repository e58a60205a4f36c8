/*
 * Declares the contract for an HTTP client used between servers. It offers typed GET and POST
 * calls, a GET that returns a raw stream, and a file upload. Each of these takes an optional
 * GWProxy and an optional async callback named for token refresh. A separate method sets the
 * authorization header.
 */
namespace NetGW.Utility.Communication.Abstract
{
    using NetGW.Utility.Communication.Proxy;
    using System;
    using System.IO;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;

    public interface ICrossServerHttpClient
    {
        Task<T> Get<T>(string url, GWProxy proxy = null, Func<Task> tokenRefreshCallback = null);

        Task<Stream> GetContentAsStream(string url, GWProxy inProxy = null, Func<Task> tokenRefreshCallback = null);

        /// <summary>
        /// Returns the raw HttpResponseMessage, while the two-type-parameter overload below returns
        /// a result of type R instead.
        /// </summary>
        Task<HttpResponseMessage> Post<T>(string url, T model, GWProxy proxy = null, Func<Task> tokenRefreshCallback = null);

        Task<R> Post<T, R>(string url, T model, GWProxy proxy = null, Func<Task> tokenRefreshCallback = null);

        Task<HttpResponseMessage> PostFile(string url, MemoryStream file, string fileName, string parameter, string mediaType, GWProxy proxy = null, Func<Task> tokenRefreshCallback = null);

        Task SetAuthHeader(AuthenticationHeaderValue authenticationHeaderValue);
    }
}

/*
 * Sends form POSTs and plain GETs to devices through one process-wide HttpClient and handler, so
 * every request shares the same cookie jar and handler settings. PostAsync and GetAsync build the
 * request, pass it through AmendHeaders and send it. The blocking wrappers wait on .Result, and
 * the Try variants also turn any exception into a false return with a null response. For the Try
 * methods, success means status 200 exactly. GetCookieContainer exposes the shared jar so callers
 * can read or seed cookies.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace DeviceAuthentication;

/// <summary>
/// All members are static, so the class is never instantiated, and all state lives in the static
/// handler, client and logger.
/// </summary>
internal class HttpDeviceClient
{
    /// <summary>
    /// Resolved from the IoC container on the first logging call, not when the type is initialized.
    /// </summary>
    private static readonly Lazy<ILogger<HttpDeviceClient>> _logger = IoC.Instance().GetLazy<ILogger<HttpDeviceClient>>();

    /// <summary>
    /// Returns the shared handler's live container, so cookies a device sets on any response go out
    /// on later matching requests, and changes a caller makes here affect every request.
    /// </summary>
    public static CookieContainer GetCookieContainer()
    {
        return _httpClientHandler.CookieContainer;
    }

    /// <summary>
    /// Posts the form data and waits for the response.
    /// </summary>
    /// <param name="url">The URL to send the post request to.</param>
    /// <param name="formData">The form fields sent as the request body.</param>
    /// <param name="timeout">The optional timeout for the request.</param>
    /// <returns>The response to the post request.</returns>
    public static HttpResponseMessage PostForResponse(string url, IDictionary<string, string> formData, TimeSpan? timeout = null)
    {
        // Blocks the calling thread until the send finishes. Failures arrive wrapped in an
        // AggregateException, not as the HttpRequestException or TaskCanceledException that
        // PostAsync throws.
        return PostAsync(url, formData, timeout).Result;
    }

    /// <summary>
    /// Posts the form data to the specified URL.
    /// </summary>
    /// <param name="url">The URL to send the post request to.</param>
    /// <param name="formData">The form fields sent as the request body.</param>
    /// <param name="response">The response, or null if the request failed.</param>
    /// <param name="timeout">The optional timeout for the request.</param>
    /// <returns><c>true</c> if the response.StatusCode equals HttpStatusCode.OK; otherwise <c>false</c>.</returns>
    public static bool TryPost(string url, IDictionary<string, string> formData, out HttpResponseMessage? response, TimeSpan? timeout = null)
    {
        _logger.Value.LogDebug("TryOkPost " + url);
        try
        {
            response = PostAsync(url, formData, timeout).Result;
            _logger.Value.LogDebug($"TryOkPost {url}: response.StatusCode={response.StatusCode}");

            // Any other status returns false, including other 2xx codes such as 204, but the
            // response is still handed back for inspection.
            return response.StatusCode == HttpStatusCode.OK;
        }
        catch (Exception e)
        {
            // Catches connection failures, timeout cancellations and the AggregateException from
            // .Result alike. The caller sees only false and a null response, and the cause appears
            // only in the debug log.
            _logger.Value.LogDebug($"TryOkPost {url}: {e}");
            response = null;
            return false;
        }
    }

    public static bool PostReturnsOk(string url, IDictionary<string, string> formData, TimeSpan? timeout = null)
    {
        // Behaves like TryPost but discards the response, for callers that need only the OK or
        // not-OK answer.
        return TryPost(url, formData, out _, timeout);
    }

    /// <summary>
    /// Sends a POST request with the provided form data to the specified URL.
    /// </summary>
    /// <param name="url">The URL to send the request to.</param>
    /// <param name="formData">The form fields sent as the request body.</param>
    /// <param name="timeout">The timeout for the request.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains the HTTP response message.</returns>
    /// <exception cref="TaskCanceledException"> </exception>
    /// <exception cref="HttpRequestException"></exception>
    public static async Task<HttpResponseMessage> PostAsync(string url, IDictionary<string, string> formData, TimeSpan? timeout = null)
    {
        _logger.Value.LogDebug("PostAsync " + url);
        var request = new HttpRequestMessage(HttpMethod.Post, new Uri(url));

        // Encodes the pairs as key=value joined by &, e.g. {a: 1, b: x y} becomes a=1&b=x+y. The
        // next line then relabels this body as text/plain in UTF-8, replacing the form content
        // type that FormUrlEncodedContent sets.
        request.Content = new FormUrlEncodedContent(formData);
        request.Content.Headers.ContentType = new MediaTypeHeaderValue(ContentTypeText) { CharSet = "UTF-8" };
        AmendHeaders(request);

        if (timeout.HasValue)
        {
            // The token cancels after the given span, which ends the send with a
            // TaskCanceledException. The shared client's own Timeout still applies, so whichever
            // limit is shorter ends the wait.
            var tokenSource = new CancellationTokenSource(timeout.Value);
            return await _httpClient.SendAsync(request, tokenSource.Token);
        }
        else
        {
            return await _httpClient.SendAsync(request);
        }
    }
    /// <summary>
    /// Formats each pair as "key = value" with a newline before every entry, so the result starts
    /// with a newline and is empty for an empty dictionary.
    /// </summary>
    static string Print(IDictionary<string, string> headers)
    {
        var sb = new StringBuilder();

        foreach (var item in headers)
        {
            sb.Append("\n").Append(item.Key).Append(" = ").Append(item.Value);
        }
        return sb.ToString();
    }

    public static HttpResponseMessage GetForResponse(string url)
    {
        // Blocks like PostForResponse. It has no timeout parameter, so only the shared client's
        // Timeout limits the wait.
        return GetAsync(url).Result;
    }

    /// <summary>
    /// Retrieves the HTTP response for a specified URL and determines whether the response is successful.
    /// </summary>
    /// <param name="url">The URL of the request.</param>
    /// <param name="response">When the method returns, contains the HTTP response for the specified URL if the request could be sent; otherwise, null.</param>
    /// <returns><c>true</c> if the response status is OK; otherwise, <c>false</c>.</returns>
    public static bool TryGet(string url, out HttpResponseMessage? response)
    {
        try
        {
            response = GetAsync(url).Result;
            _logger.Value.LogDebug($"TryOkGet {url}: response.StatusCode={response.StatusCode}");
            // As with TryPost, only 200 counts as success.
            return response.StatusCode == HttpStatusCode.OK;
        }
        catch(Exception e)
        {
            _logger.Value.LogDebug($"TryOkGet {url}: {e}");
            response = null;
            return false;
        }
    }

    public static async Task<HttpResponseMessage> GetAsync(string url)
    {
        _logger.Value.LogDebug("GetAsync " + url);
        var request = new HttpRequestMessage(HttpMethod.Get, new Uri(url));
        // Attaches an empty UTF-8 text/html body so the GET carries a Content-Type header.
        request.Content = new StringContent("", Encoding.UTF8, ContentTypeHtml);
        AmendHeaders(request);
        return await _httpClient.SendAsync(request);
    }

    /// <summary>
    /// Takes Host, Referer and Origin all from the request URI, so the request appears to come from
    /// a page at the same address.
    /// </summary>
    static void AmendHeaders(HttpRequestMessage request)
    {
        var uri = request.RequestUri; // for easy access
        
        request.Headers.Host = uri.Host;
        request.Headers.Referrer = uri;
        // Origin gets the full absolute URI including path and query, not just the scheme and
        // host.
        request.Headers.Add("Origin", uri.AbsoluteUri);
        // Asks the server to close the connection after the response, so each request opens a
        // fresh connection.
        request.Headers.ConnectionClose = true;

        // The scheme match ignores case, and an http URL gets no HTTPS header.
        if (uri.Scheme.Equals("https", StringComparison.OrdinalIgnoreCase))
        {
            request.Headers.Add("HTTPS", "1");
        }
    }
    const string ContentTypeText = @"text/plain";
    const string ContentTypeHtml = "text/html";

    /// <summary>
    /// Note: invalid certificates are accepted for all connections.
    /// </summary>
    private static readonly HttpClientHandler _httpClientHandler = new HttpClientHandler {
        ServerCertificateCustomValidationCallback = delegate (HttpRequestMessage request, X509Certificate2? cert, X509Chain? chain, SslPolicyErrors errors )
        {
            return true;
        },
        CookieContainer = new CookieContainer(),
    };

    /// <summary>
    /// client has a configurable Timeout property.
    /// </summary>
    private static readonly HttpClient _httpClient = new HttpClient(_httpClientHandler);
}

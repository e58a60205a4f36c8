/*
 * Works as a reverse proxy inside the pipeline. Invoke takes the first path segment, maps it to a
 * ServiceName, and, when this process does not serve that service, asks the IRegistryClient which
 * process does and hands the request to Forward. Forward sends the same method, path, query,
 * headers and body to that process's scheme, host and port, marks the request with
 * InternalCallHeader, and copies the status, headers and body back. A request that carries that
 * header is always passed on, so a forwarded request is never forwarded a second time.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// Routes a request for a service (the first segment of the path names it, e.g.
    /// "/device-service/...") that this process does not serve to the process the service
    /// registry names for it. Requests for services served here, for other routes, and calls
    /// between the processes pass on.
    /// </summary>
    public class RouteMiddleware
    {
        public const string InternalCallHeader = "X-Internal-Call";

        /// <summary>
        /// Matched as case-insensitive path prefixes, so "/apidocs/v1" and "/Lang" also pass on.
        /// </summary>
        private static readonly string[] IgnoredRoutes = { "/service-registry", "/apidocs", "/lang" };
        /// <summary>
        /// Host is left for HttpClient to set from the target. Content-Length and Transfer-Encoding
        /// are framing that HttpClient works out from the content. Content-Type is a content
        /// header, so Forward sets it on the content instead.
        /// </summary>
        private static readonly string[] NotForwardedHeaders = { "Host", "Connection", "Transfer-Encoding", "Content-Length", "Content-Type" };
        /// <summary>
        /// One client is shared by all requests and instances. Redirects are not followed, so a 3xx
        /// reaches the caller as it is. With no cookie container, Cookie and Set-Cookie travel as
        /// plain headers.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false });

        private readonly RequestDelegate _next;
        private readonly ILogger<RouteMiddleware> _logger;
        private readonly IRegistryClient _registryClient;

        public RouteMiddleware(RequestDelegate next, ILogger<RouteMiddleware> logger, IRegistryClient registryClient)
        {
            _next = next;
            _logger = logger;
            _registryClient = registryClient;
        }

        public async Task Invoke(HttpContext context)
        {
            var path = context.Request.Path.Value;

            if (string.IsNullOrEmpty(path)
                || IgnoredRoutes.Any(route => path.StartsWith(route, StringComparison.OrdinalIgnoreCase))
                || context.Request.Headers.ContainsKey(InternalCallHeader))
            {
                await _next(context);
                return;
            }

            // Takes the first non-empty segment: "/device-service/items" gives "device-service".
            var uriName = path.Split('/', StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();

            // Passes on when the path has no segment, when Bootstrapper.Registry.IsServed is true
            // for the name, or when the name is no ServiceName; only the remaining requests are
            // forwarded.
            if (uriName == null || OBROVIK.Main.Bootstrapper.Bootstrapper.Registry.IsServed(uriName) || !TryGetServiceName(uriName, out var serviceName))
            {
                await _next(context);
                return;
            }

            var service = await _registryClient.GetService(serviceName);

            // A null lookup result, or one without an endpoint, ends the request with 404 and no
            // body.
            if (service?.ServiceEndpoint == null)
            {
                _logger?.LogWarning($"Invoke(): no process serves {uriName}");
                context.Response.StatusCode = (int)HttpStatusCode.NotFound;
                return;
            }

            try
            {
                await Forward(context, service.ServiceEndpoint);
            }
            catch (Exception ex)
            {
                // Any failure while forwarding, a cancelled request included, is logged and
                // answered with 500.
                _logger?.LogError($"Invoke(): forwarding {path} to {service.ServiceEndpoint} failed: {ex.Message}");
                context.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
            }
        }

        /// <summary>
        /// The service of a route name: "system-configuration-service" is SystemConfigurationService.
        /// </summary>
        private static bool TryGetServiceName(string uriName, out ServiceName serviceName)
        {
            // Each dash-separated part gets an upper-case first letter. Empty parts, as in "a--b",
            // are dropped, so part[0] always exists.
            var name = string.Concat(uriName.Split('-', StringSplitOptions.RemoveEmptyEntries)
                .Select(part => char.ToUpperInvariant(part[0]) + part.Substring(1)));

            // IsDefined rejects values that TryParse also accepts: a name of digits such as "7"
            // parses to the value 7 even when ServiceName has no such member.
            return Enum.TryParse(name, true, out serviceName) && Enum.IsDefined(typeof(ServiceName), serviceName);
        }

        private static async Task Forward(HttpContext context, Uri serviceEndpoint)
        {
            var request = context.Request;
            // Keeps only the scheme, host and port of the endpoint and appends the incoming path
            // and query. An endpoint with path "/api" and a request "/device-service/items?x=1"
            // give "/device-service/items?x=1" on the endpoint's host and port.
            var target = new Uri(new Uri(serviceEndpoint.GetLeftPart(UriPartial.Authority)), request.Path + request.QueryString);

            using var message = new HttpRequestMessage(new HttpMethod(request.Method), target);

            // A body is attached only when its length is known to be positive or it is sent
            // chunked, so a GET without a body sends no content.
            if (request.ContentLength > 0 || request.Headers.ContainsKey("Transfer-Encoding"))
            {
                message.Content = new StreamContent(request.Body);

                if (!string.IsNullOrEmpty(request.ContentType))
                {
                    message.Content.Headers.TryAddWithoutValidation("Content-Type", request.ContentType);
                }
            }

            foreach (var header in request.Headers.Where(h => !NotForwardedHeaders.Contains(h.Key, StringComparer.OrdinalIgnoreCase)))
            {
                // Each header keeps all its values. Adding without validation passes along values
                // HttpClient would otherwise reject.
                message.Headers.TryAddWithoutValidation(header.Key, header.Value.ToArray());
            }

            message.Headers.TryAddWithoutValidation(InternalCallHeader, "true");

            // ResponseHeadersRead returns as soon as the headers arrive, so the body is streamed,
            // not buffered. If the caller aborts, the outgoing call is cancelled.
            using var response = await Client.SendAsync(message, HttpCompletionOption.ResponseHeadersRead, context.RequestAborted);

            context.Response.StatusCode = (int)response.StatusCode;

            foreach (var header in response.Headers.Concat(response.Content.Headers))
            {
                // Transfer-Encoding is dropped because the server sets its own framing for the
                // response written here.
                if (!header.Key.Equals("Transfer-Encoding", StringComparison.OrdinalIgnoreCase))
                {
                    context.Response.Headers[header.Key] = header.Value.ToArray();
                }
            }

            await response.Content.CopyToAsync(context.Response.Body);
        }
    }
}

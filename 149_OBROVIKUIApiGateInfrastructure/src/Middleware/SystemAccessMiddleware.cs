using System;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// Lets only callers on this machine reach the routes of the system itself (the service
    /// registry), which the processes of the program use among themselves.
    /// </summary>
    public class SystemAccessMiddleware
    {
        private static readonly string[] SystemRoutes = { "/service-registry" };

        private readonly RequestDelegate _next;

        public SystemAccessMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context)
        {
            if (IsSystemRoute(context.Request.Path) && !IsLocalCaller(context))
            {
                context.Response.StatusCode = (int)HttpStatusCode.Forbidden;
                return;
            }

            await _next(context);
        }

        /// <summary>
        /// Whether the request comes from this machine: from a loopback address or from the
        /// address it was received on. A request without a remote address (in-process) counts as
        /// local.
        /// </summary>
        public static bool IsLocalCaller(HttpContext context)
        {
            var remote = context.Connection?.RemoteIpAddress;

            if (remote == null)
            {
                return true;
            }

            return IPAddress.IsLoopback(remote) || remote.Equals(context.Connection.LocalIpAddress);
        }

        private static bool IsSystemRoute(PathString path)
        {
            foreach (var route in SystemRoutes)
            {
                if (path.StartsWithSegments(route, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// Keeps the files of the web root that are not for browsers (views, configuration, code,
    /// hidden files) from being served as static files.
    /// </summary>
    public class StaticFilesAccessMiddleware
    {
        private static readonly string[] DeniedExtensions = { ".cshtml", ".config", ".cs", ".dll", ".pdb", ".exe" };

        private readonly RequestDelegate _next;

        public StaticFilesAccessMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context)
        {
            var path = context.Request.Path.Value ?? string.Empty;
            var hidden = path.Split('/', StringSplitOptions.RemoveEmptyEntries).Any(segment => segment.StartsWith(".", StringComparison.Ordinal));

            if (hidden || DeniedExtensions.Contains(Path.GetExtension(path), StringComparer.OrdinalIgnoreCase))
            {
                context.Response.StatusCode = (int)HttpStatusCode.NotFound;
                return;
            }

            await _next(context);
        }
    }
}

/*
 * Answers a GET of the site root, an empty path or "/", with a redirect to the UIProcessUrl of the
 * configured AppSettings. Any other request goes on to the next middleware unchanged, and so does
 * the root when no such address is configured or the options cannot be resolved.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using OBROVIK.Utility.DomainModel.Application;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// Sends a browser that opens the root of a process other than the UI process to the UI.
    /// </summary>
    public class RedirectMiddleware
    {
        private readonly RequestDelegate _next;

        public RedirectMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context)
        {
            var path = context.Request.Path.Value;

            if (HttpMethods.IsGet(context.Request.Method) && (string.IsNullOrEmpty(path) || path == "/"))
            {
                var uiProcessUrl = context.RequestServices?.GetService<IOptions<AppSettings>>()?.Value?.UIProcessUrl;

                if (!string.IsNullOrWhiteSpace(uiProcessUrl))
                {
                    // Trailing slashes are cut and one is added back, so "x", "x/" and "x//" all
                    // redirect to "x/".
                    context.Response.Redirect(uiProcessUrl.TrimEnd('/') + "/");
                    return;
                }
            }

            await _next(context);
        }
    }
}

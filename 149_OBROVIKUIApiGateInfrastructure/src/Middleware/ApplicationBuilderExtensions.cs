/*
 * Extension methods that add the API gate's middleware classes to the request pipeline. One extra
 * inline step lets the server's Windows authentication fill in the request user. These methods
 * only register middleware; the order in which the caller invokes them is the order requests pass
 * through.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using OBROVIK.Utility.DomainModel.Application;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// Adds the middleware of the API gate to the request pipeline.
    /// </summary>
    public static class ApplicationBuilderExtensions
    {
        /// <summary>
        /// The scheme a server with integrated Windows authentication (HTTP.sys) registers.
        /// </summary>
        public const string WindowsScheme = "Windows";

        public static IApplicationBuilder UseSystemAccess(this IApplicationBuilder app)
        {
            return app.UseMiddleware<SystemAccessMiddleware>();
        }

        public static IApplicationBuilder UseRequestRoute(this IApplicationBuilder app)
        {
            return app.UseMiddleware<RouteMiddleware>();
        }

        public static IApplicationBuilder UseEulaAccess(this IApplicationBuilder app)
        {
            return app.UseMiddleware<EulaAccessMiddleware>();
        }

        public static IApplicationBuilder UseEstablishedDbConnectionMiddleware(this IApplicationBuilder app)
        {
            return app.UseMiddleware<EstablishedDbConnectionMiddleware>();
        }

        public static IApplicationBuilder UseStaticFilesAccess(this IApplicationBuilder app)
        {
            return app.UseMiddleware<StaticFilesAccessMiddleware>();
        }

        /// <summary>
        /// Unless the settings disable Windows authentication, gives an anonymous request the
        /// Windows identity the server authenticated, where the server offers one.
        /// </summary>
        public static IApplicationBuilder UseWindowsAuthentication(this IApplicationBuilder app)
        {
            // Runs on every request. The settings and the scheme provider are fetched from the
            // request's services each time, so a missing service skips the Windows step instead of
            // failing.
            return app.Use(async (context, next) =>
            {
                // Missing settings count as Windows authentication being enabled.
                var disabled = context.RequestServices.GetService<IOptions<AppSettings>>()?.Value?.DisableWindowsAuthentication ?? false;

                // Only a user who is not already authenticated is replaced, so an earlier
                // authentication is kept.
                if (!disabled && context.User?.Identity?.IsAuthenticated != true)
                {
                    var schemes = context.RequestServices.GetService<IAuthenticationSchemeProvider>();

                    // The scheme is checked first, because AuthenticateAsync fails for a scheme
                    // the server never registered.
                    if (schemes != null && await schemes.GetSchemeAsync(WindowsScheme) != null)
                    {
                        var result = await context.AuthenticateAsync(WindowsScheme);

                        // A failed or empty result leaves the user anonymous, and the request
                        // still continues.
                        if (result.Succeeded && result.Principal != null)
                        {
                            context.User = result.Principal;
                        }
                    }
                }

                // next always runs, so this step never ends a request itself.
                await next();
            });
        }
    }
}

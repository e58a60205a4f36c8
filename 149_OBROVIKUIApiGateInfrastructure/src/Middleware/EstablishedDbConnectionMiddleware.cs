using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using OBROVIK.Utility.DomainModel.Application;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// While the process has no database connection, answers the requests for its services with
    /// 406 Not Acceptable, except those of the services that set the database up.
    /// </summary>
    public class EstablishedDbConnectionMiddleware
    {
        /// <summary>
        /// Services usable without a database.
        /// </summary>
        public static readonly string[] ServicesWithoutDatabase = { "system-configuration-service", "authentication-service" };

        private readonly RequestDelegate _next;

        public EstablishedDbConnectionMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context)
        {
            var uriName = GetServiceUriName(context.Request.Path);

            if (uriName != null
                && !ServicesWithoutDatabase.Contains(uriName, StringComparer.OrdinalIgnoreCase)
                && string.IsNullOrEmpty(context.RequestServices?.GetService<IOptions<AppSettings>>()?.Value?.ConnectionString))
            {
                context.Response.StatusCode = (int)HttpStatusCode.NotAcceptable;
                await context.Response.WriteAsync("DatabaseNotConnected");
                return;
            }

            await _next(context);
        }

        /// <summary>
        /// The route name of the service of this process the path is for, or null when the path
        /// is for none.
        /// </summary>
        public static string GetServiceUriName(PathString path)
        {
            var uriName = path.Value?.Split('/', StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
            return uriName != null && OBROVIK.Main.Bootstrapper.Bootstrapper.Registry.IsServed(uriName) ? uriName : null;
        }
    }
}

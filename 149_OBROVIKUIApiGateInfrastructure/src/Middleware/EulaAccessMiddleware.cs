using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using OBROVIK.Service.SystemConfiguration.Services.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Application;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// Until the end user licence agreement is accepted, answers the requests for the services
    /// of the process with 403 Forbidden, except those of the services where it is accepted and
    /// the database is set up. The EULA is the users': the program's own services (see
    /// <see cref="ServiceIdentity"/>) reach each other before it is accepted.
    /// </summary>
    public class EulaAccessMiddleware
    {
        private readonly RequestDelegate _next;

        public EulaAccessMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context)
        {
            var uriName = EstablishedDbConnectionMiddleware.GetServiceUriName(context.Request.Path);

            // Without a database the acceptance cannot be read; the database check answers those.
            if (uriName != null
                && !ServiceIdentity.IsSecret(context.Request.Headers[ServiceIdentity.HeaderName])
                && !EstablishedDbConnectionMiddleware.ServicesWithoutDatabase.Contains(uriName, StringComparer.OrdinalIgnoreCase)
                && !string.IsNullOrEmpty(context.RequestServices?.GetService<IOptions<AppSettings>>()?.Value?.ConnectionString))
            {
                var systemService = context.RequestServices.GetService<ISystemService>();

                if (systemService != null && !systemService.IsEulaAccepted())
                {
                    context.Response.StatusCode = (int)HttpStatusCode.Forbidden;
                    await context.Response.WriteAsync("EulaNotAccepted");
                    return;
                }
            }

            await _next(context);
        }
    }
}

/*
 * Redirects requests for the readme models page between its two HTML variants according to the
 * configured branding, and passes every other request on. A redirect ends the request without
 * calling the next middleware.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.UI.ApiGate.Infrastructure.Middleware
{
    public class ReadmeModelsMiddleware
    {
        private readonly RequestDelegate _next;

        public ReadmeModelsMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context)
        {
            // Substring test ignoring case, so settings are resolved only for readme paths.
            if (context.Request.Path.Value.IndexOf("Readme_Models", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                var opt = IoC.Instance().Get<IOptions<AppSettings>>();
                if (opt != null)
                {
                    if (opt.Value.Branding == Brand.GeotechnicalTA)
                    {
                        // "Readme_Models(TA).html" does not contain "Readme_Models.html", so each
                        // branch matches only its own variant.
                        if (context.Request.Path.Value.IndexOf("Readme_Models(TA).html", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            // The second argument makes this a permanent (301) redirect. The
                            // target is relative, so the client resolves it against the current
                            // path.
                            context.Response.Redirect("Readme_Models.html", true);
                            return;
                        }
                    }
                    else if (context.Request.Path.Value.IndexOf("Readme_Models.html", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        context.Response.Redirect("Readme_Models(TA).html", true);
                        return;
                    }
                }
            }
            // Reached when no redirect was issued, including when the options lookup returned
            // null.
            await _next(context);
        }
    }
}

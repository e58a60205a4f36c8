using Microsoft.AspNetCore.Antiforgery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Communication.Helpers;

namespace OBROVIK.Utility.Common.Filters
{
    /// <summary>
    /// Global filter: requests that can change state (all but GET, HEAD, OPTIONS and TRACE) must
    /// carry a valid antiforgery token, unless the action or controller carries
    /// [IgnoreAntiforgeryToken]. Calls of the program's own services, signed in by their secret
    /// header (<see cref="ServiceIdentity"/>) and not by a cookie, carry none.
    /// </summary>
    public class AntiforgeryFilter : IAsyncAuthorizationFilter, IOrderedFilter
    {
        /// <summary>
        /// Runs after authentication filters so the token is checked against the signed-in user.
        /// </summary>
        public int Order => 1000;

        public async Task OnAuthorizationAsync(AuthorizationFilterContext context)
        {
            if (context.Result != null)
            {
                return;
            }

            var method = context.HttpContext.Request.Method;
            if (HttpMethods.IsGet(method) || HttpMethods.IsHead(method) || HttpMethods.IsOptions(method) || HttpMethods.IsTrace(method)
                || context.HttpContext.User?.Identity?.AuthenticationType == nameof(ServiceIdentity))
            {
                return;
            }

            // The policy closest to the action wins, as with the built-in antiforgery filters.
            var policy = context.ActionDescriptor.FilterDescriptors
                .OrderBy(descriptor => descriptor.Scope)
                .Select(descriptor => descriptor.Filter)
                .OfType<IAntiforgeryPolicy>()
                .LastOrDefault();
            if (policy is IgnoreAntiforgeryTokenAttribute)
            {
                return;
            }

            var antiforgery = context.HttpContext.RequestServices.GetRequiredService<IAntiforgery>();
            if (!await antiforgery.IsRequestValidAsync(context.HttpContext))
            {
                context.Result = new AntiforgeryValidationFailedResult();
            }
        }
    }
}

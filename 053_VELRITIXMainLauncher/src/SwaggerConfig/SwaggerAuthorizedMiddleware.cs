/*
 * Gates the Swagger docs under the /apidocs path segment as ASP.NET Core middleware. A signed-in
 * user with an access_token cookie but no csrf-token header gets the csrf_token cookie value
 * copied into that header before the request continues. Any other request lacking sign-in is
 * redirected to the sign-in route.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using System;
using System.Linq;
using System.Threading.Tasks;


namespace VELRITIX.Main.Launcher.SwaggerConfig
{
    internal class SwaggerAuthorizedMiddleware
    {
        private readonly RequestDelegate _next;
        public SwaggerAuthorizedMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context)
        {

            StringValues csrftoken = "";
            var csrfValue = context.Request.Headers.TryGetValue("csrf-token", out csrftoken);
            string? accesstoken = "";
            var accessCheck = context.Request.Cookies.TryGetValue("access_token", out accesstoken);
            string? csrfTokenValue = "";
            var csrf_Token = context.Request.Cookies.TryGetValue("csrf_token", out csrfTokenValue);
            var signedIn = context.User?.Identity?.IsAuthenticated == true;

            // Requests outside /apidocs, or ones that already carry a csrf-token header from a
            // signed-in user, pass straight through to _next.
            if (context.Request.Path.StartsWithSegments("/apidocs") && !(csrfValue && signedIn))
            {
                if (accessCheck && signedIn)
                {
                    // This branch runs only when signedIn is true, so csrfValue was false and the
                    // header is absent; Add does not meet an existing key.
                    context.Request.Headers.Add("csrf-token", csrfTokenValue);
                }
                else
                {
                    context.Response.Headers["Location"] = "/#/signIn";
                    // The requested path is kept in a cookie for the sign-in page, and the 307
                    // returns without calling _next.
                    context.Response.Cookies.Append("requested_uri", context.Request.Path.Value);
                    context.Response.StatusCode = 307;
                    return;
                }
            }
            await _next(context);
        }
    }

}

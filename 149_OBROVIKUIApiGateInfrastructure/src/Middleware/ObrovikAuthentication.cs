using System.Linq;
using System.Net;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Users.Enums;

namespace OBROVIK.UI.ApiGate.Infrastructure.Middleware
{
    /// <summary>
    /// The program's own sign-in: a cookie of the OBROVIK scheme (access_token, issued by
    /// <see cref="RequestUserService.SignIn"/>; in force while its token is registered there),
    /// answered with 401 or 403 instead of a redirect to a sign-in page, since the clients are
    /// scripts; and the antiforgery token the sign-in issues, sent back in the header csrf-token.
    /// </summary>
    public static class ObrovikAuthentication
    {
        /// <summary>
        /// The name of the authentication scheme.
        /// </summary>
        public static readonly string Scheme = nameof(AuthenticationType.OBROVIK);

        public static void AddObrovikAuthentication(IServiceCollection services)
        {
            services
                .AddAuthentication(Scheme)
                .AddCookie(Scheme, options =>
                {
                    options.Cookie.Name = OBROVIK.Utility.Common.Authentication.AuthenticationSettings.ProjectCookieNamePrefix + RequestUserService.AccessTokenCookie;
                    options.Cookie.HttpOnly = true;
                    options.Cookie.SameSite = SameSiteMode.Strict;
                    options.Cookie.SecurePolicy = CookieSecurePolicy.SameAsRequest;
                    options.SlidingExpiration = true;
                    options.Events = new CookieAuthenticationEvents
                    {
                        OnRedirectToLogin = context => SetStatus(context.Response, HttpStatusCode.Unauthorized),
                        OnRedirectToAccessDenied = context => SetStatus(context.Response, HttpStatusCode.Forbidden),
                        OnValidatePrincipal = context =>
                        {
                            if (!RequestUserService.IsLoggedInToken(context.Principal?.FindFirst(RequestUserService.AccessTokenCookie)?.Value))
                            {
                                context.RejectPrincipal();
                            }

                            return Task.CompletedTask;
                        }
                    };
                });

            services.AddAntiforgery(options => options.HeaderName = RequestUserService.CsrfTokenHeader);
            services.AddAuthorization();
        }

        /// <summary>
        /// Adds the identity of the program's cookie to a request that an earlier step (such as
        /// Windows authentication) already gave another identity. A request of the program's own
        /// services (carrying <see cref="ServiceIdentity.Secret"/>) is signed in as the program,
        /// with the names of the System role (<see cref="RequestUserService.GetRoleNames"/>), the Device
        /// role it reports device changes under among them.
        /// </summary>
        public static IApplicationBuilder UseObrovikAuthentication(this IApplicationBuilder app)
        {
            return app.Use(async (context, next) =>
            {
                if (context.User?.Identity?.IsAuthenticated != true && ServiceIdentity.IsSecret(context.Request.Headers[ServiceIdentity.HeaderName]))
                {
                    context.User = new ClaimsPrincipal(new ClaimsIdentity(
                        RequestUserService.GetRoleNames(UserRoles.System).Select(role => new Claim(ClaimTypes.Role, role)),
                        nameof(ServiceIdentity)));
                }
                else if (context.User?.Identity?.IsAuthenticated == true && context.User.Identity.AuthenticationType != Scheme)
                {
                    var result = await context.AuthenticateAsync(Scheme);

                    if (result.Succeeded && result.Principal?.Identity is ClaimsIdentity identity)
                    {
                        context.User.AddIdentity(identity);
                    }
                }

                await next();
            });
        }

        private static Task SetStatus(HttpResponse response, HttpStatusCode statusCode)
        {
            response.StatusCode = (int)statusCode;
            return Task.CompletedTask;
        }
    }
}

using System.Security.Claims;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using OBROVIK.Utility.DomainModel.Application;

namespace OBROVIK.Utility.Common.Filters
{
    /// <summary>
    /// Global filter: when Windows authentication is switched off in the settings, an identity
    /// the server authenticated through Windows (NTLM, Negotiate, Kerberos) does not count as a
    /// signed-in user; the request goes on as anonymous.
    /// </summary>
    public class WindowsAuthenticationFilter : IAuthorizationFilter, IOrderedFilter
    {
        private static readonly string[] WindowsAuthenticationTypes = { "NTLM", "Negotiate", "Kerberos", "Windows" };

        /// <summary>
        /// Runs before the other authorization filters so they see the adjusted user.
        /// </summary>
        public int Order => int.MinValue;

        public void OnAuthorization(AuthorizationFilterContext context)
        {
            var settings = context.HttpContext.RequestServices.GetService<IOptions<AppSettings>>();
            if (settings?.Value == null || !settings.Value.DisableWindowsAuthentication)
            {
                return;
            }

            var user = context.HttpContext.User;
            if (user?.Identities == null)
            {
                return;
            }

            var identities = user.Identities.Where(identity => !IsWindowsIdentity(identity)).ToList();
            if (identities.Count != user.Identities.Count())
            {
                context.HttpContext.User = identities.Count > 0 ? new ClaimsPrincipal(identities) : new ClaimsPrincipal(new ClaimsIdentity());
            }
        }

        private static bool IsWindowsIdentity(ClaimsIdentity identity)
        {
            return identity.IsAuthenticated
                && WindowsAuthenticationTypes.Contains(identity.AuthenticationType, StringComparer.OrdinalIgnoreCase);
        }
    }
}

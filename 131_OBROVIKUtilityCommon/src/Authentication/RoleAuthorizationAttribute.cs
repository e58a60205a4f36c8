using System.Net;
using System.Security.Claims;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace OBROVIK.Utility.Common.Authentication
{
    /// <summary>
    /// Lets the action run only for a signed-in user holding a role claim
    /// (<see cref="ClaimTypes.Role"/>) with the given role's name (a user role or command access
    /// level). An attribute on the action replaces one on the
    /// controller.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class RoleAuthorizationAttribute : Attribute, IAuthorizationFilter
    {
        public RoleAuthorizationAttribute(object role)
        {
            Role = role?.ToString();
        }

        public string Role { get; }

        public void OnAuthorization(AuthorizationFilterContext context)
        {
            // Only the role attribute closest to the action decides.
            var closest = context.ActionDescriptor.FilterDescriptors
                .Where(descriptor => descriptor.Filter is RoleAuthorizationAttribute)
                .OrderBy(descriptor => descriptor.Scope)
                .LastOrDefault();
            if (closest != null && !ReferenceEquals(closest.Filter, this))
            {
                return;
            }

            if (context.Result != null)
            {
                return;
            }

            var user = context.HttpContext.User;
            if (user?.Identity == null || !user.Identity.IsAuthenticated)
            {
                context.Result = new UnauthorizedResult();
                return;
            }

            var hasRole = !string.IsNullOrEmpty(Role) && user.Claims
                .Any(claim => claim.Type == ClaimTypes.Role && string.Equals(claim.Value, Role, StringComparison.Ordinal));
            if (!hasRole)
            {
                context.Result = new StatusCodeResult((int)HttpStatusCode.Forbidden);
            }
        }
    }
}

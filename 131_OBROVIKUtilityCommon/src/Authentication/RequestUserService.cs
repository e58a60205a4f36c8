using System.Collections.Concurrent;
using System.Security.Claims;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Antiforgery;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.DomainModel.Users.Enums;

namespace OBROVIK.Utility.Common.Authentication
{
    /// <summary>
    /// The signed-in user of a request, and the access tokens handed out to each login. The sign-in
    /// registers each token it issues; a token stays in force while it is registered here.
    /// The session is the cookie access_token (the ticket of the program's cookie scheme, holding
    /// the token in the claim of the same name); the cookie csrf_token holds the antiforgery
    /// request token, which the client sends back in the header csrf-token.
    /// </summary>
    public static class RequestUserService
    {
        public const string AccessTokenCookie = "access_token";
        public const string CsrfTokenCookie = "csrf_token";
        public const string CsrfTokenHeader = "csrf-token";
        public const string AuthenticationTypeClaim = "authentication_type";

        /// <summary>
        /// Access token -> login it was issued to.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> LoggedInTokens = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// The login of the signed-in user: the name claim, else the identity's name; null when
        /// nobody is signed in.
        /// </summary>
        public static string GetUserLogin(this ClaimsPrincipal user)
        {
            if (user == null)
            {
                return null;
            }

            var nameClaim = user.Claims?.FirstOrDefault(claim => claim.Type == ClaimTypes.Name);
            return nameClaim?.Value ?? user.Identity?.Name;
        }

        /// <summary>
        /// The role claims of a user of the role: the names of the role and of every lesser one
        /// (enum values are ranked, aliases share a value), so that an action of any of those
        /// names lets the user in.
        /// </summary>
        public static IEnumerable<string> GetRoleNames(UserRoles role)
        {
            return Enum.GetNames<UserRoles>().Where(name => Enum.Parse<UserRoles>(name) <= role);
        }

        /// <summary>
        /// Signs the login in for this request and the following ones: a new registered token, the
        /// session cookie of the program's scheme with the login's name and role claims, and the
        /// antiforgery tokens for it.
        /// </summary>
        public static void SignIn(HttpContext context, string login, UserRoles role)
        {
            var token = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
            var claims = new List<Claim>
            {
                new Claim(ClaimTypes.Name, login),
                new Claim(AuthenticationTypeClaim, nameof(AuthenticationType.OBROVIK)),
                new Claim(AccessTokenCookie, token)
            };
            claims.AddRange(GetRoleNames(role).Select(name => new Claim(ClaimTypes.Role, name)));
            var principal = new ClaimsPrincipal(new ClaimsIdentity(claims, nameof(AuthenticationType.OBROVIK)));

            RegisterLoggedInToken(login, token);
            context.SignInAsync(nameof(AuthenticationType.OBROVIK), principal).GetAwaiter().GetResult();

            // The antiforgery tokens are bound to the user they are made for.
            context.User = principal;
            var tokens = context.RequestServices.GetRequiredService<IAntiforgery>().GetAndStoreTokens(context);
            context.Response.Cookies.Append(AuthenticationSettings.ProjectCookieNamePrefix + CsrfTokenCookie, tokens.RequestToken,
                new CookieOptions { HttpOnly = false, Secure = context.Request.IsHttps, SameSite = SameSiteMode.Strict });
        }

        /// <summary>
        /// Records a token issued to a login at sign-in.
        /// </summary>
        public static void RegisterLoggedInToken(string login, string token)
        {
            if (!string.IsNullOrEmpty(login) && !string.IsNullOrEmpty(token))
            {
                LoggedInTokens[token] = login;
            }
        }

        /// <summary>
        /// Whether a token was issued at sign-in and has not been cleared since.
        /// </summary>
        public static bool IsLoggedInToken(string token)
        {
            return !string.IsNullOrEmpty(token) && LoggedInTokens.ContainsKey(token);
        }

        /// <summary>
        /// Ends every session of a login by dropping its tokens. With <paramref name="keepCurrentToken"/>
        /// the token of the current request stays, so the user who made the change stays signed in.
        /// </summary>
        public static void ClearLoggedInTokensForUser(HttpContext context, string login, bool keepCurrentToken = false)
        {
            if (string.IsNullOrEmpty(login))
            {
                return;
            }

            var currentToken = keepCurrentToken ? GetCurrentToken(context) : null;
            foreach (var entry in LoggedInTokens)
            {
                if (string.Equals(entry.Value, login, StringComparison.OrdinalIgnoreCase) && entry.Key != currentToken)
                {
                    LoggedInTokens.TryRemove(entry.Key, out _);
                }
            }
        }

        /// <summary>
        /// Signs the current request's session out: its token is dropped and its cookies deleted.
        /// </summary>
        public static void LogOut(HttpContext context)
        {
            var currentToken = GetCurrentToken(context);
            if (currentToken != null)
            {
                LoggedInTokens.TryRemove(currentToken, out _);
            }

            var cookies = context?.Response?.Cookies;
            if (cookies != null)
            {
                cookies.Delete(AuthenticationSettings.ProjectCookieNamePrefix + AccessTokenCookie);
                cookies.Delete(AuthenticationSettings.ProjectCookieNamePrefix + CsrfTokenCookie);
            }
        }

        /// <summary>
        /// The token of the request's session, or null when it has none.
        /// </summary>
        public static string GetCurrentToken(HttpContext context)
        {
            return context?.User?.FindFirst(AccessTokenCookie)?.Value;
        }
    }
}

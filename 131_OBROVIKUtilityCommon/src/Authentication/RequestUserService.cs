using System.Collections.Concurrent;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;

namespace OBROVIK.Utility.Common.Authentication
{
    /// <summary>
    /// The signed-in user of a request, and the access tokens handed out to each login. The sign-in
    /// registers each token it issues; a token stays in force while it is registered here.
    /// </summary>
    public static class RequestUserService
    {
        private const string AccessTokenCookie = "access_token";
        private const string CsrfTokenCookie = "csrf_token";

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

        private static string GetCurrentToken(HttpContext context)
        {
            var cookies = context?.Request?.Cookies;
            if (cookies != null && cookies.TryGetValue(AuthenticationSettings.ProjectCookieNamePrefix + AccessTokenCookie, out var token))
            {
                return token;
            }

            return null;
        }
    }
}

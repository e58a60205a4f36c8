using NetGW.Utility.DomainModel.AccessToken;
using OBROVIK.Utility.Common.Security;

namespace OBROVIK.Utility.Common.Extensions
{
    /// <summary>
    /// Log text of access token requests.
    /// </summary>
    public static class AccessTokenRequestExtensions
    {
        /// <summary>
        /// The request's fields for a log entry, with the password, code and refresh token
        /// protected so that no secret appears in plain text.
        /// </summary>
        public static string ToProtectedString(this AccessTokenRequest request)
        {
            if (request == null)
            {
                return "null";
            }

            return $"ClientId: {request.ClientId}, ClientRef: {request.ClientRef}, GrantType: {request.GrantType}, "
                + $"UserName: {request.UserName}, Password: {LogProtector.Protect(request.Password)}, "
                + $"Code: {LogProtector.Protect(request.Code)}, RefreshToken: {LogProtector.Protect(request.RefreshToken)}";
        }
    }
}

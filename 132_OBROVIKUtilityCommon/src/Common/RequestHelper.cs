using Microsoft.AspNetCore.Http;

namespace OBROVIK.Utility.Common.Common
{
    /// <summary>
    /// Values the services read from an incoming web request.
    /// </summary>
    public static class RequestHelper
    {
        /// <summary>
        /// The first entry of the Accept-Language header, so "de-DE,en;q=0.8" gives "de-DE"; an
        /// empty text when the header is missing.
        /// </summary>
        public static string GetLanguage(HttpRequest request)
        {
            if (request?.Headers == null)
            {
                return string.Empty;
            }

            return request.Headers["Accept-Language"].ToString().Split(',').FirstOrDefault()?.Trim();
        }
    }
}

namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// Joins a service address and a route and fills the placeholders of the route.
    /// </summary>
    internal static class RouteBuilder
    {
        /// <summary>
        /// <paramref name="serviceAddress"/>/<paramref name="route"/>; with a value, every
        /// {placeholder} of the route is replaced by it.
        /// </summary>
        internal static string Build(string serviceAddress, string route, string value = null)
        {
            var url = $"{serviceAddress.TrimEnd('/')}/{route.TrimStart('/')}";
            if (value == null)
                return url;
            return System.Text.RegularExpressions.Regex.Replace(url, "\\{(.*?)\\}", value.Replace("$", "$$"));
        }
    }
}

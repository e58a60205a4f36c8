using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    /// <summary>
    /// Paths for the device reboot operations of the restart service
    /// </summary>
    public sealed class ReBootRoutes
    {
        /// <summary>
        /// Builds the route of a resource; a non-null id fills the placeholders of the route.
        /// </summary>
        public static string RestartRouteHelper(string serviceAddress, string resourceRoute, string resourceId = null)
        {
            if (resourceId == null)
            {
                return UrlBuilder.Combine(serviceAddress, resourceRoute);
            }

            return UrlBuilder.CombineWithValue(serviceAddress, resourceRoute, resourceId);
        }
    }
}

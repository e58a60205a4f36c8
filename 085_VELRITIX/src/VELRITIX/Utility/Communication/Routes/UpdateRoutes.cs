using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    /// <summary>
    /// Paths for the update operations
    /// </summary>
    public sealed class UpdateRoutes
    {
        /// <summary>
        /// Builds the route of a resource; a non-null id fills the placeholders of the route.
        /// </summary>
        public static string UpdateRouteHelper(string serviceAddress, string resourceRoute, string resourceId = null)
        {
            if (resourceId == null)
            {
                return UrlBuilder.Combine(serviceAddress, resourceRoute);
            }

            return UrlBuilder.CombineWithValue(serviceAddress, resourceRoute, resourceId);
        }
    }
}

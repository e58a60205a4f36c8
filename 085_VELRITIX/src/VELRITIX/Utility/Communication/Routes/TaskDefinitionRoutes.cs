using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    /// <summary>
    /// Paths for the task definition operations
    /// </summary>
    public sealed class TaskDefinitionRoutes
    {
        /// <summary>
        /// Builds the route of a resource; a non-null id fills the placeholders of the route.
        /// </summary>
        public static string TaskDefinitionRouteHelper(string serviceAddress, string resourceRoute, string resourceId = null)
        {
            if (resourceId == null)
            {
                return UrlBuilder.Combine(serviceAddress, resourceRoute);
            }

            return UrlBuilder.CombineWithValue(serviceAddress, resourceRoute, resourceId);
        }
    }
}

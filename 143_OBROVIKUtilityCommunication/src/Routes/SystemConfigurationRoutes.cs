namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// Paths of the system configuration service.
    /// </summary>
    public static class SystemConfigurationRoutes
    {
        /// <summary>
        /// Builds <paramref name="resourceRoute"/> on the system configuration service; with an
        /// id, the placeholders of the route are filled with it.
        /// </summary>
        public static string SystemConfigurationRouteHelper(string serviceAddress, string resourceRoute, string resourceId = null)
        {
            return RouteBuilder.Build(serviceAddress, resourceRoute, resourceId);
        }
    }
}

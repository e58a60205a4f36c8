namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// Paths of the device user management service.
    /// </summary>
    public static class UserManagementRoutes
    {
        /// <summary>Builds <paramref name="resourceRoute"/> on the device user management service.</summary>
        public static string GetRoute(string serviceAddress, string resourceRoute)
        {
            return RouteBuilder.Build(serviceAddress, resourceRoute);
        }
    }
}

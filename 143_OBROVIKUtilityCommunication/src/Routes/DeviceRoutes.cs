namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// Paths of the device repository service.
    /// </summary>
    public static class DeviceRoutes
    {
        /// <summary>Deletes devices (their ids in the body).</summary>
        public const string DeleteDevices = "devices/delete";

        /// <summary>
        /// Builds <paramref name="resourceRoute"/> on the device service; with an id, the
        /// placeholders of the route are filled with it.
        /// </summary>
        public static string DeviceRouteHelper(string serviceAddress, string resourceRoute, string resourceId = null)
        {
            return RouteBuilder.Build(serviceAddress, resourceRoute, resourceId);
        }

        /// <summary>Builds the address of <see cref="DeleteDevices"/> on the device service.</summary>
        public static string DeleteDeleteDevices(string serviceAddress)
        {
            return RouteBuilder.Build(serviceAddress, DeleteDevices);
        }
    }
}

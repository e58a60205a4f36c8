namespace OBROVIK.Utility.Communication.Routes
{
    /// <summary>
    /// Paths of the rule manager service.
    /// </summary>
    public static class RuleRoutes
    {
        /// <summary>Application events are reported here.</summary>
        public const string ReportEvent = "events/report";

        /// <summary>
        /// Builds <paramref name="resourceRoute"/> on the rule manager; with an id, the
        /// placeholders of the route are filled with it.
        /// </summary>
        public static string TaskRouteHelper(string serviceAddress, string resourceRoute, string resourceId = null)
        {
            return RouteBuilder.Build(serviceAddress, resourceRoute, resourceId);
        }
    }
}

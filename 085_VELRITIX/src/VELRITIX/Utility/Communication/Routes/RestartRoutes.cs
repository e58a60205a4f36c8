using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    /// <summary>
    /// Paths for Restart service
    /// </summary>
    public sealed class RestartRoutes
    {
        /// <summary>
        /// Main route of the service
        /// </summary>
        public const string MainRout = "restart-service";

        /// <summary>
        /// Restart route
        /// </summary>
        public const string Restart = "restart";

        /// <summary>
        /// Restart view route
        /// </summary>
        public const string RestartView = "restart/{viewId}";

        /// <summary>
        /// Edit restart Task by Id
        /// </summary>
        public const string EditRestart = "restart/task/{taskId}";

        /// <summary>
        /// Edit restart Task by Id for a view
        /// </summary>
        public const string EditRestartView = "restart/task/{taskId}/view/{viewId}";

        /// <summary>
        /// Loads the restart template file
        /// </summary>
        public const string LoadTemplateFile = "template/load";

        /// <summary>
        /// Saves the restart template file
        /// </summary>
        public const string SaveTemplateFile = "template/save";

        /// <summary>
        /// Get operations model for the restart template.
        /// </summary>
        public const string GetOperations = "operations";

        /// <summary>
        /// Gets operations model for the restart template.
        /// </summary>
        public const string GetModel = "model";
        
        /// <summary>
        /// Returns the base for each restart resource route 
        /// </summary>
        /// <param name="baseAddress">Base address of the restart service.</param>
        /// <returns>Base route for the restart routes.</returns>
        public static string GetMainUrl(string baseAddress)
        {
            // The service segment comes from MainRout; every restart route constant is relative to
            // the URL returned here and must not repeat that segment.
            return UrlBuilder.Combine(baseAddress, MainRout);
        }

        /// <summary>
        /// Restart - main resource(controller) with static folders.
        /// </summary>
        /// <param name="mainRuleManagerAddress">Main restart manager address.</param>
        /// <param name="resourceRoute">Static folder where the resource lives.</param>
        /// <param name="resourceId">Resource Id</param>
        public static string RestartRouteHelper(string mainRuleManagerAddress, string resourceRoute, string resourceId = null)
        {
            // Only a null id gives the plain route; any other value, empty included, is passed to
            // CombineWithValue. Routes such as RestartView and EditRestartView carry their own
            // placeholders, and this method does not fill them.
            if (resourceId == null)
            {
                return UrlBuilder.Combine(mainRuleManagerAddress, resourceRoute);
            }

            // A single id is passed, so a route with two placeholders such as EditRestartView
            // cannot have both filled through this method alone.
            return UrlBuilder.CombineWithValue(mainRuleManagerAddress, resourceRoute, resourceId);
        }
    }
}

using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    /// <summary>
    /// Paths for Toner Replacement Prediction service.
    /// </summary>
    public static class TonerReplacementPredictionRoutes
    {
        /// <summary>
        /// Main route of the service
        /// </summary>
        public const string Root = "toner-replacement-prediction-service";

        /// <summary>
        /// Preprocess route
        /// </summary>
        public const string Preprocess = "preprocess";

        /// <summary>
        /// Full Mode: Predict route
        /// </summary>
        public const string FullModePredict = "full/predict";

        /// <summary>
        /// Full Mode: Debug route
        /// </summary>
        public const string FullModePredictDebug = "full/predict-debug";

        /// <summary>
        /// Incremental Mode: Initialize route
        /// </summary>
        public const string IncrementalModeInitialize = "incremental/initialize";

        /// <summary>
        /// Incremental Mode: Predict route
        /// </summary>
        public const string IncrementalModePredict = "incremental/predict";

        /// <summary>
        /// Incremental Mode: Clear route
        /// </summary>
        public const string IncrementalModeClear = "incremental/clear";

        /// <summary>
        /// Returns the base for each toner replacement prediction resource route 
        /// </summary>
        /// <param name="baseAddress">Base address of the toner replacement prediction service.</param>
        /// <returns>Base route for the toner replacement prediction routes.</returns>
        public static string GetMainUrl(string baseAddress)
        {
            // The segment added is Root; routes such as "full/predict" and "incremental/clear"
            // carry their mode prefix themselves and are relative to this base.
            return UrlBuilder.Combine(baseAddress, Root);
        }

        /// <summary>
        /// Toner replacement prediction - main resource(controller) with static folders.
        /// </summary>
        /// <param name="baseAddress">Main toner replacement prediction service address.</param>
        /// <param name="resourceRoute">Static folder where the resource lives.</param>
        /// <param name="resourceId">Resource Id</param>
        public static string ViewRouteHelper(string baseAddress, string resourceRoute, string resourceId = null)
        {
            // This helper shares its name with ViewRoutes.ViewRouteHelper and works the same way;
            // only a null id selects the plain route, an empty string still goes to
            // CombineWithValue.
            if (resourceId == null)
            {
                return UrlBuilder.Combine(baseAddress, resourceRoute);
            }

            // All routes in this class are fixed paths, so an id here is only ever appended
            // through CombineWithValue and never substituted into a placeholder.
            return UrlBuilder.CombineWithValue(baseAddress, resourceRoute, resourceId);
        }
    }
}

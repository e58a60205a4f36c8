/*
 * Routes of the job service for listing, exporting and cancelling a device's jobs, with GetMainUrl
 * for the root and JobRouteHelper for joined, optionally substituted URLs.
 */
using System;
using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    public static class JobRoutes
    {
        #region Main
        public const string Type = "job-service";
        #endregion Main

        #region Jobs

        public const string Jobs = "devices/{deviceId}/jobs";

        public const string JobsResult = "devices/{deviceId}/jobs-result";

        public const string ExportPrintJob = "devices/{deviceId}/export-print-job";
        
        public const string ExportSendJob = "devices/{deviceId}/export-send-job";

        public const string ExportStoreJob = "devices/{deviceId}/export-store-job";

        /// <summary>
        /// The export download is keyed by task id, while the job routes use device ids.
        /// </summary>
        public const string ExportFile = "export/tasks/{taskId}";

        public const string CancelJob = "devices/{deviceId}/cancel-job";

        public const string GetConstraints = "devices/{deviceId}/constraints";
        #endregion Jobs

        #region Helpers
        public static string GetMainUrl(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, Type);
        }

        public static String JobRouteHelper(string baseAddress, String resourceRoute, String resourceId = null)
        {
            // "8" with CancelJob gives "<address>/devices/8/cancel-job"; a null id leaves
            // "{deviceId}" in place.
            return resourceId == null ? UrlBuilder.Combine(baseAddress, resourceRoute) :  UrlBuilder.CombineWithValue(baseAddress, resourceRoute, resourceId);
        }
        #endregion Helpers
    }
}

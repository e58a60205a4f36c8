/*
 * Sealed holder for the dashboard root segment and its statistics and notification routes, with
 * helpers that join them to a base URI.
 */
using System;
using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    public sealed class DashboardRoutes
    {
        public const string ServiceBaseUri = "dashboard";
        /// <summary>
        /// No dashboard route contains a placeholder, so the helper's id argument never changes a
        /// URL built from these constants.
        /// </summary>
        public const string GetTaskStatictics = "tasks/statistics";
        public const string GetDeviceStatusStatictics = "devices/status-statistics";
        public const string GetHighestCumulativeErrorsPerDevice = "devices/highest-cumulative-errors";
        public const string GetFewestRemainingDaysPerModel = "devices/fewest-remaining-days";
        public const string GetLowestTonerPercentagePerModel = "devices/lowest-toner-percentage";
        public const string GetHighestDeviceCountersPerModel = "devices/highest-counters";
        public const string GetNotifications = "notifications";

        #region Helpers

        public static String DashboardRoutesHelper(string baseUri, String resourceRoute, string resourceId = null)
        {
            return resourceId == null ? UrlBuilder.Combine(baseUri, resourceRoute) : 
                UrlBuilder.CombineWithValue(baseUri, resourceRoute, resourceId);
        }

        /// <summary>
        /// Appends "dashboard" to the base, with a slash added only if the base lacks one.
        /// </summary>
        public static string GetMainUrl(string baseUri)
        {
            return UrlBuilder.Combine(baseUri, ServiceBaseUri);
        }
        #endregion
    }
}

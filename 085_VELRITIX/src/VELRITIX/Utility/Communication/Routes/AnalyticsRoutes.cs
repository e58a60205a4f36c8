/*
 * Holds the analytics service's root segment and two resource routes, with static helpers that
 * build the service URL and resource URLs through UrlBuilder.
 */
using System;
using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    public class AnalyticsRoutes
    {
        #region Main
        public const string MainServiceRoute = "analytics-service";
        #endregion Main
        
        #region Setting
        public const string SettingsRoute = "settings";
        #endregion Setting
        
        #region Tracking
        public const string TrackingRoute = "tracking";
        #endregion Tracking

        #region Helpers
        public static string GetMainUrl(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, MainServiceRoute);
        }

        /// <summary>
        /// Neither declared route has a placeholder, so a non-null resourceId gives the same URL as
        /// the null case.
        /// </summary>
        public static string RouteHelper(string mainAnalyticsServiceAddress, String resourceRoute, String resourceId = null)
        {
            return resourceId == null ? UrlBuilder.Combine(mainAnalyticsServiceAddress, resourceRoute) :  UrlBuilder.CombineWithValue(mainAnalyticsServiceAddress, resourceRoute, resourceId);
        }
        #endregion Helpers
    }
}

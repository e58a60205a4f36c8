using System.Threading.Tasks;
using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    /// <summary>
    /// Paths for Polling
    /// </summary>
    public class PollingRoutes
    {
        /// <summary>
        /// Main route of the service
        /// </summary>
        public const string MainServiceRoute = "polling-manager";
        /// <summary>
        ///  gets all tasks
        /// </summary>
        public const string Tasks = "tasks";
        /// <summary>
        ///  Task settings
        /// </summary>
        public const string Settings = "settings";
        /// <summary>
        ///  Schedules a poll task
        /// </summary>
        public const string SchedulePollingTask = "tasks/schedule";
        /// <summary>
        ///  Job accounting settings
        /// </summary>
        public const string JobAccountingSettings = "job-accounting/settings";
        /// <summary>
        /// Returns the base for each polling resource route 
        /// </summary>
        /// <param name="baseAddress">Base address of the polling service.</param>
        /// <returns>Base route for the polling routes.</returns>
        public static string GetMainUrl(string baseAddress)
        {
            // The result is the base that TaskRouteHelper expects as its first argument, so the
            // service segment is added once here and never repeated in resource routes.
            return UrlBuilder.Combine(baseAddress, MainServiceRoute);
        }
        /// <summary>
        /// Polling - main resource(controller) with static folders.
        /// </summary>
        /// <param name="mainPollingManagerAddress">Main polling manager address.</param>
        /// <param name="resourceRoute">Static folder where the resource lives.</param>
        /// <param name="resourceId">Resource Id</param>
        public static string TaskRouteHelper(string mainPollingManagerAddress, string resourceRoute, string resourceId = null)
        {
            // Only null selects the plain combine; an empty string is not null and still goes
            // through CombineWithValue with that empty value.
            if (resourceId == null)
            {
                return UrlBuilder.Combine(mainPollingManagerAddress, resourceRoute);
            }

            // The id is passed separately from the route, so resource routes here stay fixed
            // segments such as Tasks or SchedulePollingTask.
            return UrlBuilder.CombineWithValue(mainPollingManagerAddress, resourceRoute, resourceId);
        }
    }
}

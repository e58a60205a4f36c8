/*
 * Builds URLs for this integration's alert and scheduling routes by joining a base address and a
 * route constant with one slash. Each public helper appends a single constant to the base it
 * receives. The main segment is therefore present only when the caller passes GetMainUrl's result
 * as the base.
 */
namespace NetGW.Utility.Communication.Routes
{
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    public class VelvirelIntegrationRoutes
    {
        public const string MainRoute = "velvirel-integration";

        public const string GetAlertsOperations = "alerts/operations";
        public const string ScheduleCountersTask = "counters/schedule";
        public const string ScheduleConsumablesTask = "consumables/schedule";

        public static string GetMainUrl(string baseAddress)
        {
            return FormatRout(baseAddress, MainRoute);
        }

        public static string GetScheduleCountersTaskUrl(string baseAddress)
        {
            return FormatRout(baseAddress, ScheduleCountersTask);
        }

        public static string GetScheduleConsumablesTaskUrl(string baseAddress)
        {
            return FormatRout(baseAddress, ScheduleConsumablesTask);
        }

        public static string GetAlertsOperationsUrl(string baseAddress)
        {
            return FormatRout(baseAddress, GetAlertsOperations);
        }

        /// <summary>
        /// Same logic as RoutHelpers.FormatRout: an empty baseAddress throws
        /// IndexOutOfRangeException, and a trailing slash on the base is kept rather than doubled.
        /// </summary>
        private static string FormatRout(string baseAddress, string route)
        {
            if (baseAddress[baseAddress.Length - 1] == '/')
            {
                return $"{baseAddress}{route}";
            }
            else
            {
                return $"{baseAddress}/{route}";
            }
        }

        private static string FormatRoute(string baseAddress, string route, object urlParam)
        {
            string address = FormatRout(baseAddress, route);

            // The lazy pattern replaces every braced placeholder with the one value, whatever its
            // name.
            Regex reg = new Regex("\\{(.*?)\\}");

            address = reg.Replace(address, urlParam.ToString());

            return address;
        }

        private static string FormatRoute(string baseAddress, string route, Dictionary<string, object> urlParams)
        {
            string address = FormatRout(baseAddress, route);

            foreach (var param in urlParams)
            {
                // Each key goes unescaped into the pattern, and placeholders without a matching
                // key are left as they are.
                Regex reg = new Regex($"\\{{({param.Key})\\}}");

                address = reg.Replace(address, param.Value.ToString());
            }

            return address;
        }
    }
}

/*
 * Builds auto-update URLs by joining a base address and a route constant with one slash. The
 * settings and schedule helpers append their segment directly to whatever base they receive. The
 * auto-update segment is therefore included only when the caller passes GetMainUrl's result as the
 * base.
 */
namespace NetGW.Utility.Communication.Routes
{
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    public static class AutoUpdate
    {
        public const string MainRoute = "auto-update";

        public const string AutoUpdateSettings = "settings";
        public const string ScheduleAutoUpdateSettings = "schedule";                

        public static string GetMainUrl(string baseAddress)
        {
            return FormatRout(baseAddress, MainRoute);
        }

        public static string GetAutoUpdateSettingsUrl(string baseAddress)
        {
            return FormatRout(baseAddress, AutoUpdateSettings);
        }

        public static string GetScheduleAutoUpdateSettingsUrl(string baseAddress)
        {
            return FormatRout(baseAddress, ScheduleAutoUpdateSettings);
        }

        /// <summary>
        /// Same logic as RoutHelpers.FormatRout; an empty baseAddress throws
        /// IndexOutOfRangeException.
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

            // Replaces every braced placeholder with the single value, whatever the placeholder's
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
                // Only placeholders whose braced name matches a dictionary key are replaced.
                Regex reg = new Regex($"\\{{({param.Key})\\}}");

                address = reg.Replace(address, param.Value.ToString());
            }

            return address;
        }
    }
}

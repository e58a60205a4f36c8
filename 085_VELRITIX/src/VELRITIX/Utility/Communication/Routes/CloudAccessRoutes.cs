/*
 * Routes for the cloud-access service, with GetMainUrl for the root and CloudAccessRouteHelper to
 * append a route and, for a non-null id, fill its placeholder.
 */
using System;
using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    public static class CloudAccessRoutes
    {
        public const string Type = "cloud-access-service";

        public const string Submit = "devices/{deviceId}/submit";

        public const string SettingsList = "devices/{deviceId}/settings-list";

        /// <summary>
        /// The device id comes last here but directly after "devices/" in Submit and SettingsList.
        /// Substitution handles both positions.
        /// </summary>
        public const string SettingsListResult = "devices/settings-list/{deviceId}";

        public const string UploadFile = "upload";

        public const string ExportFile = "export";

        public const string GetOperations = "operations";

        public const string isSupported = "supported";

        /// <summary>
        /// The constraints route carries no placeholder, so no id applies.
        /// </summary>
        public const string GetConstraints = "devices/constraints";

        public static string GetMainUrl(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, Type);
        }

        public static string CloudAccessRouteHelper(string baseAddress, string resourceRoute, String resourceId = null)
        {
            return resourceId == null ? UrlBuilder.Combine(baseAddress, resourceRoute) :
                UrlBuilder.CombineWithValue(baseAddress, resourceRoute, resourceId);
        }
    }
}

/*
 * Routes for the firmware-upgrade service, split into device-level and view-level upgrade, upload
 * and validation routes, with GetMainUrl for the "fwu-service" root and a helper that joins a
 * route and substitutes an id.
 */
using System;
using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    public static class FirmwareUpgradeRoutes
    {
        public const string Type = "fwu-service";

        public const string FirmwareUpgrade = "devices/upgrade";

        public const string FirmwareUpgradeEdit = "devices/upgrade/tasks/{taskId}";

        public const string FirmwareUpgradeByViewId = "devices/upgrade/views/{viewId}";

        /// <summary>
        /// Both a task id and a view id appear here, and the helper writes its one value into both:
        /// "4" gives "devices/upgrade/tasks/4/views/4".
        /// </summary>
        public const string FirmwareUpgradeByViewIdEdit = "devices/upgrade/tasks/{taskId}/views/{viewId}";

        public const string UploadDevicesPackage = "devices/upload";

        public const string UploadViewPackage = "devices/upload/views/{viewId}";

        public const string ValidatePackage = "devices/validate";

        public const string GetFirmwarePackageList = "packages/list";

        public const string ValidateSelectedPackage = "packages/selected/validate";

        /// <summary>
        /// The view validation route has no view-id placeholder, unlike the view upload route.
        /// </summary>
        public const string ValidateSelectedViewPackage = "packages/selected/views/validate";

        public const string GetOperations = "operations";

        public const string GetModel = "model";

        public static string GetMainUrl(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, Type);
        }

        public static string FirmwareUpgradeRouteHelper(string baseAddress, string resourceRoute, string resourceId = null)
        {
            // A null id leaves "{taskId}" or "{viewId}" as literal text.
            return resourceId == null ? UrlBuilder.Combine(baseAddress, resourceRoute) :
                UrlBuilder.CombineWithValue(baseAddress, resourceRoute, resourceId);
        }
    }
}

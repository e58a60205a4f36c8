/*
 * Routes for the media-catalog service, covering media groups and size lists. For each they
 * provide get, result, submit, constraints, export, import and template load and save, plus an ICC
 * profile template save. GetMainUrl yields the service root, and MediaCatalogRouteHelper joins a
 * route and fills its placeholder.
 */
using System;
using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    public static class MediaCatalogRoutes
    {
        #region Main
        public const string Type = "media-catalog-service";
        #endregion Main

        #region Media Catalog

        /// <summary>
        /// The get, result and submit routes put the device id right after "devices/".
        /// </summary>
        public const string GetMediaGroup = "devices/{deviceId}/media-group";

        public const string GetSizeList = "devices/{deviceId}/size-list";

        public const string GetMediaGroupResult = "devices/{deviceId}/media-group-result";

        public const string GetSizeListResult = "devices/{deviceId}/size-list-result";

        public const string SubmitMediaGroup = "devices/{deviceId}/media-group-submit";

        public const string SubmitSizeList = "devices/{deviceId}/size-list-submit";

        /// <summary>
        /// The constraints routes take no device id.
        /// </summary>
        public const string GetMediaGroupConstraints = "devices/media-group-constraints";
        public const string GetSizeListConstraints = "devices/size-list-constraints";

        /// <summary>
        /// The export routes lead with the feature name and place the device id second:
        /// "size-list/5/export-size-list".
        /// </summary>
        public const string ExportSizeList = "size-list/{deviceId}/export-size-list";

        public const string ExportMediaGroup = "media-group/{deviceId}/export-media-group";

        /// <summary>
        /// The export download routes use a task id under "export/&lt;feature&gt;/tasks".
        /// </summary>
        public const string ExportSizeListFile = "export/size-list/tasks/{taskId}";

        public const string ExportMediaGroupFile = "export/media-group/tasks/{taskId}";
        

        public const string StartImportSizeListFile = "import-size-list";

        public const string StartImportMediaGroupFile = "import-media-group";
        #endregion Media Catalog
        #region Automatic Configuration
        /// <summary>
        /// The template routes have no placeholders, so an id passed to the helper has no effect on
        /// them.
        /// </summary>
        public const string AutoConfigLoadMediaGroupTemplateFile = "media-group/template/load";
        
        public const string AutoConfigLoadSizeListTemplateFile = "size-list/template/load";

        public const string ExportAutomaticConfigurationMediaGroupFile = "media-group/template/save";

        public const string ExportAutomaticConfigurationSizeListFile = "size-list/template/save";

        public const string ExportAutomaticConfigurationICCProfile = "icc-profile/template/save";

        public const string GetOperations = "operations";
        #endregion Automatic Configuration
        
        #region Task Control
        
        public const string isSupported="supported";
        #endregion Task Control
        
        #region Helpers
        public static string GetMainUrl(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, Type);
        }

        public static string MediaCatalogRouteHelper(string baseAddress, string resourceRoute, String resourceId = null)
        {
            // A null id leaves the braces as literal text; any other value fills every
            // placeholder.
            return resourceId == null ? UrlBuilder.Combine(baseAddress, resourceRoute) :  UrlBuilder.CombineWithValue(baseAddress, resourceRoute, resourceId);
        }
        #endregion Helpers
    }
}

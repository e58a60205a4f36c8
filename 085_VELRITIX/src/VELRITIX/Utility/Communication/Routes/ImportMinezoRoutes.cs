/*
 * Builds URLs for the MINEZO import service. GetMainUrl adds "import-minezo" to a base address,
 * and ImportMinezoRouteHelper joins a route to an address and fills its placeholder when an id is
 * given.
 */
using System;
using Scep;

namespace VELRITIX.Utility.Communication.Routes;

    /// <summary>
    /// MINEZO import routes; the import takes a file id and the download a task id.
    /// </summary>
    public static class ImportMinezoRoutes
    {
        public const string Type = "import-minezo";

        public const string Import = "import/minezo/{fileId}";
        
        /// <summary>
        /// The upload route has no placeholder, so any id passed with it is ignored.
        /// </summary>
        public const string Upload = "import/minezo/upload";

        public const string DowloandResult = "import/minezo/{taskId}/download";
        
        #region Helpers
        public static string GetMainUrl(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, Type);
        }
        
        /// <summary>
        /// "f1" with Import gives "&lt;address&gt;/import/minezo/f1".
        /// </summary>
        public static string ImportMinezoRouteHelper(string mainRuleManagerAddress, String resourceRoute, String resourceId = null)
        {
            return resourceId == null ? UrlBuilder.Combine(mainRuleManagerAddress, resourceRoute) :  UrlBuilder.CombineWithValue(mainRuleManagerAddress, resourceRoute, resourceId);
        }
        #endregion Helpers
    }

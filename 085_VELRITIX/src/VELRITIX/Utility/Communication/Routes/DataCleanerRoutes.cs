/*
 * Supplies the data-cleaner root segment and its cleanup route. GetMainUrl joins the root to a
 * base address, and no helper here appends the cleanup route.
 */
using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    public sealed class DataCleanerRoutes
    {
        public const string ServiceBaseUri = "data-cleaner";
        public const string CreateDataCleanupTask = "cleanup";
        
        #region Helpers

        public static string GetMainUrl(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, ServiceBaseUri);
        }
        #endregion
    }
    
}

using VELRITIX.Utility.Communication.Importer;

namespace VELRITIX.Utility.Communication.Routes
{
    /// <summary>
    /// Paths for Smart Discovery routes
    /// </summary>
    public class SmartDiscoveryRoutes
    {
        /// <summary>
        /// Main route of the service
        /// </summary>
        public const string MainServiceRoute = "smart-discovery";
    }
}

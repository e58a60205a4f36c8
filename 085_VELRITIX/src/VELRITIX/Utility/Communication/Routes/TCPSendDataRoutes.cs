using Scep;

namespace VELRITIX.Utility.Communication.Routes
{
    /// <summary>
    /// Paths for TCP Send Data
    /// </summary>
    public class TCPSendDataRoutes
    {
        /// <summary>
        /// Main route of the service
        /// </summary>
        public const string MainServiceRoute = "tcp-send-data-service";

        /// <summary>
        /// Upload route
        /// </summary>
        public const string Upload = "upload";
        /// <summary>
        /// Check compatibility of a scenario with protocol version of a device
        /// </summary>
        public const string Compatibilities = "compatibility";

        /// <summary>
        /// Get model for the TCP Send Data operations.
        /// </summary>
        public const string GetModel = "model";

        /// <summary>
        /// Gets the operations which the tcp send data operations have.
        /// </summary>
        public const string GetOperations = "operations";

        /// <summary>
        /// Returns the base for each tcp send data resource route 
        /// </summary>
        /// <param name="baseAddress">Base address of the tcp send data service.</param>
        /// <returns>Base route for the tcp send data routes.</returns>
        public static string GetMainUrl(string baseAddress)
        {
            // The segment added is MainServiceRoute; the Upload, Compatibilities, GetModel and
            // GetOperations routes are relative to the URL this returns.
            return UrlBuilder.Combine(baseAddress, MainServiceRoute);
        }

        /// <summary>
        /// TCP Send Data - main resource(controller) with static folders.
        /// </summary>
        /// <param name="baseAddress">Main tcp send data service address.</param>
        /// <param name="resourceRoute">Static folder where the resource lives.</param>
        /// <param name="resourceId">Resource Id</param>
        public static string TcpSendDataRouteHelper(string baseAddress, string resourceRoute, string resourceId = null)
        {
            // Only null omits the id; any other string, including an empty one, takes the
            // CombineWithValue path.
            if (resourceId == null)
            {
                return UrlBuilder.Combine(baseAddress, resourceRoute);
            }

            // The id is handed over unchanged as its own argument; this method does not alter or
            // check it before building the URL.
            return UrlBuilder.CombineWithValue(baseAddress, resourceRoute, resourceId);
        }
    }
}

/*
 * Gives the gateway service root segment and its agent and XMPP-command routes; only GetMainUrl is
 * defined, and no helper here appends the routes.
 */
using Scep;

namespace VELRITIX.Utility.Communication.Routes;

    public class GatewayRoutes
    {
        #region Main
        public const string MainServiceRoute = "obrovik-gateway-service";
        #endregion Main

        #region Gateway
        public const string Agent = "agent";
        public const string HandleXMPPCommand = "handle-xmpp-command";
        #endregion Gateway

        #region Helpers
        public static string GetMainUrl(string baseAddress)
        {
            return UrlBuilder.Combine(baseAddress, MainServiceRoute);
        }
        #endregion Helpers
    }

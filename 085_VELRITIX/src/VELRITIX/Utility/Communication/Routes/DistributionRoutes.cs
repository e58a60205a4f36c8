/*
 * Holds the distribution root and two routes keyed by "{type}"; no helper in this class fills the
 * placeholder.
 */
namespace VELRITIX.Utility.Communication.Routes
{
    public class DistributionRoutes
    {
        public const string MainRoute = "distribution";
        public const string GetInstaller = "installer/{type}";
        public const string GetProtocol = "app-protocol/{type}";
    }
}

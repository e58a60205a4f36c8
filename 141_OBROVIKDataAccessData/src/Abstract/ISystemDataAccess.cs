using OBROVIK.DataAccess.Data.System.Models;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.DataAccess.Data.Abstract
{
    /// <summary>
    /// System wide information of the server.
    /// </summary>
    public interface ISystemDataAccess
    {
        /// <summary>
        /// Database, feature set and first-start state of the server; null when it cannot be read.
        /// </summary>
        SystemInformation GetSystemInformation();

        /// <summary>
        /// Proxy the server uses for outside connections, or null when none is configured.
        /// </summary>
        ExternalProxySettings GetProxySettings();

        /// <summary>
        /// Marks the predefined rules as created; false when the mark could not be stored.
        /// </summary>
        bool InitRules();

        /// <summary>
        /// Clears the mark of <see cref="InitRules"/> so the rules are created again at the next
        /// start.
        /// </summary>
        void InitRulesFailed();
    }
}

using System.Net;
using NetGW.Utility.DomainModel.LocalAgentManagement.Authentication;
using NetGW.Utility.DomainModel.LocalAgentManagement.GetHostList;

namespace NetGW.DataAccess.Data.Abstract
{
    /// <summary>
    /// Hosts that run the local agent, and the credentials used to reach them.
    /// </summary>
    public interface ILocalAgentManagementDataAccess
    {
        /// <summary>
        /// Stored credentials for remote hosts, or null when none are stored.
        /// </summary>
        HostCredentials GetCredentials();

        /// <summary>
        /// Stores the host, or updates it when it is already stored; <paramref name="duplicateHost"/>
        /// tells that it was already stored.
        /// </summary>
        void InsertOrUpdateHost(string hostname, IPAddress ipAddress, string agentVersion, out bool duplicateHost);

        /// <summary>
        /// Sets the agent version of the host; null clears it.
        /// </summary>
        void SetAgentVersion(string hostId, string agentVersion);

        /// <summary>
        /// Version of the local agent package stored on the gateway.
        /// </summary>
        string GetStoredLocalAgentVersion();

        HostViewModel GetHostById(int id);
    }
}

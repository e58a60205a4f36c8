using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.LocalAgentManagement.GetHostList
{
    /// <summary>
    /// A host that runs the local agent: its name, address and the agent version installed on it.
    /// </summary>
    [DataContract(Name = "hostViewModel")]
    public class HostViewModel
    {
        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }

        [DataMember(Name = "agentVersion")]
        public string AgentVersion { get; set; }

        [DataMember(Name = "hostName")]
        public string HostName { get; set; }
    }
}

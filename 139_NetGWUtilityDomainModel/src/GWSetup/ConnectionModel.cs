using System.Runtime.Serialization;
using NetGW.Utility.DomainModel.GWSetup.Enum;

namespace NetGW.Utility.DomainModel.GWSetup
{
    /// <summary>
    /// How the gateway connects to the cloud, with the proxy to use.
    /// </summary>
    [DataContract(Name = "connectionModel")]
    public class ConnectionModel
    {
        [DataMember(Name = "type")]
        public DORDALIXConnectionType Type { get; set; }

        [DataMember(Name = "proxy")]
        public ProxyInformation Proxy { get; set; }

        [DataMember(Name = "autoDetectProxy")]
        public AutoDetectProxy AutoDetectProxy { get; set; }

        /// <summary>
        /// Whether all cloud traffic goes through this gateway only.
        /// </summary>
        [DataMember(Name = "singlePointCommunication")]
        public bool SinglePointCommunication { get; set; }
    }
}

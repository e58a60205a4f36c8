using System;
using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// System information of this gateway as shown on its status page. The general details start empty,
    /// not null.
    /// </summary>
    [DataContract(Name = "gatewaySystemInformation")]
    public class GatewaySystemInformation
    {
        [DataMember(Name = "gatewayGeneralDetails")]
        public GatewayGeneralDetails GatewayGeneralDetails { get; set; } = new GatewayGeneralDetails();

        [DataMember(Name = "gatewayIPV4")]
        public GatewayIPV4 GatewayIPV4 { get; set; }

        [DataMember(Name = "gatewayIPV6")]
        public GatewayIPV6 GatewayIPV6 { get; set; }
    }
}

/*
 * Data contract for a snapshot of the gateway: its identity, host name and MAC address, installed
 * package versions, group, device REST address, and its connection and registration state. Each
 * member is written under the camel-case name in its DataMember attribute. The registration and
 * restart times are nullable, so a gateway that has never registered or restarted carries no time
 * instead of a default date.
 */
using System;
using System.Runtime.Serialization;
using NetGW.Utility.DomainModel.Gateway.Enum;

namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// General facts about this gateway: identity, host, version, cloud address and its connection and
    /// registration state.
    /// </summary>
    [DataContract(Name = "gatewayGeneralDetails")]
    public class GatewayGeneralDetails
    {
        [DataMember(Name = "agentId")]
        public string AgentId { get; set; }

        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        [DataMember(Name = "macAddress")]
        public string MacAddress { get; set; }

        [DataMember(Name = "version")]
        public GatewayPackageVersions Version { get; set; }

        [DataMember(Name = "groupName")]
        public string GroupName { get; set; }

        [DataMember(Name = "deviceRestUrl")]
        public string DeviceRestUrl { get; set; }

        [DataMember(Name = "connectionStatus")]
        public GatewayConnectionStatus ConnectionStatus { get; set; }

        [DataMember(Name = "registrationStatus")]
        public GatewayRegsitrationStatus RegistrationStatus { get; set; }

        [DataMember(Name = "registrationTime")]
        public DateTime? RegistrationTime { get; set; }

        [DataMember(Name = "restartTime")]
        public DateTime? RestartTime { get; set; }
    }
}

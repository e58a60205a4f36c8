/*
 * Describes one instance by identifier, protocol, IP address and two ports.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Clustering
{
    /// <summary>
    /// Instance info.
    /// </summary>
    [DataContract(Name = "instanceInfo")]
    public class InstanceInfo
    {
        [DataMember(Name = "instanceId")]
        public string InstanceId { get; set; }

        [DataMember(Name = "protocol")]
        public string Protocol { get; set; }

        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }

        /// <summary>
        /// The ports are plain ints with no range check here; they are zero when absent from the
        /// input.
        /// </summary>
        [DataMember(Name = "masterPort")]
        public int MasterPort { get; set; }

        [DataMember(Name = "replicaPort")]
        public int ReplicaPort { get; set; }
    }
}

using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Discovery.Enums;

namespace OBROVIK.Utility.DomainModel.Discovery
{
    /// <summary>
    /// The outcome of a discovery job, with what was found about the device.
    /// </summary>
    [DataContract(Name = "discoveryJobResult")]
    public class DiscoveryJobResult
    {
        [DataMember(Name = "jobResult")]
        public DiscoveryResultType JobResult { get; set; }

        [DataMember(Name = "jobDetails")]
        public string JobDetails { get; set; }

        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "deviceIp")]
        public string DeviceIp { get; set; }

        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Extra values by name, such as the discovery engine used.
        /// </summary>
        [DataMember(Name = "resultDetails")]
        public Dictionary<string, object> ResultDetails { get; set; }
    }
}

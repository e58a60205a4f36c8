using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Discovery {

    /// <summary>
    /// Automatic Discovery Model
    /// </summary>
    [DataContract(Name = "automaticDiscovery")]
    public class AutomaticDiscovery {
        /// <summary>
        /// On Updates to NetworkConfig
        /// </summary>
        [DataMember(Name = "onUpdatesToNetworkConfig")]
        public bool OnUpdatesToNetworkConfig { get; set; }

        /// <summary>
        /// Discovery Schedule
        /// </summary>
        [DataMember(Name = "schedule")]
        public DiscoverySchedule? Schedule { get; set; }
    }
}

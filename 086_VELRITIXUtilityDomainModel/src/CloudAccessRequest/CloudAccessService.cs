using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CloudAccessRequest
{
    /// <summary>
    /// A cloud access service to be set on devices: its id, name and the server devices connect to.
    /// </summary>
    [DataContract(Name = "cloudAccessService")]
    public class CloudAccessService
    {
        [DataMember(Name = "serviceId")]
        public int ServiceId { get; set; }

        [DataMember(Name = "serviceName")]
        public string ServiceName { get; set; }

        [DataMember(Name = "connectServer")]
        public string ConnectServer { get; set; }
    }
}

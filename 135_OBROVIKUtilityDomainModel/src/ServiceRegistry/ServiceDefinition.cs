using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.ServiceRegistry
{
    /// <summary>
    /// A service as the service registry knows it: the name it is routed under and the address it
    /// is reached at.
    /// </summary>
    [DataContract(Name = "serviceDefinition")]
    public class ServiceDefinition
    {
        [DataMember(Name = "uriName")]
        public string UriName { get; set; }

        [DataMember(Name = "serviceEndpoint")]
        public Uri ServiceEndpoint { get; set; }
    }
}

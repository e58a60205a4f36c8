using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Discovery
{
    /// <summary>
    /// Discovery of the listed device addresses.
    /// </summary>
    [DataContract(Name = "byAddresses")]
    public class ByAddresses
    {
        [DataMember(Name = "addresses")]
        public IEnumerable<string> Addresses { get; set; }
    }
}

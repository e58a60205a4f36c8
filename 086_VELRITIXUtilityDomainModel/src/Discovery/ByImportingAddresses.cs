using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Discovery
{
    /// <summary>
    /// Discovery of addresses imported from a file.
    /// </summary>
    [DataContract(Name = "byImportingAddresses")]
    public class ByImportingAddresses
    {
        [DataMember(Name = "addresses")]
        public IEnumerable<string> Addresses { get; set; }
    }
}

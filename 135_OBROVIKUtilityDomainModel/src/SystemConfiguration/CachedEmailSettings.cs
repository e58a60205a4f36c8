using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    /// <summary>
    /// The addresses kept with the e-mail settings.
    /// </summary>
    [DataContract(Name = "cachedEmailSettings")]
    public class CachedEmailSettings
    {
        [DataMember(Name = "adminEmailAddress")]
        public List<string> AdminEmailAddress { get; set; }
    }
}

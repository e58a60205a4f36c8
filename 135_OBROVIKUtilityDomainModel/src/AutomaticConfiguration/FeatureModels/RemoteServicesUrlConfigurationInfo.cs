/*
 * Pairs an enabled flag with URL values for remote services, serialized under the names in the
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    /// <summary>
    /// Remote services url configuration info.
    /// </summary>
    [DataContract(Name = "remoteServicesUrlConfigurationInfo")]
    public class RemoteServicesUrlConfigurationInfo
    {
        [DataMember(Name = "enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// A sequence of pairs rather than a dictionary, so duplicate keys can occur and nothing
        /// here checks them.
        /// </summary>
        [DataMember(Name = "urlValues")]
        public IEnumerable<KeyValuePair<string, string>> UrlValues { get; set; }
    }
}

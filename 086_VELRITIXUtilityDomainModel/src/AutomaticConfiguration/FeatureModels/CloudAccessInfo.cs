namespace VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    using System.Runtime.Serialization;
    using System.Collections.Generic;
    using VELRITIX.Utility.DomainModel.AddressBook;
    using VELRITIX.Utility.DomainModel.CloudAccess;

    /// <summary>
    /// The cloud access info.
    /// </summary>
    [DataContract(Name = "cloudAccessInfo")]
    public class CloudAccessInfo
    {
        /// <summary>
        /// Gets or sets merging options.
        /// </summary>
        [DataMember(Name = "mergingOptions")]
        public MergingOptions MergingOptions { get; set; }

        /// <summary>
        /// Gets or sets the cloud access items.
        /// </summary>
        [DataMember(Name = "cloudAccess")]
        public IEnumerable<CloudAccessItem> CloudAccess { get; set; }

        /// <summary>
        /// Gets or sets device id.
        /// </summary>
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }
    }
}

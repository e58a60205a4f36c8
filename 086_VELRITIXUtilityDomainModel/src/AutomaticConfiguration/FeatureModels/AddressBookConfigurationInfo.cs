namespace VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    using System.Runtime.Serialization;
    using VELRITIX.Utility.DomainModel.AddressBook;

    /// <summary>
    /// Represents the AddressBook configuration info.
    /// </summary>
    [DataContract(Name = "addressBookConfigurationInfo")]
    public class AddressBookConfigurationInfo
    {
        /// <summary>
        /// Gets or sets the merging options <see cref="MergingOptions"/>.
        /// </summary>
        [DataMember(Name = "mergingOptions")]
        public MergingOptions MergingOptions { get; set; }

        /// <summary>
        /// Gets or sets the address book <see cref="VELRITIX.Utility.DomainModel.AddressBook.AddressBook"/>.
        /// </summary>
        [DataMember(Name = "addressBook")]
        public VELRITIX.Utility.DomainModel.AddressBook.AddressBook AddressBook { get; set; }

        /// <summary>
        /// Gets or sets the device id.
        /// </summary>
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }
    }
}

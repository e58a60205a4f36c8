namespace VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    using System.Runtime.Serialization;
    using VELRITIX.Utility.DomainModel.AddressBookIndividual;

    /// <summary>
    /// Represents the AddressBook configuration info.
    /// </summary>
    [DataContract(Name = "addressBookIndividualConfigurationInfo")]
    public class AddressBookIndividualConfigurationInfo
    {
        /// <summary>
        /// Gets or sets the merging options <see cref="MergingOptions"/>.
        /// </summary>
        [DataMember(Name = "mergingOptions")]
        public MergingOptions MergingOptions { get; set; }

        /// <summary>
        /// Gets or sets the address book <see cref="AddressBookIndividual"/>.
        /// </summary>
        [DataMember(Name = "addressBookIndividual")]
        public AddressBookIndividual AddressBookIndividual { get; set; }

        /// <summary>
        /// Gets or sets the device id.
        /// </summary>
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }
    }
}

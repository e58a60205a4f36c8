namespace VELRITIX.Utility.DomainModel.AutomaticConfiguration
{
    using System.Runtime.Serialization;
    using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;

    /// <summary>
    /// The save device users configuration request.
    /// </summary>
    [DataContract(Name = "activationRequest")]
    public class SaveDeviceUsersConfigurationRequest
    {
        /// <summary>
        /// Gets or sets the device ids.
        /// </summary>
        [DataMember(Name = "deviceIds")]
        public string[] DeviceIds { get; set; }

        /// <summary>
        /// Gets or sets the users configuration <see cref="DeviceUsersConfigurationInfo"/>.
        /// </summary>
        [DataMember(Name = "usersConfiguration")]
        public DeviceUsersConfigurationInfo UsersConfiguration { get; set; }
    }
}

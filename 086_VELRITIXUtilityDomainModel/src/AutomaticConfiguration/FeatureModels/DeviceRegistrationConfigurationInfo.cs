namespace VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    using System.Runtime.Serialization;
    using VELRITIX.Utility.DomainModel.RegisterDevice;

    /// <summary>
    /// The device registration configuration info.
    /// </summary>
    [DataContract(Name = "deviceRegistrationInfo")]
    public class DeviceRegistrationConfigurationInfo
    {
        /// <summary>
        /// Gets or sets a value indicating whether is direct.
        /// </summary>
        [DataMember(Name = "isDirect")]
        public bool IsDirect { get; set; }

        /// <summary>
        /// Gets or sets direct registration info.
        /// </summary>
        [DataMember(Name = "directRegistrationInfo")]
        public DirectRegistrationConfiguration DirectRegistrationInfo { get; set; }
    }
}

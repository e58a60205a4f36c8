namespace VELRITIX.Utility.DomainModel.AutomaticConfiguration
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents the save automatic configuration request.
    /// </summary>
    [DataContract(Name = "saveAutomaticConfigurationRequest")]
    public class SaveAutomaticConfigurationRequest
    {
        /// <summary>
        /// Gets or sets the device ids.
        /// </summary>
        [DataMember(Name = "deviceIds")]
        public string[] DeviceIds { get; set; }

        /// <summary>
        /// Gets or sets the automatic configuration template <see cref="AutomaticConfigurationTemplate"/>.
        /// </summary>
        [DataMember(Name = "completeConfigurationModel")]
        public AutomaticConfigurationTemplate CompleteConfigurationModel { get; set; }
    }
}

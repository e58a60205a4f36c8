namespace VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    using System.Runtime.Serialization;
    using VELRITIX.Utility.DomainModel.Restart.Enums;

    /// <summary>
    /// The device restart configuration info.
    /// </summary>
    [DataContract(Name = "deviceRestartConfigurationInfo")]
    public class DeviceRestartConfigurationInfo
    {
        /// <summary>
        /// Gets or sets device restart.
        /// </summary>
        [DataMember(Name = "deviceRestart")]
        public RestartType DeviceRestart { get; set; }
    }
}

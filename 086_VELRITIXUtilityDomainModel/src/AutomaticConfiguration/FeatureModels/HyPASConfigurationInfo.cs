namespace VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    using System.Runtime.Serialization;
    using VELRITIX.Utility.DomainModel.HyPASApplications;

    /// <summary>
    /// The hyPAS configuration info.
    /// </summary>
    [DataContract(Name = "hyPASConfigurationInfo")]
    public class HyPASConfigurationInfo
    {
        /// <summary>
        /// Gets or sets hyPAS model.
        /// </summary>
        [DataMember(Name = "hyPASModel")]
        public HyPASApplicationTaskModel HyPASModel { get; set; }
    }
}

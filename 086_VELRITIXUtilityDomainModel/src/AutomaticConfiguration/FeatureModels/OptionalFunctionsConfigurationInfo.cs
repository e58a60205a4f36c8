using VELRITIX.Utility.DomainModel.Device.OptionalFunctions;

namespace VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// The optional functions configuration info.
    /// </summary>
    [DataContract(Name = "optionalFunctionsConfigurationInfo")]
    public sealed class OptionalFunctionsConfigurationInfo
    {
        /// <summary>
        /// Gets or sets activation info.
        /// </summary>
        [DataMember(Name = "activationInfo")]
        public List<ActivationInfo> ActivationInfo { get; set; }
    }
}

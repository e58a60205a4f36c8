namespace VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    using System.Runtime.Serialization;
    using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
    using Microsoft.AspNetCore.Mvc;

    /// <summary>
    /// The device users configuration info.
    /// </summary>
    [DataContract(Name = "deviceUsersConfigurationInfo")]
    public class DeviceUsersConfigurationInfo
    {
        /// <summary>
        /// Gets or sets submit model.
        /// </summary>
        [DataMember(Name = "submitModel")]
        [FromForm(Name = "submitModel")]
        public SubmitModel SubmitModel { get; set; }

        /// <summary>
        /// Gets or sets merge preference.
        /// </summary>
        [DataMember(Name = "mergePreference")]
        [FromForm(Name = "mergePreference")]
        public MergePreference MergePreference { get; set; }
    }
}

namespace VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using VELRITIX.Utility.DomainModel.AutomaticConfiguration.Constants;
    using VELRITIX.Utility.DomainModel.FirmwareUpgrade;

    /// <summary>
    /// The firmware upgrade configuration info.
    /// </summary>
    [DataContract(Name = "FirmwareUpgradeConfigurationInfo")]
    public class FirmwareUpgradeConfigurationInfo
    {
        /// <summary>
        /// Gets or sets package id.
        /// </summary>
        [DataMember(Name = "packageId")]
        public string PackageId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to upgrade devices in a conflicting status.
        /// </summary>
        [DataMember(Name = "upgradeConflictedDevices")]
        public bool UpgradeConflictedDevices { get; set; }

        /// <summary>
        /// Gets or sets skipped device ids.
        /// </summary>
        [DataMember(Name = "skippedConflictedDeviceIds")]
        public IEnumerable<string> SkippedConflictedDeviceIds { get; set; }

        /// <summary>
        /// Gets or sets firmware upgrade info.
        /// </summary>
        [DataMember(Name = "firmwareUpgradeInfo")]
        public FirmwareUpgradeInfo FirmwareUpgradeInfo { get; set; }
    }
}

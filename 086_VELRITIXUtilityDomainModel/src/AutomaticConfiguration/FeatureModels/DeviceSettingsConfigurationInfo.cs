namespace VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
    using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
    using Microsoft.AspNetCore.Mvc;

    /// <summary>
    /// The device settings configuration info.
    /// </summary>
    [DataContract(Name = "deviceSettingsConfigurationInfo")]
    [Bind(include: new[] { "DeviceSetting" })]
    public class DeviceSettingsConfigurationInfo
    {
        /// <summary>
        /// Gets or sets device setting.
        /// </summary>
        [DataMember(Name = "deviceSetting")]
        public DeviceSettingsValues DeviceSetting { get; set; }

        /// <summary>
        /// Gets or sets additional settings.
        /// </summary>
        [DataMember(Name = "additionalSettings")]
        public Dictionary<int, string> AdditionalSettings { get; set; }

        /// <summary>
        /// Gets or sets constrains.
        /// </summary>
        [DataMember(Name = "constrains")]
        public Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues> Constrains { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is restart automatic.
        /// </summary>
        [DataMember(Name = "isRestartAutomatic")]
        public bool? IsRestartAutomatic { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether device settings values from one device should be used.
        /// </summary>
        [DataMember(Name = "isFromSourceFile")]
        public bool IsFromSourceFile { get; set; }
    }
}

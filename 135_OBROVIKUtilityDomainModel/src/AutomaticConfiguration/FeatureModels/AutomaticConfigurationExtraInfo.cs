/*
 * Holds nine flags, each telling whether one kind of information is included. They serialize under
 * the camel-case names in the attributes. All of them are plain bools, so a flag missing from the
 * input stays false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    /// <summary>
    /// Automatic configuration extra info.
    /// </summary>
    [DataContract(Name = "automaticConfigurationExtraInfo")]
    public class AutomaticConfigurationExtraInfo
    {
        /// <summary>
        /// "Addressbook" is one word in both the property and its serialized name, so clients must
        /// send "includesAddressbookInfo" exactly.
        /// </summary>
        [DataMember(Name = "includesAddressbookInfo")]
        public bool IncludesAddressbookInfo { get; set; }

        [DataMember(Name = "includesCertificateInfo")]
        public bool IncludesCertificateInfo { get; set; }

        [DataMember(Name = "includesDeviceControlInfo")]
        public bool IncludesDeviceControlInfo { get; set; }

        [DataMember(Name = "includesDeviceSettingsInfo")]
        public bool IncludesDeviceSettingsInfo { get; set; }

        [DataMember(Name = "includesFirmwareInfo")]
        public bool IncludesFirmwareInfo { get; set; }

        [DataMember(Name = "includesHyPasInfo")]
        public bool IncludesHyPasInfo { get; set; }

        [DataMember(Name = "includesJobSettingsInfo")]
        public bool IncludesJobSettingsInfo { get; set; }

        [DataMember(Name = "includesRegistrationInfo")]
        public bool IncludesRegistrationInfo { get; set; }

        [DataMember(Name = "includesRestartInfo")]
        public bool IncludesRestartInfo { get; set; }
    }
}

/*
 * Carries whether a device supports fax and which settings UI sections it supports, each section
 * key mapped to its values object; the dictionary allows only one entry per section.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using VELRITIX.Utility.DomainModel.JobAccounting.Properties;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Responses
{
    public class DeviceAccountSettingsConstraints
    {
        #region Properties
        [DataMember(Name = "isFaxSupported")]
        public bool IsFaxSupported { get; set; }
        [DataMember(Name = "supportedSections")]
        public Dictionary<DeviceAccountSettingsUISection, DeviceAccountSettingsSectionValues> SupportedSections { get; set; }
        #endregion
    }
}

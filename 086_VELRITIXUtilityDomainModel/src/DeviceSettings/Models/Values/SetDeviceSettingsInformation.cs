using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values
{
    /// <summary>
    /// Parameters of a set-device-settings operation: the values to write and how to apply them.
    /// </summary>
    [DataContract(Name = "setDeviceSettingsInformation")]
    public class SetDeviceSettingsInformation
    {
        [DataMember(Name = "values")]
        public DeviceSettingsValues Values { get; set; }

        [DataMember(Name = "additionalSettings")]
        public Dictionary<int, string> AdditionalSettings { get; set; }

        /// <summary>
        /// Whether the device may be restarted automatically when a setting needs it.
        /// </summary>
        [DataMember(Name = "isRestartAutomatic")]
        public bool? IsRestartAutomatic { get; set; }

        [DataMember(Name = "isFromSourceFile")]
        public bool IsFromSourceFile { get; set; }

        /// <summary>
        /// Device the values were copied from, when they are replicated.
        /// </summary>
        [DataMember(Name = "sourceDeviceId")]
        public string SourceDeviceId { get; set; }

        /// <summary>
        /// Whether check box settings are reset before the values are written.
        /// </summary>
        [DataMember(Name = "resetCheckBoxValue")]
        public bool ResetCheckBoxValue { get; set; }
    }
}

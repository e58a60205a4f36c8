using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using VELRITIX.Utility.DomainModel.Device.Enums;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// device properties row
    /// </summary>
    [DataContract (Name = "row")]
    public class PropertyRow
    {
        /// <summary>
        /// id of the device
        /// </summary>
        [Required]
        [DataMember (Name = "deviceId")]
        public string DeviceId { get; set; }

        /// <summary>
        /// device properties 
        /// </summary>
        [DataMember(Name = "properties")]
        public Dictionary<DevicePropertiesEnum, string> Properties { get; set; }   
    }
}

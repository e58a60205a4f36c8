using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.DeviceList;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// Device properties row
    /// </summary>
    [DataContract(Name = "row")]
    public class DevicePropertyRow
    {
        /// <summary>
        /// Device ID
        /// </summary>
        [Required]
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }
        /// <summary>
        /// Properties data dictionery
        /// </summary>
        [DataMember(Name = "properties")]
        public Dictionary<ColumnsTypes, string> Properties { get; set; }
    }
}

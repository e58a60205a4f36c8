using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// Network connection params
    /// </summary>
    [DataContract (Name =  "networkInterfaceConnectionSettings")]
    public class NetworkInterfaceSettings:DeviceConnectionParams
    {
        /// <summary>
        /// Gets or sets the Mac address.
        /// </summary>
        [Required]
        [DataMember (Name = "macAddress")]
        public string MacAddress { get; set; }

        /// <summary>
        /// Gets or sets the IpAddress.
        /// </summary>
        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }

        /// <summary>
        /// IsUsed
        /// </summary>
        [Required]
        [DataMember(Name = "isUsed")]
        public bool IsUsed { get; set; }

        /// <summary>
        /// string format
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The output includes the base class text, so whatever DeviceConnectionParams.ToString
            // returns will end up in any log that prints this object. IpAddress is optional and
            // may be null; null interpolates as an empty string, so the line reads "IpAddress - ,"
            // rather than throwing an exception.
            return $"IsUsed - {IsUsed}, MacAddress - {MacAddress}, IpAddress - {IpAddress}, { base.ToString() }";
        }
    }
}

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceList
{
    /// <summary>
    /// Defines params to restore a single or many devices.
    /// </summary>
    [DataContract(Name = "includeDevicePrams")]
    public class IncludeDeviceParams
    {
        /// <summary>
        /// Same shape as DeleteDeviceParams, but used for restoring devices rather than deleting
        /// them.
        /// </summary>
        private IEnumerable<string> deviceIds;
        private string user;

        /// <summary>
        /// No parameterless constructor is declared, so this type can only be built through this
        /// constructor; neither argument is checked.
        /// </summary>
        public IncludeDeviceParams(IEnumerable<string> deviceIds, string user)
        {
            this.DeviceIds = deviceIds;
            this.User = user;
        }

        /// <summary>
        /// Gets or sets an ids of the devices to restore.
        /// </summary>
        [Required]
        [DataMember(Name = "deviceIds")]
        public IEnumerable<string> DeviceIds { get { return this.deviceIds; } set { this.deviceIds = value; } }

        /// <summary>
        /// Gets or sets or sets an user who restores the device.
        /// </summary>
        [DataMember(Name = "user")]
        public string User { get { return this.user; } set { this.user = value; } }
    }
}

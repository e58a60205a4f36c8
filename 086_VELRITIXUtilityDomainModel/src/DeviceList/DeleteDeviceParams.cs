using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceList
{
    /// <summary>
    /// Defines params to delete a single or many devices.
    /// </summary>
    [DataContract(Name = "deleteDevicePrams")]
    public class DeleteDeviceParams
    {
        /// <summary>
        /// Backing fields for the properties below; the DataMember attributes sit on the
        /// properties, so the JSON names come from there.
        /// </summary>
        private IEnumerable<string> deviceIds;
        private string user;

        /// <summary>
        /// No parameterless constructor is declared, so this type can only be built through this
        /// constructor; neither argument is checked, and null ids are stored as given.
        /// </summary>
        public DeleteDeviceParams(IEnumerable<string> deviceIds, string user)
        {
            this.DeviceIds = deviceIds;
            this.User = user;
        }

        /// <summary>
        /// Gets or sets an ids of the devices to delete.
        /// </summary>
        [Required]
        [DataMember(Name = "deviceIds")]
        public IEnumerable<string> DeviceIds { get { return this.deviceIds; } set { this.deviceIds = value; } }

        /// <summary>
        /// Gets or sets or sets an user who deletes the device.
        /// </summary>
        [DataMember(Name = "user")]
        public string User { get { return this.user; } set { this.user = value; } }
    }
}

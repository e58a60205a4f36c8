/*
 * Describes one device as seen by a firmware upgrade, with its id, model, serial number, address
 * and description plus its firmware comparison status, all serialized under the contract name
 * deviceInfo.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.FirmwareUpgrade
{
    [DataContract(Name = "deviceInfo")]
    public class FirmwareUpgradeDeviceInfoWithStatus
    {
        #region Properties

        /// <summary>
        /// Required is checked only by DataAnnotations validation; data-contract serialization
        /// itself does not enforce it.
        /// </summary>
        [Required]
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "firmwareComparisonStatus")]
        public FirmwareComparisonStatus FirmwareComparisonStatus { get; set; }

        #endregion
    }
}

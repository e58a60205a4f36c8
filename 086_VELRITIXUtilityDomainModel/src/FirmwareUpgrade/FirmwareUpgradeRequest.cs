/*
 * Extends the scheduled task UI request with the target devices, the firmware package and a risk
 * acknowledgement flag, serialized under the contract name taskRequest.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskUi;

namespace VELRITIX.Utility.DomainModel.FirmwareUpgrade
{
    [DataContract(Name = "taskRequest")]
    public class FirmwareUpgradeRequest : ScheduleTaskUiRequest
    {
        #region Properties

        [DataMember(Name = "deviceIds")]
        public string[] DeviceIds { get; set; }

        /// <summary>
        /// Required takes effect only under DataAnnotations validation; DeviceIds carries no such
        /// mark and may be null.
        /// </summary>
        [Required]
        [DataMember(Name = "packageId")]
        public string PackageId { get; set; }

        [DataMember(Name = "acknowledgeRisks")]
        public bool AcknowledgeRisks { get; set; }

        #endregion
    }
}

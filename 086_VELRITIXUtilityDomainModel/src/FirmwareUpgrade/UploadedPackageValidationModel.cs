/*
 * Data-contract model naming an uploaded firmware package and its targets, given either as device
 * ids or as a view id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.FirmwareUpgrade
{
    [DataContract(Name = "uploadedPackageValidationModel")]
    public class UploadedPackageValidationModel
    {
        [DataMember(Name = "packageId")]
        public string PackageId { get; set; }
        [DataMember(Name = "targetDevices")]
        public IReadOnlyCollection<string> DeviceIds { get; set; }
        [DataMember(Name ="targetView")]
        public int ViewId { get; set; }

        public bool IsValid()
        {
            // PackageId is not checked. An empty or null device list with ViewId 0 gives false,
            // while a positive ViewId alone is enough.
            return (DeviceIds != null && DeviceIds.Any()) || ViewId > 0;
        }

    }
}

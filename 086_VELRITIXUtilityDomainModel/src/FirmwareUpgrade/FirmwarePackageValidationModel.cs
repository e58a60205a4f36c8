/*
 * Holds the target of a firmware package operation, either a set of device ids or a view id, and
 * can check that at least one target is given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.FirmwareUpgrade
{
    [DataContract(Name = "firmwarePackageValidationModel")]
    public class FirmwarePackageValidationModel
    {
        #region Properties

        [DataMember(Name = "packageId")]
        public string PackageId { get; set; }

        /// <summary>
        /// On the wire this is targetDevices, not deviceIds, so clients must use that name.
        /// </summary>
        [DataMember(Name = "targetDevices")]
        public IReadOnlyCollection<string> DeviceIds { get; set; }

        [DataMember(Name = "targetView")]
        public int ViewId { get; set; }

        #endregion

        #region Method

        /// <summary>
        /// True when DeviceIds holds at least one id or ViewId is positive; for example null ids
        /// with ViewId 3 passes, while an empty list with ViewId 0 fails.
        /// </summary>
        public bool IsValid()
        {
            return (DeviceIds != null && DeviceIds.Any()) || ViewId > 0;
        }

        #endregion
    }
}

/*
 * Serializable request that pairs a list of device ids with the applications to deactivate.
 * DeactivateHypasApplication has no device id of its own, so the devices are taken only from
 * DeviceIds.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// The HyPAS deactivation request.
    /// </summary>
    [DataContract(Name = "hyPASDeactivateRequest")]
    public class HyPASDeactivateRequest
    {
        #region Field

        /// <summary>
        /// The array is stored as given and may be null.
        /// </summary>
        private string[] deviceIds;
        private IEnumerable<DeactivateHypasApplication> deactivateApplications;

        #endregion

        #region Property

        [DataMember(Name = "deviceIds")]
        public string[] DeviceIds
        {
            get { return deviceIds; }
            set { deviceIds = value; }
        }

        [DataMember(Name = "deactivateApplications")]
        public IEnumerable<DeactivateHypasApplication> DeactivateApplications
        {
            get { return deactivateApplications; }
            set { deactivateApplications = value; }
        }
        #endregion
    }
}

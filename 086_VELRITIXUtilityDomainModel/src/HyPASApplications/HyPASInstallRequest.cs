/*
 * Serializable request that pairs target device ids with ActivateApplicationInfo records;
 * HypasInstallData carries one as its InstallData. Each record also has its own DeviceId through
 * ApplicationInfo, so devices can appear in both places. This class does not reconcile the two.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// The HyPAS installation request.
    /// </summary>
    [DataContract(Name = "hyPASInstallRequest")]
    public class HyPASInstallRequest
    {
        #region Field

        private string[] deviceIds;
        private IEnumerable<ActivateApplicationInfo> activateApplicationRecords;

        #endregion

        #region Property

        [DataMember(Name = "deviceIds")]
        public string[] DeviceIds
        {
            get { return deviceIds; }
            set { deviceIds = value; }
        }

        [DataMember(Name = "activateApplicationRecords")]
        public IEnumerable<ActivateApplicationInfo> ActivateApplicationRecords
        {
            get { return activateApplicationRecords; }
            set { activateApplicationRecords = value; }
        }
        #endregion
    }
}

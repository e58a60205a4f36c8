using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Contains a parameters for the HyPAS applications upgrades task. 
    /// </summary>
    [DataContract(Name = "upgradeParameters")]
    public class UpgradeParameters
    {
        #region Fields

        /// <summary>
        /// A null list and an empty list both mean that no package is named.
        /// </summary>
        private IEnumerable<string> packageIds;
        private bool isSingleSet;

        #endregion

        #region Constructor

        /// <summary>
        /// The parameterless constructor leaves PackageIds null and IsSingleSet false.
        /// </summary>
        public UpgradeParameters()
        {

        }
        public UpgradeParameters(IEnumerable<string> packageIds)
        {
            // IsSingleSet is not set here, so it stays false unless assigned.
            this.PackageIds = packageIds;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a list of IDs's applications to upgrade.
        /// </summary>
        [DataMember(Name = "packageIds")]
        public IEnumerable<string> PackageIds
        {
            get { return packageIds; }
            set { packageIds = value; }
        }
        /// <summary>
        /// True - one license for one application,
        /// false - one license for all applications.
        /// </summary>
        [DataMember (Name = "isSingleSet")]
        public bool IsSingleSet
        {
            get { return isSingleSet; }
            set { isSingleSet = value; }
        }

        #endregion
    }
}

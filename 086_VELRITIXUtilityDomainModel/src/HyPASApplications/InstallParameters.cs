using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Contains a parameters for the HyPAS applications installs task. 
    /// </summary>
    [DataContract(Name = "installParameters")]
    public class InstallParameters
    {
        #region Fields

        /// <summary>
        /// Both sequences are held by reference and may be lazy, so they are enumerated wherever
        /// they are read.
        /// </summary>
        private IEnumerable<HyPASApplicationInfo> packages;
        private bool isActivate;
        private IEnumerable<ActivateApplicationInfo> activateApplicationRecords;
        private bool isSingleSet;
        #endregion

        #region Constructor

        /// <summary>
        /// The parameterless constructor is kept for serializers and object initializers.
        /// </summary>
        public InstallParameters()
        {
        }
        public InstallParameters(IEnumerable<HyPASApplicationInfo> packages)
        {
            this.Packages = packages;
        }

        /// <summary>
        /// IsSingleSet is not set by any constructor and stays false unless assigned.
        /// </summary>
        public InstallParameters(IEnumerable<HyPASApplicationInfo> packages, bool isActivate, IEnumerable<ActivateApplicationInfo> activateApplicationInfo)
        {
            this.Packages = packages;
            this.IsActivate = isActivate;
            // The activation records are used only when IsActivate is true.
            this.ActivateApplicationRecords = activateApplicationInfo;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a list a application to install on devices.
        /// </summary>
        [DataMember(Name = "packages")]
        public IEnumerable<HyPASApplicationInfo> Packages
        {
            get { return packages; }
            set { packages = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether to activate after installation.
        /// </summary>
        [DataMember(Name = "isActivate")]
        public bool IsActivate
        {
            get { return isActivate; }
            set { isActivate = value; }
        }

        /// <summary>
        /// Gets or sets a list of attributes to activate applications.
        /// </summary>
        [DataMember (Name = "activateApplicationRecords")]
        public IEnumerable<ActivateApplicationInfo> ActivateApplicationRecords
        {
            get { return activateApplicationRecords; }
            set { activateApplicationRecords = value; }
        }

        /// <summary>
        /// True - one license for one application,
        /// false - one license for all applications.
        /// </summary>
        [DataMember (Name = "isSingleSet")]
        public bool IsSingleSet
        {
            // False means one license covers every application in the request.
            get { return isSingleSet; }
            set { isSingleSet = value; }
        }
        #endregion
    }
}

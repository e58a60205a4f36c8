using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Container for for the HyPAS install parameters operation.
    /// </summary>
    [DataContract(Name = "hypasInstallData")]
    public class HypasInstallData
    {
        #region Fields

        /// <summary>
        /// Used as the name of the scheduled job.
        /// </summary>
        private string taskName;
        private bool isActivate;
        private IEnumerable<HyPASApplicationInfo> packages;
        /// <summary>
        /// Holds the target devices and activation records for the packages listed above.
        /// </summary>
        private HyPASInstallRequest installData;

        #endregion

        #region Properties

        /// <summary>
        /// The name of the scheduler job.
        /// </summary>
        [DataMember(Name = "taskName")]
        public string TaskName
        {
            get { return taskName; }
            set { taskName = value; }
        }

        /// <summary>
        /// This parameter is used to activate the HyPAS after the installation.
        /// </summary>
        [DataMember(Name = "isActivate")]
        public bool IsActivate
        {
            get { return isActivate; }
            // Activation records are expected in InstallData when this flag is set.
            set { isActivate = value; }
        }

        /// <summary>
        /// A package list to install.
        /// </summary>
        [DataMember(Name = "packages")]
        public IEnumerable<HyPASApplicationInfo> Packages
        {
            get { return packages; }
            set { packages = value; }
        }

        /// <summary>
        /// Install data.
        /// </summary>
        [DataMember(Name = "installData")]
        public HyPASInstallRequest InstallData
        {
            get { return installData; }
            set { installData = value; }
        }

        #endregion
    }
}

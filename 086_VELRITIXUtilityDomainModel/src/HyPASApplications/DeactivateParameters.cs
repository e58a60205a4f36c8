using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Contains a parameters for the HyPAS applications deactivation task. 
    /// </summary>
    [DataContract(Name = "deactivateParameters")]
    public class DeactivateParameters
    {
        #region Fields

        /// <summary>
        /// The field is named applications, but it is serialized as deactivateApplicationRecords.
        /// </summary>
        private IEnumerable<DeactivateHypasApplication> applications;
        private bool uninstallOption;
        private bool isSingleSet;
        #endregion

        #region Constructor

        public DeactivateParameters()
        {
        }

        /// <summary>
        /// Delegates with uninstallOption false, so deactivation alone does not uninstall.
        /// </summary>
        public DeactivateParameters(IEnumerable<DeactivateHypasApplication> applications) : this(applications, false)
        {

        }

        public DeactivateParameters(IEnumerable<DeactivateHypasApplication> applications, bool uninstallOption)
        {
            this.DeactivateApplicationRecords = applications;
            // IsSingleSet is not set by any constructor and stays false.
            this.UninstallOption = uninstallOption;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a list of HyPAS applications to deactivate
        /// </summary>
        [DataMember(Name = "deactivateApplicationRecords")]
        [Required]
        public IEnumerable<DeactivateHypasApplication> DeactivateApplicationRecords
        {
            get { return applications; }
            set { applications = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to uninstall after deactivation.
        /// </summary>
        [DataMember(Name ="uninstallOption")]
        public bool UninstallOption
        {
            get { return uninstallOption; }
            set { uninstallOption = value; }
        }

        /// <summary>
        /// True - one license for one application,
        /// false - one license for all applications.
        /// </summary>
        [DataMember(Name = "isSingleSet")]
        public bool IsSingleSet
        {
            get { return isSingleSet; }
            set { isSingleSet = value; }
        }

        #endregion
    }
}

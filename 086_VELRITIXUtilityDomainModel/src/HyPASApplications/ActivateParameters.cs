using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Contains a parameters for the HyPAS applications activation task. 
    /// </summary>
    [DataContract(Name = "activateParameters")]
    public class ActivateParameters
    {
        #region Fields

        /// <summary>
        /// Required makes validation fail on a null list; an empty list still passes.
        /// </summary>
        private IEnumerable<ActivateApplicationInfo> activateApplicationRecords;
        private bool isSingleSet;

        #endregion

        #region Constructor

        /// <summary>
        /// The parameterless constructor leaves the records null, which fails validation.
        /// </summary>
        public ActivateParameters()
        {

        }

        public ActivateParameters(IEnumerable<ActivateApplicationInfo> activateApplicationRecords)
        {
            // IsSingleSet keeps its default of false.
            this.ActivateApplicationRecords = activateApplicationRecords;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a list of attributes to activate applications.
        /// </summary>
        [DataMember(Name = "activateApplicationRecords")]
        [Required]
        public IEnumerable<ActivateApplicationInfo> ActivateApplicationRecords
        {
            get { return activateApplicationRecords; }
            set { activateApplicationRecords = value; }
        }

        /// <summary>
        /// True - one license for one application,
        /// false - one license for all applications.
        /// </summary>
        [DataMember ( Name = "isSingleSet")]
        public bool IsSingleSet
        {
            get { return isSingleSet; }
            set { isSingleSet = value; }
        }
        #endregion
    }
}

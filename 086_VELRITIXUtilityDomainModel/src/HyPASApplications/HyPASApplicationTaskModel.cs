/*
 * Serializable task settings that group four optional parameter sets: install, upgrade, activate
 * and deactivate. Nothing here requires exactly one of them to be set. Code reading the model has
 * to check each property for null to see which operations it asks for. Each parameter class has
 * its own IsSingleSet flag, so the license mode is decided per operation.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Contains a model of SCX task.
    /// </summary>
    [DataContract(Name = "hyPASApplicationTaskModel")]
    public class HyPASApplicationTaskModel
    {
        #region Fields

        /// <summary>
        /// These fields hold references to the parameter objects as assigned. Changes made to those
        /// objects afterwards show through this model.
        /// </summary>
        private InstallParameters installParameters;
        private UpgradeParameters upgradeParameters;
        private ActivateParameters activateParameters;
        private DeactivateParameters deactivateParameters;
        #endregion

        #region Properties
        /// <summary>
        /// Installs parameters.
        /// </summary>
        [DataMember(Name = "installParameters")]
        public InstallParameters InstallParameters
        {
            get { return installParameters; }
            set { installParameters = value; }
        }
        /// <summary>
        /// Upgrade parameters.
        /// </summary>
        [DataMember(Name = "upgradeParameters")]
        public UpgradeParameters UpgradeParameters
        {
            get { return upgradeParameters; }
            set { upgradeParameters = value; }
        }

        /// <summary>
        /// Activaties parameters.
        /// </summary>
        [DataMember(Name = "activateParameters")]
        public ActivateParameters ActivateParameters
        {
            get { return activateParameters; }
            set { activateParameters = value; }
        }

        /// <summary>
        /// Deactivates parameters.
        /// </summary>
        [DataMember(Name = "deactivateParameters")]
        public DeactivateParameters DeactivateParameters
        {
            get { return deactivateParameters; }
            set { deactivateParameters = value; }
        }

        #endregion
    }
}

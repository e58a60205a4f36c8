/*
 * Counts HyPAS lifecycle actions as separate long tallies: installs, activations, combined
 * install-and-activate actions, deactivations and uninstalls.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.HyPAS
{
    [DataContract(Name = "hyPASMaintenanceInformation")]
    public class HyPASMaintenanceInformation
    {
        [DataMember(Name = "installationCount")]
        public long InstallationCount { get; set; }

        [DataMember(Name = "activationCount")]
        public long ActivationCount { get; set; }

        /// <summary>
        /// Kept apart from InstallationCount and ActivationCount. Nothing in this class adds one
        /// count into another.
        /// </summary>
        [DataMember(Name = "installAndActivateCount")]
        public long InstallAndActivateCount { get; set; }

        [DataMember(Name = "deactivationCount")]
        public long DeactivationCount { get; set; }

        [DataMember(Name = "uninstallationCount")]
        public long UninstallationCount { get; set; }
    }
}

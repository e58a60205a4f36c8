/*
 * Serializable descriptor of one application package: a package id plus the application's id, name
 * and version. InstallParameters and HypasInstallData use it for their Packages lists. No member
 * carries [Required], so any of them can be null after deserialization.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Contains a HyPAS application's information.
    /// </summary>
    [DataContract(Name = "hypasApplicationInfo")]
    public class HyPASApplicationInfo
    {
        #region Fields

        /// <summary>
        /// The package id is held apart from applicationId, so the two values can differ.
        /// </summary>
        private string packageId;
        private string applicationId;
        private string applicationName;
        private string applicationVersion;

        #endregion

        #region Properties

        [DataMember(Name = "packageId")]
        public string PackageId
        {
            get { return packageId; }
            set { packageId = value; }
        }

        [DataMember(Name = "applicationId")]
        public string ApplicationId
        {
            get { return applicationId; }
            set { applicationId = value; }
        }

        [DataMember(Name = "applicationName")]
        public string ApplicationName
        {
            get { return applicationName; }
            set { applicationName = value; }
        }

        [DataMember(Name = "applicationVersion")]
        public string ApplicationVersion
        {
            get { return applicationVersion; }
            set { applicationVersion = value; }
        }

        #endregion
    }
}

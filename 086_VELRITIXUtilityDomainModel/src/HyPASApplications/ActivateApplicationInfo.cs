using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Used to activate a specific HyPAS application.
    /// </summary>
    [DataContract(Name= "activateApplicationInfo")]
    public sealed class ActivateApplicationInfo : ApplicationInfo
    {
        #region Fields

        /// <summary>
        /// The license key is left out of ToString, so it never appears in that text.
        /// </summary>
        private string licenseKey;
        private HyPASLicenseType licenseType;

        #endregion

        #region Properties

        [DataMember(Name = "licenseKey")]
        public string LicenseKey
        {
            get { return licenseKey; }
            set { licenseKey = value; }
        }

        /// <summary>
        /// This value belongs to this single activation and is separate from the license type shown
        /// on HyPASApplication.
        /// </summary>
        [DataMember(Name = "licenseType")]
        public HyPASLicenseType LicenseType
        {
            get { return licenseType; }
            set { licenseType = value; }
        }
        #endregion

        #region Methods.Overrided
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            return $"[DeviceId=\"{DeviceId}\", ApplicationId=\"{ApplicationId}\", LicenseType=\"{LicenseType}\"]";
        }
        #endregion
    }
}

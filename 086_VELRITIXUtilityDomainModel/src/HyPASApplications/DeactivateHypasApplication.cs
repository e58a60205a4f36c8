using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Contains deactivation information for a HyPAS application.
    /// </summary>
    [DataContract]
    public sealed class DeactivateHypasApplication
    {
        #region Fields

        /// <summary>
        /// The class has a DataContract attribute, so DataMember names take effect under
        /// serializers that honour them.
        /// </summary>
        private string applicationId;
        private string applicationName;
        private string applicationVersion;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets an application identifier.
        /// </summary>
        [DataMember (Name = "applicationId")]
        [Required]
        public string ApplicationId
        {
            // Required is checked only where DataAnnotations validation is run.
            get { return applicationId; }
            set { applicationId = value; }
        }
        /// <summary>
        /// Gets or sets an application name.
        /// </summary>
        [DataMember(Name = "applicationName")]
        public string ApplicationName
        {
            get { return applicationName; }
            set { applicationName = value; }
        }
        /// <summary>
        /// Gets or sets an application version
        /// </summary>
        [DataMember(Name = "applicationVersion")]
        public string ApplicationVersion
        {
            get { return applicationVersion; }
            set { applicationVersion = value; }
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
            // Null values appear as empty text, for example "ID = 7,  name =  version =".
            return $"HyPAS deactivation information: ID = {ApplicationId},  name = {ApplicationName} version = {ApplicationVersion}";
        }
        #endregion
    }
}

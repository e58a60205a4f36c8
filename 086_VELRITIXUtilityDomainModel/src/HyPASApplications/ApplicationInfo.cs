/*
 * Serializable record naming one application on one device, carried under camel-case wire names
 * fixed by the DataMember attributes. ActivateApplicationInfo derives from it and adds a license
 * key and type. DeviceId and ApplicationId carry [Required], but that is only checked when a
 * DataAnnotations validator runs over the object. The setters accept null, and deserialization can
 * leave either field unset.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// Provides information for the specified application for a specific device.
    /// </summary>
    [DataContract(Name = "applicationInfo")]
    public class ApplicationInfo
    {
        #region Fields

        private string deviceId;
        private string applicationId;
        private string applicationName;
        private string applicationVersion;

        #endregion

        #region Properties

        /// <summary>
        /// The wire name comes from Name, not from the property. Renaming the property keeps the
        /// serialized form, but editing Name breaks existing payloads.
        /// </summary>
        [DataMember(Name = "deviceId")]
        [Required]
        public string DeviceId
        {
            get { return deviceId; }
            set { deviceId = value; }
        }

        [DataMember(Name = "applicationId")]
        [Required]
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

        #region Methods.Overrided
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Only the two identifiers are printed. The result starts with a space and ends with a
            // semicolon, e.g. " Device ID = d1, application ID = a1;".
            return $" Device ID = {DeviceId}, application ID = {ApplicationId};";
        }
        #endregion
    }
}

namespace VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    using VELRITIX.Utility.DomainModel.CertificateManagement;
    using System.Runtime.Serialization;

    /// <summary>
    /// The certificate configuration info.
    /// </summary>
    [DataContract(Name = "certificateConfigurationInfo")]
    public class CertificateConfigurationInfo
    {
        /// <summary>
        /// Gets or sets import configuration.
        /// </summary>
        [DataMember(Name = "importConfiguration")]
        public ImportConfiguration ImportConfiguration { get; set; }

        /// <summary>
        /// Gets or sets delete configuration.
        /// </summary>
        [DataMember(Name = "deleteConfiguration")]
        public DeleteConfiguration DeleteConfiguration { get; set; }

        /// <summary>
        /// Gets or sets enroll configuration.
        /// </summary>
        [DataMember(Name = "enrollConfiguration")]
        public EnrollConfiguration EnrollConfiguration { get; set; }

        /// <summary>
        /// Gets or sets assign configuration.
        /// </summary>
        [DataMember(Name = "assignConfiguration")]
        public AssignConfiguration AssignConfiguration { get; set; }

        /// <summary>
        /// Gets or sets scep unenroll configuration.
        /// </summary>
        [DataMember(Name = "scepUnenrollment")]
        public ScepUnenrollmentType ScepUnenrollment { get; set; }

        /// <summary>
        /// Gets or sets the uid of the operation the certificate operations depend on.
        /// </summary>
        [DataMember(Name = "uid")]
        public string Uid { get; set; }
    }
}

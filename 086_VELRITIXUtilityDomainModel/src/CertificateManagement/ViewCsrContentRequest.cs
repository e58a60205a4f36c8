namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    using System.Runtime.Serialization;

    /// <summary>
    /// View Certificate Signing Request content.
    /// </summary>
    [DataContract(Name = "viewCsrContentRequest")]
    public class ViewCsrContentRequest : CertificateManagementTask
    {
        /// <summary>
        /// Gets or sets installation area.
        /// </summary>
        [DataMember(Name = "installationArea")]
        public string InstallationArea { get; set; }
    }
}

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Worker specific paramaters.
    /// </summary>
    [DataContract(Name = "viewCsrContentWorkerParams")]
    public class ViewCsrContentWorkerParams
    {
        /// <summary>
        /// Gets or sets installation area.
        /// </summary>
        [DataMember(Name = "installationArea")]
        public string InstallationArea { get; set; }
    }
}

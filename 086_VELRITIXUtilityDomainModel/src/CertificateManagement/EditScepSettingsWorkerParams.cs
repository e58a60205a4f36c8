using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Data contract for the EditScepSettings request params
    /// </summary>
    [DataContract(Name = "editScepSettingsWorkerParams")]
    public class EditScepSettingsWorkerParams
    {
        /// <summary>
        /// The installation area of the scep certificate
        /// </summary>
        [DataMember(Name = "installationArea")]
        public string InstallationArea { get; set; }

        /// <summary>
        /// The edited scep settings of the scep certificate
        /// </summary>
        [DataMember(Name = "scepServerSettings")]
        public ScepServerSettings ScepServerSettings { get; set; }
    }
}

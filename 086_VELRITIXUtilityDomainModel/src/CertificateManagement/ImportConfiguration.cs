using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Data contract for the ImportConfigurationparameters
    /// </summary>
    [DataContract(Name = "importMultipleCertificates")]
    public class ImportConfiguration
    {
        /// <summary>
        /// The list of certificate elements
        /// </summary>
        [DataMember(Name = "certificateElements")]
        [Required]
        public IEnumerable<ImportCertificateElement> CertificateElements { get; set; }

        /// <summary>
        /// The install slot information
        /// </summary>
        [DataMember(Name = "installAreaId")]
        public SelectedCertificateSlot InstallSlot { get; set; } = SelectedCertificateSlot.AutomaticSlotSelection;

        /// <summary>
        /// The assigned protocols information
        /// </summary>
        [DataMember(Name = "assignedProtocols")]
        public IEnumerable<AssignmentProtocolType> AssignedProtocols { get; set; }
    }
}

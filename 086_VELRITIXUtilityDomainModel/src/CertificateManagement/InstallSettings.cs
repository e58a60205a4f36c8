using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Data contract for the InstallSettings parameters
    /// </summary>
    public class InstallSettings
    {
        /// <summary>
        /// The id of the slot on which the installation should be performed.
        /// </summary>
        [DataMember(Name = "installAreaId")]
        public DeviceCertificateInstallationAreaType InstallSlot { get; set; }

        /// <summary>
        /// The assignment protocol types which would be used
        /// </summary>
        [DataMember(Name = "assignedProtocols")]
        public IEnumerable<AssignmentProtocolType> AssignedProtocols { get; set; }
    }
}

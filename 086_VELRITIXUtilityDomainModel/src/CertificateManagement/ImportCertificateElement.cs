using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Data contract for the ImportCertificateElement resource
    /// </summary>
    [DataContract]
    public class ImportCertificateElement
    {
        /// <summary>
        /// The view identifier. If it is NULL than certificate will be imported
        /// to all protocols
        /// </summary>
        [DataMember(Name = "viewId")]
        public int? ViewId { get; set; }

        /// <summary>
        /// The device identifier
        /// </summary>
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        /// <summary>
        /// The list of certificate targets
        /// </summary>
        [DataMember(Name = "certificateTargets")]
        [Required]
        public IEnumerable<CertificateTargetElement> CertificateTargets { get; set; }
    }
}

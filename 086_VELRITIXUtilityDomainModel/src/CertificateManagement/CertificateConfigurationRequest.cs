/*
 * Models an upload of a CSV configuration and a ZIP package, both ASP.NET Core form files marked
 * Required, plus the certificate type they concern.
 */
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
using Microsoft.AspNetCore.Http;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "certificateConfigurationRequest")]
    public class CertificateConfigurationRequest
    {
        [DataMember(Name = "csvConfiguration")]
        [Required]
        public IFormFile CsvConfiguration { get; set; }

        [DataMember(Name = "zipPackage")]
        [Required]
        public IFormFile ZipPackage { get; set; }

        /// <summary>
        /// Stays Device when no type is supplied.
        /// </summary>
        [DataMember(Name = "type")]
        public CertificateType Type { get; set; } = CertificateType.Device;
    }
}

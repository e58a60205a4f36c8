/*
 * Pairs a certificate id and password with the protocols to assign to it; all three serialized
 * members are marked Required.
 */
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "assignProtocolsForFile")]
    public class AssignProtocolsForFile
    {
        [DataMember(Name = "certificateId")]
        [Required]
        public string CertificateId { get; set; }

        [DataMember(Name = "password")]
        [Required]
        public string Password { get; set; }

        [DataMember(Name = "protocols")]
        [Required]
        public IEnumerable<AssignmentProtocolType> Protocols { get; set; }

        /// <summary>
        /// Left out of the data contract, so any value is set in code and never comes from
        /// serialization.
        /// </summary>
        [IgnoreDataMember]
        public string FileName { get; set; }
    }
}

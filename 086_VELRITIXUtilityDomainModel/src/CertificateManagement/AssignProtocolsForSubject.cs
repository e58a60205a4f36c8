/*
 * Pairs a certificate subject string with the protocols to assign to it; both members are marked
 * Required, so data annotation validation fails when either is left null.
 */
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "assignProtocolsForSubject")]
    public class AssignProtocolsForSubject
    {
        [DataMember(Name = "subject")]
        [Required]
        public string Subject { get; set; }

        [DataMember(Name = "protocols")]
        [Required]
        public IEnumerable<AssignmentProtocolType> Protocols { get; set; }
    }
}

/*
 * Pairs a certificate type with a subject string, serialized under the plural contract name
 * certificateSubjects.
 */
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "certificateSubjects")]
    public class CertificateSubject
    {
        [DataMember(Name = "type")]
        public CertificateType Type { get; set; }

        [DataMember(Name = "subject")]
        public string Subject { get; set; }
    }
}

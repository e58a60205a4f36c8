/*
 * Collects the subject fields of a certificate signing request, such as country, organization and
 * common name, plus subject alternative names and a key length.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "csrSettings")]
    public class CsrSettings
    {
        [DataMember(Name = "countryCode")]
        public string CountryCode { get; set; }

        [DataMember(Name = "stateProvince")]
        public string StateProvince { get; set; }

        [DataMember(Name = "localityName")]
        public string LocalityName { get; set; }

        [DataMember(Name = "organizationName")]
        public string OrganizationName { get; set; }

        [DataMember(Name = "organizationUnitName")]
        public string OrganizationUnitName { get; set; }

        [DataMember(Name = "commonName")]
        public string CommonName { get; set; }

        [DataMember(Name = "emailAddress")]
        public string EmailAddress { get; set; }

        /// <summary>
        /// A nested object that stays null when the serialized form omits it.
        /// </summary>
        [DataMember(Name = "subjectAlternativeNames")]
        public SubjectAlternativeNames SubjectAlternativeNames { get; set; }

        /// <summary>
        /// Stays zero unless set, and nothing in this type limits its range.
        /// </summary>
        [DataMember(Name = "keyLength")]
        public int KeyLength { get; set; }
    }
}

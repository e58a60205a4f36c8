/*
 * Lists the kinds of subject alternative name, numbered from 0 for NONE through 5 for FQDN.
 */
namespace VELRITIX.Utility.DomainModel.CertificateManagement.Enum;

public enum SubjectAlternativeNameType
{
    NONE = 0,
    DNS = 1,
    EMAIL = 2,
    IPV4 = 3,
    IPV6 = 4,
    FQDN = 5
}

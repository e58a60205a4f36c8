/*
 * Numbers the root certificate areas implicitly, so ROOT_n holds n-1, from 0 to 4.
 */
namespace VELRITIX.Utility.DomainModel.Device.Certificates.Enum;

public enum RootCertificateInstallationAreaType
{
    ROOT_1 = 0,
    ROOT_2,
    ROOT_3,
    ROOT_4,
    ROOT_5
}

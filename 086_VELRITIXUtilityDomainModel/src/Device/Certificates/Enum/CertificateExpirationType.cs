/*
 * Lists expiry kinds numbered 0 to 4. ROOT (3) is a separate value from RootCertificateExpires
 * (2).
 */
namespace VELRITIX.Utility.DomainModel.Device.Certificates.Enum;

public enum CertificateExpirationType
{
    None = 0,
    DeviceCertificateExpires = 1,
    RootCertificateExpires = 2,
    // Members the callers use.
    ROOT = 3,
    WILL_EXPIRE = 4
}

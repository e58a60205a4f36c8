/*
 * DEVICE_n holds n-1, from 0 to 4, and IEEE8021x takes the next value, 5.
 */
namespace VELRITIX.Utility.DomainModel.Device.Certificates.Enum;

public enum DeviceCertificateInstallationAreaType
{
    DEVICE_1 = 0,
    DEVICE_2,
    DEVICE_3,
    DEVICE_4,
    DEVICE_5,
    // Members the callers use.
    IEEE8021x = 5
}

/*
 * Lists certificate kinds starting at 1, so the value 0 has no name. ROOT is an alias of Root and
 * holds the same value, 2.
 */
namespace VELRITIX.Utility.DomainModel.CertificateManagement.Enum;

public enum CertificateType
{
    Device = 1,
    Root,
    // Members the callers use.
    Cer = 3,
    PEM = 4,
    Pfx = 5,
    SYSTEM_ROOT = 6,
    Untrusted = 7,
    ROOT = Root
}

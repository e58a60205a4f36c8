/*
 * Marks which protocols a certificate is assigned to, as flags with one bit per member from 1
 * (NONE) to 536870912. Values combine with |; for example, HTTPS_IPP | ESCL is 32 + 131072 =
 * 131104. No member is 0, so NONE is a set bit like any other, and an empty combination prints as
 * 0.
 */
using System;

namespace VELRITIX.Utility.DomainModel.Device.Certificates.Enum;

[Flags]
public enum AssignmentProtocolType
{
    NONE                        = 1,
    OtherProtocols              = 2,
    IEEE_802_1X                 = 4,
    DSM                         = 8,
    ThinPrint                   = 16,
    HTTPS_IPP                   = 32,
    EnhancedWSD                 = 64,
    IPSecRule1                  = 128,
    IPSecRule2                  = 256,
    IPSecRule3                  = 512,
    IPSecRule4                  = 1024,
    IPSecRule5                  = 2048,
    IPSecRule6                  = 4096,
    IPSecRule7                  = 8192,
    IPSecRule8                  = 16384,
    IPSecRule9                  = 32768,
    IPSecRule10                 = 65536,
    ESCL                        = 131072,
    WI_FI                       = 262144,
    REST                        = 524288,
    RFB_SSL                     = 1048576,
    ENHANCED_RFB_SSL            = 2097152,
    SYSLOG                      = 4194304,
    S_MIME                      = 8388608,
    // Members the callers use; the names newer callers give to existing protocols are aliases, so
    // Enum.GetValues lists those bits twice.
    CertificateArea = 16777216,
    HTTPSServer = 33554432,
    IPSec = 67108864,
    PaperJamRecovery = 134217728,
    /// <summary>
    /// SSL holds bit 2^28. After 2^29 only 2^30 remains free, because 2^31 does not fit the int
    /// underlying type.
    /// </summary>
    SSL = 268435456,
    Dsm = DSM,
    EnhancedVncOverSsl = ENHANCED_RFB_SSL,
    Escl = ESCL,
    RestOverSsl = REST,
    SMime = S_MIME,
    Syslog = SYSLOG,
    Thinprint = ThinPrint,
    THINPRINT = ThinPrint,
    VncOverSsl = RFB_SSL,
    Wifi = WI_FI,
    // Members the first-commit tests name.
    TLS_KeyManagercsrConsole = 536870912
}

/*
 * Lists device generations as bit flags, one bit each from SF (1) to Unsupported (4194304),
 * together with group masks such as WC2 = 4 | 8 = 12.
 */
using System;

namespace VELRITIX.Utility.DomainModel.Device.Enums;

[Flags]
public enum DeviceGeneration
{
    Unknown = 0,
    SF = 1,
    WC1 = 2,
    WC2Falcon3 = 4,
    WC2Stratos = 8,
    WC3Cassiopeia = 16,
    WC3Saturn = 32,

    WC2 = WC2Falcon3 | WC2Stratos,

    WC3 = WC3Cassiopeia | WC3Saturn,

    /// <summary>
    /// WC4 has the same bits as WC3 (48), so the two compare equal.
    /// </summary>
    WC4 = WC3Cassiopeia | WC3Saturn,

    RICOH = 64,

    GDI2 = 128,

    GDI3 = 256,

    /// <summary>
    /// All is 447; it leaves out RICOH (64) and every bit from 512 up, so All.HasFlag(RICOH) is
    /// false.
    /// </summary>
    All = SF | WC1 | WC2Falcon3 | WC2Stratos | WC3Cassiopeia | WC3Saturn | GDI2 | GDI3,
    // Members the callers use.
    Gdi1 = 512,
    Gdi4 = 1024,
    Gdi5 = 2048,
    Gen6 = 4096,
    GenPS2 = 8192,
    GenPT2X = 16384,
    Is10thGen = 32768,
    K3 = 65536,
    K5 = 131072,
    KX = 262144,
    Pr2 = 524288,
    Pr3 = 1048576,
    Pre5 = 2097152,
    Unsupported = 4194304,
    Gdi2 = GDI2,
    Gdi3 = GDI3,
    Generation256 = GDI3,
    None = Unknown

}

using System;

namespace VELRITIX.Utility.DomainModel.Device.Enums;

[Flags]
public enum DeviceGeneration
{
    /// <summary>
    /// Unknown is 0, so HasFlag(Unknown) is always true; test for it with == instead.
    /// </summary>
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
    /// WC4 has the same bits as WC3, so the two compare equal and ToString may print either name.
    /// </summary>
    WC4 = WC3Cassiopeia | WC3Saturn,

    RICOH = 64,

    GDI2 = 128,

    GDI3 = 256,

    /// <summary>
    /// All leaves out RICOH (64), so a RICOH value does not pass a test against All.
    /// </summary>
    All = SF | WC1 | WC2Falcon3 | WC2Stratos | WC3Cassiopeia | WC3Saturn | GDI2 | GDI3

}

using System;

namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// What an MPS device controller found a device to be; the flags combine.
    /// </summary>
    [Flags]
    public enum MpsDeviceStatus
    {
        None = 0x0,
        Mps = 0x1,
        Competitor = 0x2,
    }
}

/*
 * Names the eight single bits of a byte, Bit0 to Bit7, as the values 1 through 128 for masking.
 */
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.DeviceController
{
    public enum BitField
    {
        Bit0 = 1 << 0,
        Bit1 = 1 << 1,
        Bit2 = 1 << 2,
        Bit3 = 1 << 3,
        Bit4 = 1 << 4,
        Bit5 = 1 << 5,
        Bit6 = 1 << 6,
        Bit7 = 1 << 7,
    }
}

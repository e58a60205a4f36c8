/*
 * Reads kcprtMemoryDeviceUsedSize for ROM-type devices at the OptionalROMSocket location; unlike
 * the total operator, it carries property id 0.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class OptionalROMUsedOp : AnyMemorySizeOp
    {
        private static readonly int propertyId = 0;
        private static readonly int[] memoryLocation = new int[] { (int)Memory.MemoryLocation.OptionalROMSocket };
        private static readonly int memoryType = (int)Memory.MemoryType.ROM;

        public OptionalROMUsedOp() : base(propertyId, "kcprtMemoryDeviceUsedSize", memoryLocation, memoryType) { }
    }
}

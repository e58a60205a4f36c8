/*
 * Reads kcprtMemoryDeviceTotalSize for ROM-type devices at the OptionalROMSocket location and
 * exposes the value as property 5084.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class OptionalROMTotalOp : AnyMemorySizeOp
    {
        private static readonly int propertyId = 5084;
        private static readonly int[] memoryLocation = new int[] { (int)Memory.MemoryLocation.OptionalROMSocket };
        private static readonly int memoryType = (int)Memory.MemoryType.ROM;

        public OptionalROMTotalOp() : base(propertyId, "kcprtMemoryDeviceTotalSize", memoryLocation, memoryType) { }
    }
}

/*
 * Configures the generic memory operator for the OptionalROMSocket location with the ROM memory
 * type, passing property id 0.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class OptionalROMOp : AnyMemoryOp
    {
        private static readonly int propertyId = 0;
        private static readonly int[] memoryLocation = new int[] { (int)Memory.MemoryLocation.OptionalROMSocket };
        private static readonly int memoryType = (int)Memory.MemoryType.ROM;

        public OptionalROMOp() : base(propertyId, memoryLocation, memoryType) { }
    }
}

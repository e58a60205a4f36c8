/*
 * Configures the generic memory operator for property 5011, or a caller-given id, over the
 * HardDisk, InnerHardDisk, SSD and InnerSSD locations with the STORAGE memory type.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class HardDiskOp : AnyMemoryOp
    {
        private static readonly int propertyId = 5011;
        private static readonly int[] memoryLocation = new int[] { 5, 7, 8, 10 };
        private static readonly int memoryType = 4;

        public HardDiskOp() : base(propertyId, memoryLocation, memoryType) { }

        public HardDiskOp(int propID) : base(propID, memoryLocation, memoryType) { }
    }
}

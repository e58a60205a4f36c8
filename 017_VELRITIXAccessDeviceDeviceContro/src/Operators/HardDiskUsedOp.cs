/*
 * Reads kcprtMemoryDeviceUsedSize as property 5083 over the same locations and type as
 * HardDiskTotalOp, so HardDiskAvailableOp subtracts like-for-like values.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class HardDiskUsedOp : AnyMemorySizeOp
    {
        private static readonly int propertyID = 5083;
        private static readonly int[] LOCATIONS = new int[] { 5, 7, 8 };
        private static readonly int TYPE = (int)Memory.MemoryType.STORAGE;

        public HardDiskUsedOp() : base(propertyID, "kcprtMemoryDeviceUsedSize", LOCATIONS, TYPE) { }
    }
}

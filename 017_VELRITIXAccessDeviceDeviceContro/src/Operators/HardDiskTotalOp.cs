/*
 * Reads kcprtMemoryDeviceTotalSize as property 5082 for STORAGE devices at the HardDisk,
 * InnerHardDisk and SSD locations; unlike HardDiskOp, it leaves out InnerSSD.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class HardDiskTotalOp : AnyMemorySizeOp
    {
        private static readonly int propertyID = 5082;
        private static readonly int[] LOCATIONS = new int[] { 5, 7, 8 };
        private static readonly int TYPE = (int)Memory.MemoryType.STORAGE;

        public HardDiskTotalOp() : base(propertyID, "kcprtMemoryDeviceTotalSize", LOCATIONS, TYPE) { }
    }
}

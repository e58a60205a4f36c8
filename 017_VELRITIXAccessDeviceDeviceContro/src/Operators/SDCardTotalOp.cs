/*
 * Reads kcprtMemoryDeviceTotalSize for FLASH-type devices at the Sdcard location as property 5182;
 * SDCardAvailableOp subtracts the used size from it.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class SDCardTotalOp : AnyMemorySizeOp
    {
        private static readonly int propertyID = 5182;
        private static readonly int[] LOCATIONS = new int[] { (int)Memory.MemoryLocation.Sdcard };
        private static readonly int TYPE = (int)Memory.MemoryType.FLASH;

        public SDCardTotalOp() : base(propertyID, "kcprtMemoryDeviceTotalSize", LOCATIONS, TYPE) { }

    }
}

/*
 * Reads kcprtMemoryDeviceUsedSize for FLASH-type devices at the Sdcard location as property 5183;
 * SDCardAvailableOp subtracts it from the total size.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class SDCardUsedOp : AnyMemorySizeOp
    {
        private static readonly int propertyID = 5183;
        private static readonly int[] LOCATIONS = new int[] { (int)Memory.MemoryLocation.Sdcard };
        private static readonly int TYPE = (int)Memory.MemoryType.FLASH;

        public SDCardUsedOp() : base(propertyID, "kcprtMemoryDeviceUsedSize", LOCATIONS, TYPE) { }
    }
}

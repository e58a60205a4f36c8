/*
 * Reads the kcprtSimmSlotUsed key as an integer at table index 1 through SimpleReadOperator,
 * passing property id 0.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class MemorySlotUsedOp : SimpleReadOperator
    {
        private static readonly int propertyID = 0;
        private static readonly string key = "kcprtSimmSlotUsed";
        private static readonly Type returnedType = typeof(int);
        private static readonly int[] indexes = new int[] { 0x01 };

        public MemorySlotUsedOp() : base(propertyID, key, returnedType, indexes) { }
    }
}

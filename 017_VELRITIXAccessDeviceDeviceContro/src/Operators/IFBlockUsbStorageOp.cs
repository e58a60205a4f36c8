/*
 * Specialises IFBlockOp for interface type USBHost2 (11) with property 5160. It replaces the key
 * names with the kmLogicalInterfaceLock pair, keeping the type-then-state order.
 */
using System;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// USBストレージ IF 通信制御
    /// </summary>
    internal class IFBlockUsbStorageOp : IFBlockOp
    {
        private static readonly int propertyId = 5160;
        private static readonly int interfaceType = (int)IFTypes.USBHost2;

        public IFBlockUsbStorageOp()
            : base(IFBlockUsbStorageOp.propertyId, IFBlockUsbStorageOp.interfaceType)
        {
            this.Keys = new String[] { "kmLogicalInterfaceLockType", "kmLogicalInterfaceLockState" };
        }
    }
}

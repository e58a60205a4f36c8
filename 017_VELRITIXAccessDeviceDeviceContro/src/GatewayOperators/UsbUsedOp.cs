/*
 * Used-size counterpart of UsbTotalOp: it keeps location 7 and type 4 and switches to the
 * "kcprtMemoryDeviceUsedSize" key.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// USBメモリー割り当て済み記憶容量OID
    /// </summary>
    public class UsbUsedOp : GatewayAnyMemorySizeOp
    {
        private static readonly int propertyId = (int)Constants.PropertyIdentifier.UsbUsedOp;
        private static readonly int[] memoryLocation = new int[] { 7 };
        private static readonly int memoryType = 4;

        public UsbUsedOp() : base(propertyId, "kcprtMemoryDeviceUsedSize", memoryLocation, memoryType) { }
    }
}

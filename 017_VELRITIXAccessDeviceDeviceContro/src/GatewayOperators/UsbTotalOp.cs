/*
 * Reads a total-size value with location 7 and type 4; the HDD and SSD operators also pass type 4,
 * each with its own location.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// USBメモリー総記憶容量OID
    /// </summary>
    public class UsbTotalOp : GatewayAnyMemorySizeOp
    {
        private static readonly int propertyId = (int)Constants.PropertyIdentifier.UsbTotalOp;
        private static readonly int[] memoryLocation = new int[] { 7 };
        private static readonly int memoryType = 4;

        public UsbTotalOp() : base(propertyId, "kcprtMemoryDeviceTotalSize", memoryLocation, memoryType) { }
    }
}

/*
 * Reads a total-size value with location 8 and type 4 through the gateway memory-size base and the
 * "kcprtMemoryDeviceTotalSize" key.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    public class SsdTotalOp : GatewayAnyMemorySizeOp
    {
        private static readonly int propertyId = (int)Constants.PropertyIdentifier.SsdTotalOp;
        private static readonly int[] memoryLocation = new int[] { 8 };
        private static readonly int memoryType = 4;

        public SsdTotalOp() : base(propertyId, "kcprtMemoryDeviceTotalSize", memoryLocation, memoryType) { }
    }
}

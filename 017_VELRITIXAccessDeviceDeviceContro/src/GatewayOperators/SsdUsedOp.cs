/*
 * Used-size counterpart of SsdTotalOp: it keeps location 8 and type 4 and passes the
 * "kcprtMemoryDeviceUsedSize" key instead.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// SSD割り当て済み記憶容量OID
    /// </summary>
    public class SsdUsedOp : GatewayAnyMemorySizeOp
    {
        private static readonly int propertyId = (int)Constants.PropertyIdentifier.SsdUsedOp;
        private static readonly int[] memoryLocation = new int[] { 8 };
        private static readonly int memoryType = 4;

        public SsdUsedOp() : base(propertyId, "kcprtMemoryDeviceUsedSize", memoryLocation, memoryType) { }


    }
}

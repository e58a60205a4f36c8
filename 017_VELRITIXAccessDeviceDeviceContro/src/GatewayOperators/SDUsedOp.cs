/*
 * Used-size counterpart of SDTotalOp: it passes the "kcprtMemoryDeviceUsedSize" key with the same
 * location 9 and type 1.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// SD割り当て済み記憶容量OID
    /// </summary>
    public class SDUsedOp : GatewayAnyMemorySizeOp
    {
        private static readonly int propertyId = (int)Constants.PropertyIdentifier.SDUsedOp;
        private static readonly int[] memoryLocation = new int[] { 9 };
        private static readonly int memoryType = 1;

        public SDUsedOp() : base(propertyId, "kcprtMemoryDeviceUsedSize", memoryLocation, memoryType) { }
    }
}

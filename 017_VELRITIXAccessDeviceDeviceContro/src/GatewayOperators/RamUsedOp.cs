/*
 * Used-size counterpart of RamTotalOp, with the same location 4 and type 3 and the
 * "kcprtMemoryDeviceUsedSize" key.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// RAM割り当て済み記憶容量OID
    /// </summary>
    public class RamUsedOp : GatewayAnyMemorySizeOp
	{
		private static readonly int propertyId = (int)Constants.PropertyIdentifier.RamUsedOp;
		private static readonly int[] memoryLocation = new int[] { 4 };
		private static readonly int memoryType = 3;

		public RamUsedOp() : base(propertyId, "kcprtMemoryDeviceUsedSize", memoryLocation, memoryType) { }
	}
}

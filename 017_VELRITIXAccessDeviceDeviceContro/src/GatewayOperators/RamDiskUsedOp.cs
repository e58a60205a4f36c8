/*
 * Used-size counterpart of RamDiskTotalOp: it passes the same locations 5 and 8 and type 3, with
 * the used-size key.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// RAMディスク割り当て済み記憶容量OID
    /// </summary>
    public class RamDiskUsedOp : GatewayAnyMemorySizeOp
	{
		private static readonly int propertyId = (int)Constants.PropertyIdentifier.RamDiskUsedOp;
		private static readonly int[] memoryLocation = new int[] { 5, 8 };
		private static readonly int memoryType = 3;

		public RamDiskUsedOp() : base(propertyId, "kcprtMemoryDeviceUsedSize", memoryLocation, memoryType) { }
	}
}

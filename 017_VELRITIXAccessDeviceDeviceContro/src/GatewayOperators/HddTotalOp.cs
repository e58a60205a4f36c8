/*
 * Reads a total-size value through the gateway memory-size base with key
 * "kcprtMemoryDeviceTotalSize", location 5 and type 4.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// HDD総記憶容量OID
    /// </summary>
    public class HddTotalOp : GatewayAnyMemorySizeOp
	{
		private static readonly int propertyId = (int)Constants.PropertyIdentifier.HddTotalOp;
		private static readonly int[] memoryLocation = new int[] { 5 };
		private static readonly int memoryType = 4;

		public HddTotalOp() : base(propertyId, "kcprtMemoryDeviceTotalSize", memoryLocation, memoryType) { }
	}
}

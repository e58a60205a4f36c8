/*
 * Uses the same location 5 and type 4 as HddTotalOp but asks for the "kcprtMemoryDeviceUsedSize"
 * key.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// HDD割り当て済み記憶容量OID
    /// </summary>
    public class HddUsedOp : GatewayAnyMemorySizeOp
	{
		private static readonly int propertyId = (int)Constants.PropertyIdentifier.HddUsedOp;
		private static readonly int[] memoryLocation = new int[] { 5 };
		private static readonly int memoryType = 4;

		public HddUsedOp() : base(propertyId, "kcprtMemoryDeviceUsedSize", memoryLocation, memoryType) { }
	}
}

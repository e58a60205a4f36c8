/*
 * Reads a total-size value with location 4 and type 3; the RAM disk operators share type 3 but not
 * the location.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// RAM総記憶容量 OID
    /// </summary>
    public class RamTotalOp : GatewayAnyMemorySizeOp
	{
		private static readonly int propertyId = (int)Constants.PropertyIdentifier.RamTotalOp;
		private static readonly int[] memoryLocation = new int[] { 4 };
		private static readonly int memoryType = 3;

		public RamTotalOp() : base(propertyId, "kcprtMemoryDeviceTotalSize", memoryLocation, memoryType) { }
	}
}

/*
 * Reads a total-size value with two locations, 5 and 8, and type 3. The HDD operators pass
 * location 5 alone with type 4.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// RAMディスク総記憶容量OID
    /// </summary>
    public class RamDiskTotalOp : GatewayAnyMemorySizeOp
	{
		private static readonly int propertyId = (int)Constants.PropertyIdentifier.RamDiskTotalOp;
		private static readonly int[] memoryLocation = new int[] { 5, 8 };
		private static readonly int memoryType = 3;

		public RamDiskTotalOp() : base(propertyId, "kcprtMemoryDeviceTotalSize", memoryLocation, memoryType) { }
	}
}

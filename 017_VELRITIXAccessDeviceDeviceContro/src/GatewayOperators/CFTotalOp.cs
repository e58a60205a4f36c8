/*
 * Reads a total-size memory value by giving the gateway memory-size base the
 * "kcprtMemoryDeviceTotalSize" key, location 6 and type 1.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// CF総記憶容量OID
    /// </summary>
    public class CFTotalOp : GatewayAnyMemorySizeOp
	{
		private static readonly int propertyId = (int)Constants.PropertyIdentifier.CFTotalOp;
		private static readonly int[] memoryLocation = new int[] { 6 };
		private static readonly int memoryType = 1;

		public CFTotalOp() : base(propertyId, "kcprtMemoryDeviceTotalSize", memoryLocation, memoryType) { }
	}
}

/*
 * Reads a used-size memory value; it differs from CFTotalOp only in its key and property id, and
 * shares location 6 and type 1 with it.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// CF割り当て済み記憶容量OID
    /// </summary>
    public class CFUsedOp : GatewayAnyMemorySizeOp
	{
		private static readonly int propertyId = (int)Constants.PropertyIdentifier.CFUsedOp;
		private static readonly int[] memoryLocation = new int[] { 6 };
		private static readonly int memoryType = 1;

		public CFUsedOp() : base(propertyId, "kcprtMemoryDeviceUsedSize", memoryLocation, memoryType) { }
	}
}

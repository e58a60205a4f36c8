/*
 * Reads a total-size value with location 9 and type 1; the CF operators pass the same type with
 * location 6.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// SD総記憶容量OID
    /// </summary>
    public class SDTotalOp : GatewayAnyMemorySizeOp
	{
		private static readonly int propertyId = (int)Constants.PropertyIdentifier.SDTotalOp;
		private static readonly int[] memoryLocation = new int[] { 9 };
		private static readonly int memoryType = 1;

		public SDTotalOp() : base(propertyId, "kcprtMemoryDeviceTotalSize", memoryLocation, memoryType) { }
	}
}

/*
 * Reads write-protect state through AnyMemoryWriteProtectOp using location 4 and type 3, matching
 * the RAM size operators.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// RAM書き込み保護状態OID
    /// </summary>
    public class RamWriteProtectOp : AnyMemoryWriteProtectOp
	{
		private static readonly int propertyId = (int)Constants.PropertyIdentifier.RamWriteProtectOp;
		private static readonly int[] memoryLocation = new int[] { 4 };
		private static readonly int memoryType = 3;

		public RamWriteProtectOp() : base(propertyId, memoryLocation, memoryType) { }
	}
}

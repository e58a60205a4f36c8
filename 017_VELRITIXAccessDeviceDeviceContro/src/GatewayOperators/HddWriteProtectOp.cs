/*
 * Reads write-protect state through AnyMemoryWriteProtectOp with location 5 and type 4, the same
 * pair the HDD size operators pass.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// HDD書き込み保護状態OID
    /// </summary>
    public class HddWriteProtectOp : AnyMemoryWriteProtectOp
	{
		private static readonly int propertyId = (int)Constants.PropertyIdentifier.HddWriteProtectOp;
		private static readonly int[] memoryLocation = new int[] { 5 };
		private static readonly int memoryType = 4;

		public HddWriteProtectOp() : base(propertyId, memoryLocation, memoryType) { }
	}
}

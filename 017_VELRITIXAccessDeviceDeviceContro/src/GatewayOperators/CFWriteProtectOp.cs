/*
 * Reads write-protect state through AnyMemoryWriteProtectOp, which gets no key here, only the
 * property id, location 6 and type 1.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// CF書き込み保護状態OID
    /// </summary>
    public class CFWriteProtectOp : AnyMemoryWriteProtectOp
	{
		private static readonly int propertyId = (int)Constants.PropertyIdentifier.CFWriteProtectOp;
		private static readonly int[] memoryLocation = new int[] { 6 };
		private static readonly int memoryType = 1;

		public CFWriteProtectOp() : base(propertyId, memoryLocation, memoryType) { }
	}
}

/*
 * Reads write-protect state with type 3 and one location, 5, while the RAM disk size operators
 * pass both 5 and 8.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// RAMディスク書き込み保護状態OID
    /// </summary>
    public class RamDiskWriteProtectOp : AnyMemoryWriteProtectOp
	{
		private static readonly int propertyId = (int)Constants.PropertyIdentifier.RamDiskWriteProtectOp;
		private static readonly int[] memoryLocation = new int[] { 5 };
		private static readonly int memoryType = 3;

		public RamDiskWriteProtectOp() : base(propertyId, memoryLocation, memoryType) { }
	}
}

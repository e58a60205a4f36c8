/*
 * Reads write-protect state through AnyMemoryWriteProtectOp with location 9 and type 1, the same
 * pair the SD size operators pass.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// SD書き込み保護状態OID
    /// </summary>
    public class SDWriteProtectOp : AnyMemoryWriteProtectOp
    {
        private static readonly int propertyId = (int)Constants.PropertyIdentifier.SDWriteProtectOp;
        private static readonly int[] memoryLocation = new int[] { 9 };
        private static readonly int memoryType = 1;

        public SDWriteProtectOp() : base(propertyId, memoryLocation, memoryType) { }
    }
}

/*
 * Reads write-protect state through AnyMemoryWriteProtectOp with location 8 and type 4, matching
 * the SSD size operators.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// SSD書き込み保護状態OID
    /// </summary>
    public class SsdWriteProtectOp : AnyMemoryWriteProtectOp
    {
        private static readonly int propertyId = (int)Constants.PropertyIdentifier.SsdWriteProtectOp;
        private static readonly int[] memoryLocation = new int[] { 8 };
        private static readonly int memoryType = 4;

        public SsdWriteProtectOp() : base(propertyId, memoryLocation, memoryType) { }
    }
}

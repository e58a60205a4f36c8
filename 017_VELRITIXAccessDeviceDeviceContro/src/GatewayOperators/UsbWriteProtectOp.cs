/*
 * Reads write-protect state through AnyMemoryWriteProtectOp with location 7 and type 4, the same
 * pair the USB size operators pass.
 */
namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// USBメモリー書き込み保護状態OID
    /// </summary>
    public class UsbWriteProtectOp : AnyMemoryWriteProtectOp
    {
        private static readonly int propertyId = (int)Constants.PropertyIdentifier.UsbWriteProtectOp;
        private static readonly int[] memoryLocation = new int[] { 7 };
        private static readonly int memoryType = 4;

        public UsbWriteProtectOp() : base(propertyId, memoryLocation, memoryType) { }
    }
}

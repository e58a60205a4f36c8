/*
 * Integer operator bound to ID 6764 and key kmStoreSendingOriginalImageSecureSend, with
 * On1Off0Enum passed to TemplateIntOp as its value type.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocFTPEncryptedTX : TemplateIntOp
    {
        public StoringSentDocFTPEncryptedTX()
            : base(6764, "kmStoreSendingOriginalImageSecureSend", (int)IntegerValues.Off, typeof(On1Off0Enum))
        {
        }
    }
}

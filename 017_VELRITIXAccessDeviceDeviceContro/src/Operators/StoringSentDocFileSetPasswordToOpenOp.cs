/*
 * String setting for property 0x1a76 under its device key, limited to a length of 256.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{

    public class StoringSentDocFileSetPasswordToOpenOp : TemplateStringOp
    {
        public StoringSentDocFileSetPasswordToOpenOp()
            : base(0x1a76, "kmStoreSendingOriginalImageEncryptPDFdocPass", 0)
        {
            setMaxLen(256);
        }
    }
}

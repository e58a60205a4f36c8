/*
 * String setting for property 0x1a78 under its device key, limited to a length of 256.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{

    public class StoringSentDocFileSetPasswordToEditPrintOp : TemplateStringOp
    {
        public StoringSentDocFileSetPasswordToEditPrintOp()
            : base(0x1a78, "kmStoreSendingOriginalImageEncryptPDFaccessPass", 0)
        {
            setMaxLen(256);
        }
    }
}

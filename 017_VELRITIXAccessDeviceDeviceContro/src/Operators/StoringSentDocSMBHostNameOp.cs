/*
 * String operator for ID 6754 and key kmStoreSendingOriginalImageSMBsettingAddr; everything else
 * is inherited from TemplateStringOp.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocSMBHostNameOp : TemplateStringOp
    {
        public StoringSentDocSMBHostNameOp()
            : base(6754, "kmStoreSendingOriginalImageSMBsettingAddr", (int)IntegerValues.On)
        {
        }
    }
}

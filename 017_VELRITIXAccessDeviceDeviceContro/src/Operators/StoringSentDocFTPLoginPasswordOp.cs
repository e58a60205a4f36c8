/*
 * String operator for ID 6763 and key kmStoreSendingOriginalImageFTPsettingLoginPasswd; it adds
 * nothing beyond these TemplateStringOp constructor arguments.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocFTPLoginPasswordOp : TemplateStringOp
    {
        public StoringSentDocFTPLoginPasswordOp()
            : base(6763, "kmStoreSendingOriginalImageFTPsettingLoginPasswd", (int)IntegerValues.On)
        {
        }
    }
}

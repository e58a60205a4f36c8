/*
 * String operator for ID 6758 and key kmStoreSendingOriginalImageSMBsettingLoginPasswd; it adds
 * nothing beyond these TemplateStringOp constructor arguments.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocSMBLoginPasswordOp : TemplateStringOp
    {
        public StoringSentDocSMBLoginPasswordOp()
            : base(6758, "kmStoreSendingOriginalImageSMBsettingLoginPasswd", (int)IntegerValues.On)
        {
        }
    }
}

/*
 * String setting for property 0x1a61 under its device key, limited to a length of 256.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{

    public class StoringSentDocEmailOp : TemplateStringOp
    {
        public StoringSentDocEmailOp()
            : base(0x1a61, "kmStoreSendingOriginalImageEmailSettingAddr", 1)
        {
            this.setMaxLen(256);
        }
    }
}

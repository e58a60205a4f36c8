/*
 * String setting for property 0x1a6d under its device key, limited to a length of 256.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{

    public class StoringSentDocEmailSubjectOp : TemplateStringOp
    {
        public StoringSentDocEmailSubjectOp()
            : base(0x1a6d, "kmStoreSendingOriginalImageEmailSettingSubject", 0)
        {
            this.setMaxLen(256);
        }
    }
}

/*
 * String operator for ID 6756 and key kmStoreSendingOriginalImageSMBsettingPathName; everything
 * else is inherited from TemplateStringOp.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocSMBPathOp : TemplateStringOp
    {
        public StoringSentDocSMBPathOp()
            : base(6756, "kmStoreSendingOriginalImageSMBsettingPathName", (int)IntegerValues.On)
        {
        }
    }
}

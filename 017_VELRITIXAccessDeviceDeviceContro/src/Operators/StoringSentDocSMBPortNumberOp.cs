/*
 * Integer operator for ID 6755 and key kmStoreSendingOriginalImageSMBsettingPortNum; everything
 * else is inherited from TemplateIntOp.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocSMBPortNumberOp : TemplateIntOp
    {
        public StoringSentDocSMBPortNumberOp()
            : base(6755, "kmStoreSendingOriginalImageSMBsettingPortNum", (int)IntegerValues.On)
        {
        }
    }
}

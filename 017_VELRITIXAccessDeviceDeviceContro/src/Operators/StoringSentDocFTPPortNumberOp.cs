/*
 * Integer operator for ID 6760 and key kmStoreSendingOriginalImageFTPsettingPortNum; everything
 * else is inherited from TemplateIntOp.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocFTPPortNumberOp : TemplateIntOp
    {
        public StoringSentDocFTPPortNumberOp()
            : base(6760, "kmStoreSendingOriginalImageFTPsettingPortNum", (int)IntegerValues.On)
        {
        }
    }
}

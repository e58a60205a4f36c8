/*
 * String operator for ID 6761 and key kmStoreSendingOriginalImageFTPsettingPathName; everything
 * else is inherited from TemplateStringOp.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocFTPPathOp : TemplateStringOp
    {
        public StoringSentDocFTPPathOp()
            : base(6761, "kmStoreSendingOriginalImageFTPsettingPathName", (int)IntegerValues.On)
        {
        }
    }
}

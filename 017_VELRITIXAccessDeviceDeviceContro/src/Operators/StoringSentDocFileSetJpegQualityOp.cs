/*
 * Integer setting for property 0x1a71 under its device key, with no values table or enum mapping
 * here.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{

    public class StoringSentDocFileSetJpegQualityOp : TemplateIntOp
    {
        public StoringSentDocFileSetJpegQualityOp()
            : base(0x1a71, "kmStoreSendingOriginalImageJPEGimageQuality", 0)
        {
        }
    }
}

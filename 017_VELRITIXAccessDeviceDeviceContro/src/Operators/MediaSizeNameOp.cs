/*
 * String array property 6500 read from key "kmMediaName", with AllowSet turned off.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class MediaSizeNameOp : TemplateStringArrayOp
    {
        public MediaSizeNameOp()
            : base(6500, "kmMediaName", 1)
        {
            AllowSet = false;
        }
    }
}

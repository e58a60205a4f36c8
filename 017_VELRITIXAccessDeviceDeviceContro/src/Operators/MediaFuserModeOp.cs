/*
 * Binds property 5502 to the kcprtMediaFuserMode key, with all behaviour inherited from
 * TemplateMediaOp.
 */
using VELRITIX.AccessDevice.DeviceController.Operators.Config;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class MediaFuserModeOp : TemplateMediaOp
    {
        public MediaFuserModeOp()
            : base(5502, "kcprtMediaFuserMode", 1)
        {
        }
    }
}

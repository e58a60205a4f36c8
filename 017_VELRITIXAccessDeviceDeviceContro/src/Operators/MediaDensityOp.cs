/*
 * Binds property 5504 to the kcprtMediaDensity key, with all behaviour inherited from
 * TemplateMediaOp.
 */
using VELRITIX.AccessDevice.DeviceController.Operators.Config;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class MediaDensityOp : TemplateMediaOp
    {
        public MediaDensityOp()
            : base(5504, "kcprtMediaDensity", 1)
        {
        }
    }
}

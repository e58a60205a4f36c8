/*
 * Binds property 5411 to the kmprnCustomMediaSizeUnit key through TemplateIntArrayOp, giving
 * CustomSizeUnit as its type.
 */
using VELRITIX.AccessDevice.DeviceController.Operators.Config;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class CustomSizeUnitOp : TemplateIntArrayOp
    {
        public CustomSizeUnitOp()
            : base(5411, "kmprnCustomMediaSizeUnit", 1, typeof(CustomSizeUnit))
        {
        }
    }
}

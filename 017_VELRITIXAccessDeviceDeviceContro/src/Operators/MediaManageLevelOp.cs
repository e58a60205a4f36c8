/*
 * Binds property 5505 to the kcprtMediaManageLevel key through TemplateMediaOp, setting AllowSet
 * to false once the base is built.
 */
using VELRITIX.AccessDevice.DeviceController.Operators.Config;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class MediaManageLevelOp : TemplateMediaOp
    {
        public MediaManageLevelOp()
            : base(5505, "kcprtMediaManageLevel", 1)
        {
            this.AllowSet = false;
        }
    }
}

/*
 * Binds kcprtMpTrayPriority to property 5424 through TemplateIntAutoLoadOp, with 2104455 and true.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    internal class MPTrayModeOp : TemplateIntAutoLoadOp			//kcprtMpTrayPriority
    {
        public MPTrayModeOp()
            : base(5424, "kcprtMpTrayPriority", 1, 2104455, true)
        {
        }
    }

}

/*
 * Binds kmJobSkipMode to a TemplateIntOp and passes the On1Off0Enum type to the base constructor.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /**
	 * Error Job Skip Class
	 */
    public class ErrorJobSkipOp : TemplateIntOp
    {
        public ErrorJobSkipOp() : base(5147, "kmJobSkipMode", 1, typeof(On1Off0Enum))
        {
        }
    }
}


/*
 * Auto-loading integer operator for property 6206, given 2104223 as an extra base argument.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class FaxReceiveRectrictOp : TemplateIntAutoLoadOp
	{
		public FaxReceiveRectrictOp()
			: base(6206, "kmFaxIncomePasswordEnable", 4, 2104223)
		{
		}
	}
}

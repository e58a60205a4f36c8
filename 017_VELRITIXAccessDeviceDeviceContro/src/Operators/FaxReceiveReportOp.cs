
/*
 * Integer operator for property 6211 whose values map through On3Off4Enum.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class FaxReceiveReportOp : TemplateIntOp
	{
		public FaxReceiveReportOp()
			: base(6211, "kmFaxRxReportEnable", 4, typeof(On3Off4Enum))
		{
		}
	}
}

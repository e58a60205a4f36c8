
/*
 * Integer operator for property 6223, key kmFaxRxResultReportAddressID; its SetProperty override
 * only forwards to the base class.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class FaxReceiveReportDestinationIdOp : TemplateIntOp
	{
		public FaxReceiveReportDestinationIdOp()
			: base(6223, "kmFaxRxResultReportAddressID", 4)
		{
		}

		public override RequestResult SetProperty(object idparam, object value)
		{
			return base.SetProperty(idparam, value);
		}
	}
}

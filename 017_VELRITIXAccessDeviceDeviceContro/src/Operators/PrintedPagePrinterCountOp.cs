
/*
 * Read-only printer page counter for property 5102. Logic type 1 reads kmMFPCounterItem at SNMP
 * index 1. Type 2 asks a new RicohCounterOp with the argument 400. Any other type returns
 * OP_UNEXPECTED_RESPONSE.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class PrintedPagePrinterCountOp : TemplateIntOp
	{
		public PrintedPagePrinterCountOp()
			: base(5102, "kmMFPCounterItem", 1)
		{
			setSnmpIndex(1);
			AllowSet = false;
		}

		public override RequestResult GetProperty(object idparam)
		{
			switch (logicType)
			{
			case 1:
				return base.GetProperty(idparam);
			case 2:
			{
				RicohCounterOp ricohCounterOp = new RicohCounterOp(modelName, propID, adaptor, target);
				return ricohCounterOp.GetProperty(new int[1] { 400 });
			}
			default:
				return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
		}
	}
}

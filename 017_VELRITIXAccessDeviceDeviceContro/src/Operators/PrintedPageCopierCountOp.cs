
/*
 * Read-only copier page counter for property 5101. Logic type 1 reads kmMFPCounterItem at SNMP
 * index 2. Type 2 asks a new RicohCounterOp with the argument 200. Any other type returns
 * OP_UNEXPECTED_RESPONSE.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class PrintedPageCopierCountOp : TemplateIntOp
	{
		public PrintedPageCopierCountOp()
			: base(5101, "kmMFPCounterItem", 1)
		{
			setSnmpIndex(2);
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
				return ricohCounterOp.GetProperty(new int[1] { 200 });
			}
			default:
				return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
		}
	}
}

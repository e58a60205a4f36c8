
/*
 * Read-only fax page counter for property 5103, reading kmMFPCounterItem. init sets SNMP index 3
 * for logic type 2 and index 4 for any other type. GetProperty uses the base read for types 1 and
 * 2 and a RicohCounterOp with 300 for type 3. Any other type gets an unexpected-response error.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class PrintedPageFaxCountOp : TemplateIntOp
	{
		public PrintedPageFaxCountOp()
			: base(5103, "kmMFPCounterItem", 1)
		{
			AllowSet = false;
		}

		public override int init(string modelName, int propID)
		{
			int result = base.init(modelName, propID);
			if (logicType == 2)
			{
				setSnmpIndex(3);
				return result;
			}
			setSnmpIndex(4);
			return result;
		}

		public override RequestResult GetProperty(object idparam)
		{
			switch (logicType)
			{
			case 1:
			case 2:
				return base.GetProperty(idparam);
			case 3:
			{
				RicohCounterOp ricohCounterOp = new RicohCounterOp(modelName, propID, adaptor, target);
				return ricohCounterOp.GetProperty(new int[1] { 300 });
			}
			default:
				return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
		}
	}
}

/*
 * Read-only total scanned-page counter for property 5105. Logic types other than 2 read
 * kmscnLifeCount directly. For type 2 it owns copier, fax and other scan operators and initialises
 * them with their own property IDs. It passes the adaptor and target on to them and sums their
 * three values. SetAdaptor and SetTarget forward only when logicType is 2 at the moment they are
 * called.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class TotalScannedPageCountOp : TemplateIntOp
	{
		private ScannedPageCopierCountOp _scannedPageCopierCountOp = new ScannedPageCopierCountOp();

		private ScannedPageFaxCountOp _scannedPageFaxCountOp = new ScannedPageFaxCountOp();

		private ScannedPageOtherCountOp _scannedPageOtherCountOp = new ScannedPageOtherCountOp();

		public TotalScannedPageCountOp()
			: base(5105, "kmscnLifeCount", 3)
		{
			AllowSet = false;
		}

		public override int init(string modelName, int propID)
		{
			int result = base.init(modelName, propID);
			if (logicType == 2)
			{
				_scannedPageCopierCountOp.init(modelName, 5106);
				_scannedPageFaxCountOp.init(modelName, 5118);
				_scannedPageOtherCountOp.init(modelName, 5107);
			}
			return result;
		}

		public override void SetAdaptor(Adaptor adaptor)
		{
			base.SetAdaptor(adaptor);
			if (logicType == 2)
			{
				_scannedPageCopierCountOp.SetAdaptor(adaptor);
				_scannedPageFaxCountOp.SetAdaptor(adaptor);
				_scannedPageOtherCountOp.SetAdaptor(adaptor);
			}
		}

		public override void SetTarget(Target target)
		{
			base.SetTarget(target);
			if (logicType == 2)
			{
				_scannedPageCopierCountOp.SetTarget(target);
				_scannedPageFaxCountOp.SetTarget(target);
				_scannedPageOtherCountOp.SetTarget(target);
			}
		}

		public override RequestResult GetProperty(object idparam)
		{
			if (logicType != 2)
			{
				return base.GetProperty(idparam);
			}
			int total = 0;
			RequestResult requestResult = _scannedPageCopierCountOp.GetProperty(idparam);
			// The first failing child result is returned as is, and later children are not
			// queried.
			if (requestResult.isError())
			{
				return requestResult;
			}
			// Example: copier 500, fax 40 and other 7 give a total of 547.
			total += (int)requestResult.getValue();
			requestResult = _scannedPageFaxCountOp.GetProperty(idparam);
			if (requestResult.isError())
			{
				return requestResult;
			}
			total += (int)requestResult.getValue();
			requestResult = _scannedPageOtherCountOp.GetProperty(idparam);
			if (requestResult.isError())
			{
				return requestResult;
			}
			total += (int)requestResult.getValue();
			return new RequestResult(total);
		}
	}
}

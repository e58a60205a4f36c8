/*
 * Read-only operator that adds the medium-coverage colour counter read at device indexes 2 and 1.
 * For each index, sendMessage sends a GET with indexes (1, hrDeviceIndex), leaves the reply in the
 * inherited vh field and turns a context error into an ErrorResult. GetProperty reads vh right
 * after each call and adds its first integer to the total.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	internal class FuncBasePrintedPageTotalCountMediumOp : TemplateIntOp
	{
		private const int COPIER_COUNTER = 2;

		private const int PRINTER_COUNTER = 1;

		private const string key = "kmColorCoverageMediumCoverageCounter";

		private const int kcprtMarkerIndex = 1;

		public FuncBasePrintedPageTotalCountMediumOp()
			: base(5145, "kmColorCoverageMediumCoverageCounter", 0)
		{
			AllowSet = false;
		}

		public override RequestResult GetProperty(object idparam)
		{
			int total = 0;
			int[] hrDeviceIndexes = new int[2] { 2, 1 };
			// An invalid operator yields null rather than an error result.
			if (!IsValid())
			{
				return null;
			}
			RequestResult requestResult = null;
			foreach (int hrDeviceIndex in hrDeviceIndexes)
			{
				requestResult = sendMessage(hrDeviceIndex, (Hashtable)idparam, target);
				if (requestResult != null && requestResult.isError())
				{
					// The first error is returned at once, and no partial total is built.
					return requestResult;
				}
				// Example: 80 at index 2 plus 15 at index 1 returns 95.
				total += vh.getIntAt(0);
			}
			return new RequestResult(total);
		}

		private ErrorResult sendMessage(int hrDeviceIndex, Hashtable idparam, Target dt)
		{
			AdaptorMessage adaptorMessage = AdaptorMessage.create(adaptor);
			adaptorMessage.Key = "kmColorCoverageMediumCoverageCounter";
			adaptorMessage.setType(AdaptorMessage.GET);
			adaptorMessage.addIndex(1);
			adaptorMessage.addIndex(hrDeviceIndex);
			adaptorMessage.setParameter(idparam);
			vh = context.sendMessage(adaptor, dt, adaptorMessage);
			ErrorObject error = context.getError();
			if (error.Error)
			{
				return new ErrorResult(error);
			}
			return null;
		}
	}
}

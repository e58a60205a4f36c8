/*
 * Read-only operator that sums the low-coverage colour counter read at device indexes 2 and 1 into
 * one total. For each index, sendMessage issues a GET with indexes (1, hrDeviceIndex), stores the
 * reply in the cxData field, and returns an ErrorResult when the context reports an error.
 * GetProperty then reads cxData straight after each call, so the two methods share state through
 * that field.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	internal class FuncBasePrintedPageTotalCountLowOp : TemplateIntOp
	{
		private const int COPIER_COUNTER = 2;

		private const int PRINTER_COUNTER = 1;

		private ContextData cxData;

		private const string key = "kmColorCoverageLowCoverageCounter";

		private const int kcprtMarkerIndex = 1;

		public FuncBasePrintedPageTotalCountLowOp()
			: base(5146, "kmColorCoverageLowCoverageCounter", 0)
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
					// An error on either index ends the loop, so a partial sum is never returned.
					return requestResult;
				}
				// Example: a reply of 120 at index 2 and 30 at index 1 give a total of 150.
				total += cxData.getIntAt(0);
			}
			return new RequestResult(total);
		}

		private ErrorResult sendMessage(int hrDeviceIndex, Hashtable idparam, Target dt)
		{
			AdaptorMessage adaptorMessage = AdaptorMessage.create(adaptor);
			adaptorMessage.Key = "kmColorCoverageLowCoverageCounter";
			adaptorMessage.setType(AdaptorMessage.GET);
			adaptorMessage.addIndex(1);
			adaptorMessage.addIndex(hrDeviceIndex);
			adaptorMessage.setParameter(idparam);
			cxData = context.sendMessage(adaptor, dt, adaptorMessage);
			ErrorObject error = context.getError();
			if (error.Error)
			{
				return new ErrorResult(error);
			}
			return null;
		}
	}
}

/*
 * Computes free SD card space as total size minus used size, each read by its own operator that
 * uses this one's adaptor and target. When the operator is valid, GetProperty runs both reads and
 * stores their results in requestResults, and toRequestResult then combines them. An error from
 * the total read is returned before an error from the used read.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class SDCardAvailableOp : OperatorImpl
    {
        private const int TOTAL_SIZE_REQUEST_RESULT_INDEX = 0;
        private const int USED_SIZE_REQUEST_RESULT_INDEX = 1;

        /// <summary>
        /// Reused across calls; each GetProperty overwrites both slots before toRequestResult reads
        /// them.
        /// </summary>
        private RequestResult[] requestResults = new RequestResult[2];

        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            SDCardTotalOp sdCardTotalOp = new SDCardTotalOp();
            sdCardTotalOp.SetAdaptor(adaptor);
            sdCardTotalOp.SetTarget(target);
            requestResults[TOTAL_SIZE_REQUEST_RESULT_INDEX] = sdCardTotalOp.GetProperty(idparam);

            SDCardUsedOp sdCardUsedOp = new SDCardUsedOp();
            sdCardUsedOp.SetAdaptor(adaptor);
            sdCardUsedOp.SetTarget(target);
            requestResults[USED_SIZE_REQUEST_RESULT_INDEX] = sdCardUsedOp.GetProperty(idparam);

            return toRequestResult();
        }

        private RequestResult toRequestResult()
        {
            RequestResult totalSizeRequestResult = requestResults[TOTAL_SIZE_REQUEST_RESULT_INDEX];
            RequestResult usedSizeRequestResult = requestResults[USED_SIZE_REQUEST_RESULT_INDEX];

            // When either of the two results is null, no value can be derived and an
            // error result is returned.
            if (totalSizeRequestResult == null || usedSizeRequestResult == null)
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            ErrorResult errorResult = null;

            errorResult = totalSizeRequestResult as ErrorResult;

            if (errorResult != null)
            {
                return errorResult;
            }

            errorResult = usedSizeRequestResult as ErrorResult;

            if (errorResult != null)
            {
                return errorResult;
            }

            // Example: a total of 32000 and a used size of 12000 give 32000 - 12000 = 20000.
            return new RequestResult(totalSizeRequestResult.IntegerValue - usedSizeRequestResult.IntegerValue);
        }
    }
}

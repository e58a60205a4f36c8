/*
 * FaxECMRX and FaxECMTX write an array of On3Off4Enum values to kmFaxPortEcmRx (6238) and
 * kmFaxPortEcmTx (6237). They send one base SetProperty call per element and pass the element's
 * 1-based position under the "index" key of idparam. When exactly two values are given, they first
 * read a FaxPort2FirmwareOp (property 5312) to decide whether the second element may be sent. The
 * per-element results are collected and returned as an extended result when errors occur.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    class FaxECMRX : TemplateIntArrayOp
    {
        public FaxECMRX() : base(6238, "kmFaxPortEcmRx", 4, typeof(On3Off4Enum)) { }

        public override RequestResult SetProperty(object idparam, object value)
        {
            RequestResult requestResult = new RequestResult();
            List<RequestResult> result = new List<RequestResult>();
            ErrorResult result_2FaxNotSupport = null;
            string indexKey = "index";
            // A single string is wrapped in a one-element list, so the rest of the method always
            // enumerates a sequence.
            if (value is string)
            {
                value = new List<string>() { value as string };
            }
            // The second-index check runs only for a two-element value. An error result, a null
            // result or an empty value from the 5312 read marks index 2 as OP_NOT_SUPPORTED.
            if (((IEnumerable)value).Cast<object>().Count() == 2)
            {
                FaxPort2FirmwareOp port2FirmwareOp = new FaxPort2FirmwareOp();
                port2FirmwareOp.init(modelName, 5312);
                port2FirmwareOp.SetAdaptor(adaptor);
                port2FirmwareOp.SetTarget(target);
                RequestResult requestResult_2Exist = port2FirmwareOp.GetProperty(null);
                if (requestResult_2Exist == null || requestResult_2Exist.isError()
                    || string.IsNullOrEmpty(requestResult_2Exist.getValue().ToString()))
                {
                    result_2FaxNotSupport = new ErrorResult((long)Operator_Fields.OP_NOT_SUPPORTED);
                }
            }
            int i = 0;
            // idparam must be a Hashtable. Its "index" entry is overwritten in place for each
            // element, so after the call the caller's table holds the last index sent.
            Hashtable tableKey = (Hashtable)(idparam);
            foreach (object val in (IEnumerable)value)
            {
                i++;
                // When index 2 was ruled out, its value is not sent, and the prepared
                // OP_NOT_SUPPORTED result takes its place in the list.
                if (i == 2 && result_2FaxNotSupport != null)
                {
                    result.Add(result_2FaxNotSupport);
                    continue;
                }
                // Null elements are skipped and add no result, but they still advance i. For
                // example, [null, "On"] sends only index 2.
                if (val != null)
                {
                    tableKey[indexKey] = i;
                    result.Add(base.SetProperty(tableKey, val));
                }
            }
            bool rsAnyError = result.Where(c => c.isError()).Count() > 0;
            if (rsAnyError || result_2FaxNotSupport != null)
            {
                requestResult.IsExtendedResult = true;
                requestResult.ExtendedErrorObject = new System.Collections.ArrayList(result);
            }
            // When no collected result reports an error, a plain RequestResult(null) is returned
            // and the extended result built above is dropped.
            if (!rsAnyError)
            {
                return new RequestResult(null);
            }
            return requestResult;
        }
    }

    /// <summary>
    /// Repeats the FaxECMRX write logic exactly, but for kmFaxPortEcmTx, property 6237.
    /// </summary>
    class FaxECMTX : TemplateIntArrayOp
    {
        public FaxECMTX() : base(6237, "kmFaxPortEcmTx", 4, typeof(On3Off4Enum)) { }

        public override RequestResult SetProperty(object idparam, object value)
        {
            RequestResult requestResult = new RequestResult();
            List<RequestResult> result = new List<RequestResult>();
            ErrorResult result_2FaxNotSupport = null;
            string indexKey = "index";
            if (value is string)
            {
                value = new List<string>() { value as string };
            }
            if (((IEnumerable)value).Cast<object>().Count() == 2)
            {
                FaxPort2FirmwareOp port2FirmwareOp = new FaxPort2FirmwareOp();
                port2FirmwareOp.init(modelName, 5312);
                port2FirmwareOp.SetAdaptor(adaptor);
                port2FirmwareOp.SetTarget(target);
                RequestResult requestResult_2Exist = port2FirmwareOp.GetProperty(null);
                if (requestResult_2Exist == null || requestResult_2Exist.isError()
                    || string.IsNullOrEmpty(requestResult_2Exist.getValue().ToString()))
                {
                    result_2FaxNotSupport = new ErrorResult((long)Operator_Fields.OP_NOT_SUPPORTED);
                }
            }
            int i = 0;
            Hashtable tableKey = (Hashtable)(idparam);
            foreach (object val in (IEnumerable)value)
            {
                i++;
                if (i == 2 && result_2FaxNotSupport != null)
                {
                    result.Add(result_2FaxNotSupport);
                    continue;
                }
                if (val != null)
                {
                    tableKey[indexKey] = i;
                    result.Add(base.SetProperty(tableKey, val));
                }
            }
            bool rsAnyError = result.Where(c => c.isError()).Count() > 0;
            if (rsAnyError || result_2FaxNotSupport != null)
            {
                requestResult.IsExtendedResult = true;
                requestResult.ExtendedErrorObject = new System.Collections.ArrayList(result);
            }
            if (!rsAnyError)
            {
                return new RequestResult(null);
            }
            return requestResult;
        }
    }
}

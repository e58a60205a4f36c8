/*
 * Reads the job accounting mode as a string over SNMP. GetProperty sends a GET for
 * kmGroupAccountModeMain_index and, only if that fails, repeats the GET with
 * kmGroupAccountMode_index on the same message. The second error, if any, is returned and the
 * first is dropped. getJobAccountingMode reads cxData, which holds whichever reply succeeded, so
 * it must run right after the send.
 */
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Persistence;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class JobAccountingModeOp : OperatorImpl		//kmGroupAccountModeMain_index
    {
        private string key;
        private ContextData cxData;
        private int hrDeviceIndex = 1;
        private string accountModeKey = "kmGroupAccountMode_index";
        private string accountModeMainKey = "kmGroupAccountModeMain_index";

        public JobAccountingModeOp()
        {
            propID = 60233;
            key = accountModeMainKey;
        }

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

            ErrorObject errorobj = null;
            RequestResult requestResult;

            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = key;
            message.setType(AdaptorMessage.ACTION_TYPE_GET);
            message.setParameter((Hashtable)idparam);
            cxData = context.sendMessage(adaptor, target, message);
            errorobj = context.getError();
            if (errorobj.Error)
            {
                // Key, type and parameters are set again on the reused message, so only the key
                // differs from the first request.
                message.Key = accountModeKey;
                message.setType(AdaptorMessage.ACTION_TYPE_GET);
                message.setParameter((Hashtable)idparam);
                cxData = context.sendMessage(adaptor, target, message);
                errorobj = context.getError();
                if (errorobj.Error)
                {
                    requestResult = new ErrorResult(errorobj);
                }
                else
                {
                    requestResult = new RequestResult(getJobAccountingMode());
                }
            }
            else
            {
                requestResult = new RequestResult(getJobAccountingMode());
            }

            return requestResult;
        }

        private object getJobAccountingMode()
        {
            // The value is cut at the first NUL character: "ab\0\0" becomes "ab", and a string
            // without a NUL is returned whole.
            string halOutput = cxData.getStringAt(0);
            int dataEnd = halOutput.IndexOf('\0');
            if (dataEnd != -1)
            {
                halOutput = halOutput.Substring(0, dataEnd);
            }
            return halOutput;
        }
          }
}

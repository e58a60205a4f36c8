/*
 * Reads property 5551 over SNMP by sending one GetInfo request for the prtMarkerColorantValue key
 * and turning the reply into a RequestResult. GetProperty resets the per-call context array, notes
 * whether the caller's Hashtable has an "index" entry, then calls sendMessage. sendMessage stores
 * the reply in cxDataArray, and toRequestResult reads that stored reply, so it must run only after
 * sendMessage succeeds. State lives in instance fields, so each call replaces the previous call's
 * data.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
    using Core;
    using Core.Common;
    using Core.Constants;
    using PropertyContainer;
    
    using System;
    using System.Collections;

    public class TonerTypeOp : OperatorImpl
    {
        private const string PARAM_INDEX = "index";
        private const int INDEX_TONERTYPE = 0;

        string[] keyArray;
        /// <summary>
        /// Fixed index added to the request only when the caller's Hashtable has an "index" key.
        /// </summary>
        private int hrDeviceIndex = 1;

        ContextData[] cxDataArray;

        private bool containsIndex = false;

        public TonerTypeOp()
        {
            propID = 5551;
            keyArray = new String[] { "prtMarkerColorantValue" };
        }

        public override String[] GetAdaptorType()
        {
            return (new String[] { "Snmp" });
        }

        public override RequestResult GetProperty(Object idparam)
        {
            // set operator data
            if (IsValid() == false)
            {
                // An invalid operator yields null, not an ErrorResult.
                return (null);
            }

            cxDataArray = new ContextData[keyArray.Length];

            RequestResult result = null;

            containsIndex = false;
            // A non-null idparam must be a Hashtable, or the cast throws InvalidCastException.
            if (idparam != null && ((System.Collections.Hashtable)idparam).ContainsKey(PARAM_INDEX)) {
                containsIndex = true;
            }

            result = sendMessage(INDEX_TONERTYPE, (System.Collections.Hashtable)idparam, target);

            // A non-null value here means sendMessage saw an error, and it is returned as is.
            if (result != null)
            {
                return (result);
            }
            return toRequestResult();
        }


        private RequestResult toRequestResult()
        {
            RequestResult res;
            ArrayList index = cxDataArray[INDEX_TONERTYPE].SubList;
            // StringList is cast to ArrayList; a null list becomes an unexpected-response error.
            ArrayList tonerArr = (ArrayList)cxDataArray[INDEX_TONERTYPE].StringList;
            if (tonerArr != null)
            {
                res = new RequestResult(tonerArr);
                res.Index = index;
            }
            else
            {
                res = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            return res;
        }

        private ErrorResult sendMessage(int index, System.Collections.Hashtable idparam, Target dt)
        {
            // send message
            AdaptorMessage request = AdaptorMessage.create(adaptor);
            request.Key = keyArray[index];
            request.setType(MessageType.GetInfo);
            if (containsIndex)
            {
                request.addIndex(hrDeviceIndex);
            }
            request.setParameter(idparam);

            // This stored reply is what toRequestResult later reads.
            cxDataArray[index] = context.sendMessage(adaptor, dt, request);
            // return error object if it needs
            VELRITIX.AccessDevice.DeviceController.ErrorObject error = context.getError();

            if (error.Error)
            {
                return new ErrorResult(error);
            }
            return null;
        }
    }

}

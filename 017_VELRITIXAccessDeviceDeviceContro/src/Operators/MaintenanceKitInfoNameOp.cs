/*
 * Reads the maintenance kit name table over SNMP, property 60345, under key
 * kcprtMainteKitInfoName. GetProperty notes whether idparam holds an index key, sends a single GET
 * via sendMessage, and hands the reply to toRequestResult. toRequestResult returns the string rows
 * with their sub-indexes attached as Index.
 */
using System;
using System.Collections;

using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Operators.Config;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Exceptions;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class MaintenanceKitInfoNameOp : OperatorImpl
    {
        private const string PARAM_INDEX = "index";
        private const int INDEX_MK_KIT_INFO_NAME = 0;
        /// <summary>
        /// Fixed at 1; the value given under the index key in idparam is never read.
        /// </summary>
        private int hrDeviceIndex = 1;
        private bool containsIndex = false;

        private String[] _keyArray;
        /// <summary>
        /// Replaced on every GetProperty; slot 0 holds the one reply.
        /// </summary>
        private ContextData[] cxDataArray;

        public MaintenanceKitInfoNameOp()
            : base()
        {
            this.propID = 60345;
            this._keyArray = new String[] { "kcprtMainteKitInfoName" };
        }


        public override String[] GetAdaptorType()
        {
            return new String[] { "Snmp" };
        }

        public override RequestResult GetProperty(Object idparam)
        {
            // Returns null rather than an error result when the operator isn't valid.
            if (!IsValid())
            {
                return null;
            }

            this.cxDataArray = new ContextData[this._keyArray.Length];
            RequestResult result = null;

            // Cleared first so an earlier call's flag can't leak in; sendMessage reads it, so this
            // has to come before the send.
            this.containsIndex = false;
            if (idparam != null && ((Hashtable)idparam).ContainsKey(PARAM_INDEX))
            {
                this.containsIndex = true;
            }

            if ((result = sendMessage(INDEX_MK_KIT_INFO_NAME, (Hashtable)idparam, target)) != null)
            {
                return result;
            }

            return toRequestResult();
        }

        private RequestResult toRequestResult()
        {
            RequestResult result;
            // Only a missing StringList counts as a bad reply, giving OP_UNEXPECTED_RESPONSE;
            // SubList may be null.
            ArrayList indexList = this.cxDataArray[INDEX_MK_KIT_INFO_NAME].SubList;
            ArrayList bitString = this.cxDataArray[INDEX_MK_KIT_INFO_NAME].StringList;

            if (bitString != null)
            {
                result = new RequestResult(bitString);
                result.Index = indexList;
            }
            else
            {
                result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            return result;
        }

        private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
        {
            AdaptorMessage msg = AdaptorMessage.create(this.adaptor);

            msg.Key = this._keyArray[index];
            msg.setType(AdaptorMessage.GET);
            if (containsIndex)
            {
                // The presence of an index key narrows the GET to device index 1; idparam is
                // attached in both cases.
                msg.addIndex(hrDeviceIndex);
            }
            msg.setParameter(idparam);

            this.cxDataArray[index] = this.context.sendMessage(this.adaptor, dt, msg);
            ErrorObject errObj = this.context.getError();
            if (errObj.Error)
            {
                return new ErrorResult(errObj);
            }

            return null;
        }
    }
}

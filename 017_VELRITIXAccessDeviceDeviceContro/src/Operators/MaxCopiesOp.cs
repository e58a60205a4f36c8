/*
 * Reports the maximum copy count, property 5026, according to logic type. Type 1 reads
 * kcprtMaxCopyCount from the device over SNMP, type 2 answers a fixed 999 without contacting it,
 * and any other type returns OP_UNEXPECTED_RESPONSE. GetProperty resets cxDataArray, then
 * toRequestResult reads the count through CopyCount and the sub-index list from the same slot.
 */
using System;
using System.Collections;

using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Operators.Config;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Exceptions;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class MaxCopiesOp : OperatorImpl
    {
        private const int INDEX_MAXCOPYCOUNT = 0;

        private const int MAX_COPIES = 999;

        /// <summary>
        /// One key; INDEX_MAXCOPYCOUNT is its slot both here and in cxDataArray.
        /// </summary>
        private String[] keyArray;
        private ContextData[] cxDataArray;


        public MaxCopiesOp()
            : base()
        {
            this.propID = 5026;
            this.keyArray = new String[1];
            this.keyArray[INDEX_MAXCOPYCOUNT] = "kcprtMaxCopyCount";
        }

        
        /// <summary>
        /// Null for any logic type other than 1 or 2.
        /// </summary>
        private int? CopyCount
        {
            get
            {
                int? MaxCopies = null;

                switch (this.logicType)
                {
                    case 1:
                        // INDEX_MAXCOPYCOUNT, 0, doubles as the row number, so only the first
                        // returned row is read.
                        MaxCopies = this.cxDataArray[INDEX_MAXCOPYCOUNT].getIntegerAt(INDEX_MAXCOPYCOUNT);
                        break;

                    case 2:
                        // Type 2 builds the slot locally so toRequestResult can treat it like a
                        // device reply; 999 comes out as the count.
                        this.cxDataArray[INDEX_MAXCOPYCOUNT] = new ContextData();
                        int copyCount = MAX_COPIES;
                        this.cxDataArray[INDEX_MAXCOPYCOUNT].addInteger(ref copyCount, 1);
                        MaxCopies = this.cxDataArray[INDEX_MAXCOPYCOUNT].getIntegerAt(INDEX_MAXCOPYCOUNT);
                        break;
                }

                return MaxCopies;
            }
        }


        public override String[] GetAdaptorType()
        {
            return new String[] { "Snmp" };
        }

        public override RequestResult GetProperty(Object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            RequestResult result = null;
            // Cleared on every call so no earlier reply is reused.
            this.cxDataArray = new ContextData[this.keyArray.Length];

            switch (this.logicType)
            {
                case 1:
                    if ((result = sendMessage(INDEX_MAXCOPYCOUNT, (Hashtable)idparam, target)) != null)
                    {
                        return result;
                    }
                    return toRequestResult();
                
                case 2:
                    return toRequestResult();
                
                default:
                    return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
        }

        private RequestResult toRequestResult()
        {
            RequestResult result;
            // CopyCount must run before SubList is read: under type 2 it is what fills slot 0,
            // which is otherwise still null here.
            int? cccpies = this.CopyCount;
            ArrayList indexList = this.cxDataArray[INDEX_MAXCOPYCOUNT].SubList;

            if (cccpies != null)
            {
                result = new RequestResult(cccpies);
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

            msg.Key = this.keyArray[index];
            msg.setType(AdaptorMessage.GET);
            msg.setParameter(idparam);

            // The reply is stored before the error check, so it is in place even on failure;
            // callers only read it after a null return.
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

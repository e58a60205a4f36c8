/*
 * Reads the output model description over SNMP and rewrites each returned string into display
 * text. GetProperty resets the per-call state and sends one read. If the context reports an error,
 * that error is returned; otherwise toRequestResult turns the stored response into a list result.
 * GetProperty sets the containsIndex flag before the send because sendMessage reads it. The
 * response's index list is attached to the result alongside the strings.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    class OutputModelDescriptionOp : OperatorImpl
    {
        const string PARAM_INDEX = AIOConst.PARAM_INDEX;
        const int INDEX_OUTPUTMODEL = OperatorConstant.INDEX_OUTPUTMODEL;
        /// <summary>
        /// Holds a single key. INDEX_OUTPUTMODEL indexes both this array and cxDataArray, and
        /// toRequestResult reads slot 0, so 0 is the only index that works here.
        /// </summary>
        readonly string[] keyArray;
        /// <summary>
        /// Only the first entry is used. It is removed wherever it appears in a string, before
        /// trimming.
        /// </summary>
        private string[] stringToDelete = { "Simple" };
        private ContextData[] cxDataArray;
        // true: contains the no. of index in param. false: not contains the no. in param.
        bool containsIndex = false;
        private int hrDeviceIndex = AIOConst.HR_DEVICE_INDEX;

        //constructor
        public OutputModelDescriptionOp()
        {
            this.propID = FeatureID.OUTPUT_MODEL_DESC;
            this.keyArray = new string[1] { "prtOutputModelDescription" };
        }

        //------------------------------------------------------
        // Abstract Methods
        //------------------------------------------------------
        public override string[] GetAdaptorType()
        {
            string[] strType = new string[1];
            strType[0] = AIOConst.SNMP;
            return strType;
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            this.cxDataArray = new ContextData[this.keyArray.Length];
            RequestResult result = null;
            this.containsIndex = false;
            // idparam is cast to Hashtable, so any other non-null type throws here. A null idparam
            // leaves containsIndex false.
            if ((idparam != null) && ((Hashtable)idparam).ContainsKey(PARAM_INDEX))
            {
                this.containsIndex = true;
            }

            // sendMessage returns null on success, so a non-null value here is the adaptor error
            // and is returned as is.
            result = this.sendMessage(INDEX_OUTPUTMODEL, (Hashtable)idparam, this.target);
            if (result != null)
            {
                return result;
            }

            return this.toRequestResult();
        }

        //------------------------------------------------------
        // Private Methods
        //------------------------------------------------------
        private RequestResult toRequestResult()
        {
            RequestResult result;
            // SubList and StringList come from the same response. SubList is passed through
            // unchanged as the result's Index.
            ArrayList index = this.cxDataArray[0].SubList;
            ArrayList output = this.cxDataArray[0].StringList;
            if (output != null)
            {
                ArrayList items = new ArrayList();
                foreach (object pair in output)
                {
                    // Null entries are skipped, so the item list can be shorter than the index
                    // list.
                    if (pair != null)
                    {
                        // Example: "Simple Face-down [Tray]" becomes "Face-down [Tray]" after the
                        // removal and trim, then "Face down (Tray)" after the replacements below.
                        string item = ((string)pair).Replace(stringToDelete[0], "").Trim();
                        item = item.Replace("[", "(");
                        item = item.Replace("]", ")");
                        item = item.Replace("Face-down", "Face down");
                        item = item.Replace("Face-up", "Face up");
                        item = item.Replace("Hanger Finisher", "Finisher Tray");

                        if (logicType == OperatorConstant.PJL)
                        {
                            // Only PJL logic renames Job Separator to Right.
                            item = item.Replace("Job Separator", "Right");
                        }
                        items.Add(item);
                    }
                }

                result = new RequestResult(items);
                result.Index = index;
            }
            else
            {
                // A response with no string list is reported as an unexpected response, not as an
                // empty list.
                result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            return result;
        }

        private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
        {
            AdaptorMessage requestMessage = AdaptorMessage.create(this.adaptor);
            requestMessage.Key = this.keyArray[index];
            requestMessage.setType(AdaptorMessage.READ);
            if (this.containsIndex)
            {
                // The device index is added only when the caller passed PARAM_INDEX.
                requestMessage.addIndex(this.hrDeviceIndex);
            }

            requestMessage.setParameter(idparam);
            // The response is stored before the error check, so this slot is filled even when an
            // error is returned.
            this.cxDataArray[index] = this.context.sendMessage(this.adaptor, dt, requestMessage);
            ErrorObject error = this.context.getError();
            if (error.Error)
            {
                return new ErrorResult(error);
            }

            return null;
        }
    }
}

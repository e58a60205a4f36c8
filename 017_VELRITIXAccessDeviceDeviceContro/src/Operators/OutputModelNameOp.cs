/*
 * Reads the output model name over SNMP and returns the response's string list together with its
 * index list. Under PJL logic, Job Separator is renamed to Right in each entry. GetProperty resets
 * cxDataArray and containsIndex and sends one read. If that read fails, the adaptor error is
 * returned before toRequestResult runs.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class OutputModelNameOp : OperatorImpl
    {
        const string PARAM_INDEX = AIOConst.PARAM_INDEX;
        const int INDEX_OUTPUTMODEL = OperatorConstant.INDEX_OUTPUTMODEL;
        readonly string[] keyArray;
        private ContextData[] cxDataArray;
        // true: contains the no. of index in param. false: not contains the no. in param.
        bool containsIndex = false;
        private int hrDeviceIndex = AIOConst.HR_DEVICE_INDEX;

        //constructor
        public OutputModelNameOp()
        {
            this.propID = FeatureID.OUTPUT_MODEL_NAME;
            this.keyArray = new string[1] { "prtOutputModel" };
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

            // The array is allocated fresh on every call. Its one slot is filled by sendMessage
            // and read as slot 0 by toRequestResult.
            this.cxDataArray = new ContextData[this.keyArray.Length];
            RequestResult result = null;
            this.containsIndex = false;
            // A non-null idparam must be a Hashtable or the cast throws. PARAM_INDEX in it makes
            // sendMessage add the device index.
            if ((idparam != null) && ((Hashtable)idparam).ContainsKey(PARAM_INDEX))
            {
                this.containsIndex = true;
            }

            // A non-null return is the adaptor error and ends the call.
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
            ArrayList index = this.cxDataArray[0].SubList;
            ArrayList output = this.cxDataArray[0].StringList;
            RequestResult result;
            if (output != null)
            {
                // Outside PJL the response list is returned unchanged, with no text rewriting.
                if (logicType == OperatorConstant.PJL)
                {
                    ArrayList items = new ArrayList();
                    foreach (object pair in output)
                    {
                        // A null entry is kept as null so the list stays aligned with the index.
                        if (pair == null)
                        {
                            // Adding null keeps each position in step with the index list.
                            items.Add(null);
                            continue;
                        }
                        // ToString is used rather than a cast, so non-string entries are accepted
                        // too.
                        string item = pair.ToString();
                        item = item.Replace("Job Separator", "Right");
                        items.Add(item);
                    }
                    // The rewritten copy replaces the response list, so the result holds the
                    // renamed text.
                    output = items;
                }

                result = new RequestResult(output);
                result.Index = index;
            }
            else
            {
                // A missing string list is reported as an unexpected response.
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
                // The device index is added only when GetProperty found PARAM_INDEX in the
                // parameters.
                requestMessage.addIndex(this.hrDeviceIndex);
            }

            requestMessage.setParameter(idparam);
            // The response is stored before the error check, so the slot is set even on failure.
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

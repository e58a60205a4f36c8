/*
 * Reads and writes media weight per tray, translating device weight codes to and from Fenvevo
 * codes whose names are looked up in dictFenvevoToStr. init picks the reverse table for the
 * device's logicType, and for type 3 also the detailed key. GetProperty rewrites read codes into
 * Fenvevo codes for logicType 1 and 3, and SetProperty maps written Fenvevo codes back through the
 * chosen table. For logicType 6, both directions work per tray instance. There, weights are paired
 * with tray names from InputTrayMediaMatrixOp, so that helper receives the same adaptor and target
 * as this operator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.Common.Property;
using OBROVIK.Utility.Common.Attributes;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    [PropDescription("P-5501", "P-5529")]
    [PropDescription("P-5505", "P-5807")]
    [PropDescription("P-853", "P-813")]
    [PropDescription("P-5801", "P-5609")]
    [PropDescription("P-5901", "P-5528")]
    public class MediaWeightOp : TemplateMediaOp
    {
        static readonly string keyDetailed;
        /// <summary>
        /// Three code ranges (0-3, 10-17, 20-29) name the same weights, so SetProperty accepts a
        /// code from any range and the name decides the device value; 1, 11 and 21 all mean
        /// Normal1.
        /// </summary>
        static readonly Dictionary<int, string> dictFenvevoToStr;
        /// <summary>
        /// Used on logicType 3 reads: each device code maps to the 20-29 code with the same name,
        /// so 1 (Light) becomes 20 and 101 (Extra Heavy) becomes 29.
        /// </summary>
        static readonly Dictionary<int, int> dictDeviceToFenvevoC;
        /// <summary>
        /// Weight name to device code, one table per logicType: A for 1, B for 2, C for 3, D for 4,
        /// F for 6. D lacks Extra Heavy, and F holds only Normal1 to Normal3 and Heavy1, so writing
        /// other weights there fails with OP_INVALID_PARAMETER.
        /// </summary>
        static readonly Dictionary<string, int> dictStrToDeviceA;
        static readonly Dictionary<string, int> dictStrToDeviceB;
        static readonly Dictionary<string, int> dictStrToDeviceC;
        static readonly Dictionary<string, int> dictStrToDeviceD;
        static readonly Dictionary<string, int> dictStrToDeviceF;
        /// <summary>
        /// Reverse table for SetProperty; it is B until init chooses another, and it stays B for
        /// any logicType init does not list.
        /// </summary>
        private Dictionary<string, int> dictStrToDeviceCurrect = dictStrToDeviceB;
        /// <summary>
        /// Supplies tray names (its first VectorValue entry) and the instance count for logicType
        /// 6.
        /// </summary>
        private readonly InputTrayMediaMatrixOp matrixOp = new InputTrayMediaMatrixOp();
        static MediaWeightOp()
        {
            keyDetailed = "kcprtMediaWeightDetail";
            dictFenvevoToStr = new Dictionary<int, string>();
            dictDeviceToFenvevoC = new Dictionary<int, int>();

            dictStrToDeviceA = new Dictionary<string, int>();
            dictStrToDeviceB = new Dictionary<string, int>();
            dictStrToDeviceC = new Dictionary<string, int>();
            dictStrToDeviceD = new Dictionary<string, int>();
            dictStrToDeviceF = new Dictionary<string, int>();

            dictDeviceToFenvevoC.Add(1, 20);
            dictDeviceToFenvevoC.Add(21, 21);
            dictDeviceToFenvevoC.Add(22, 22);
            dictDeviceToFenvevoC.Add(23, 23);
            dictDeviceToFenvevoC.Add(41, 24);
            dictDeviceToFenvevoC.Add(42, 25);
            dictDeviceToFenvevoC.Add(43, 26);
            dictDeviceToFenvevoC.Add(44, 27);
            dictDeviceToFenvevoC.Add(45, 28);
            dictDeviceToFenvevoC.Add(101, 29);

            dictFenvevoToStr.Add(0, "Light");
            dictFenvevoToStr.Add(1, "Normal1");
            dictFenvevoToStr.Add(2, "Heavy1");
            dictFenvevoToStr.Add(3, "Extra Heavy");
            dictFenvevoToStr.Add(10, "Light");
            dictFenvevoToStr.Add(11, "Normal1");
            dictFenvevoToStr.Add(12, "Normal2");
            dictFenvevoToStr.Add(13, "Normal3");
            dictFenvevoToStr.Add(14, "Heavy1");
            dictFenvevoToStr.Add(15, "Heavy2");
            dictFenvevoToStr.Add(16, "Heavy3");
            dictFenvevoToStr.Add(17, "Extra Heavy");

            dictFenvevoToStr.Add(20, "Light");
            dictFenvevoToStr.Add(21, "Normal1");
            dictFenvevoToStr.Add(22, "Normal2");
            dictFenvevoToStr.Add(23, "Normal3");
            dictFenvevoToStr.Add(24, "Heavy1");
            dictFenvevoToStr.Add(25, "Heavy2");
            dictFenvevoToStr.Add(26, "Heavy3");
            dictFenvevoToStr.Add(27, "Heavy4");
            dictFenvevoToStr.Add(28, "Heavy5");
            dictFenvevoToStr.Add(29, "Extra Heavy");

            dictStrToDeviceA.Add("Normal1", 0);
            dictStrToDeviceA.Add("Heavy1", 1);
            dictStrToDeviceA.Add("Light", 2);
            dictStrToDeviceA.Add("Extra Heavy", 3);

            dictStrToDeviceB.Add("Light", 10);
            dictStrToDeviceB.Add("Normal1", 11);
            dictStrToDeviceB.Add("Normal2", 12);
            dictStrToDeviceB.Add("Normal3", 13);
            dictStrToDeviceB.Add("Heavy1", 14);
            dictStrToDeviceB.Add("Heavy2", 15);
            dictStrToDeviceB.Add("Heavy3", 16);
            dictStrToDeviceB.Add("Extra Heavy", 17);
            dictStrToDeviceC.Add("Light", 1);
            dictStrToDeviceC.Add("Normal1", 21);
            dictStrToDeviceC.Add("Normal2", 22);
            dictStrToDeviceC.Add("Normal3", 23);
            dictStrToDeviceC.Add("Heavy1", 41);
            dictStrToDeviceC.Add("Heavy2", 42);
            dictStrToDeviceC.Add("Heavy3", 43);
            dictStrToDeviceC.Add("Heavy4", 44);
            dictStrToDeviceC.Add("Heavy5", 45);
            dictStrToDeviceC.Add("Extra Heavy", 101);
            dictStrToDeviceD.Add("Light", 10);
            dictStrToDeviceD.Add("Normal1", 11);
            dictStrToDeviceD.Add("Normal2", 12);
            dictStrToDeviceD.Add("Normal3", 13);
            dictStrToDeviceD.Add("Heavy1", 14);
            dictStrToDeviceD.Add("Heavy2", 15);
            dictStrToDeviceD.Add("Heavy3", 16);

            dictStrToDeviceF.Add("Normal1", 11);
            dictStrToDeviceF.Add("Normal2", 12);
            dictStrToDeviceF.Add("Normal3", 13);
            dictStrToDeviceF.Add("Heavy1", 14);
        }

        public MediaWeightOp()
            : base(5501, "kcprtMediaWeight", 1)
        {
        }

        public override int init(string modelName, int propID)
        {
            // The matrix helper always gets the fixed ID 5423, whatever propID this operator is
            // given.
            matrixOp.init(modelName, 5423);
            int result = base.init(modelName, propID);
            if (logicType == 1)
            {
                dictStrToDeviceCurrect = dictStrToDeviceA;
                return result;
            }
            if (logicType == 2)
            {
                dictStrToDeviceCurrect = dictStrToDeviceB;
                return result;
            }
            if (logicType == 3)
            {
                // logicType 3 reads and writes keyDetailed instead of kcprtMediaWeight and uses
                // table C.
                SetKey(keyDetailed);
                dictStrToDeviceCurrect = dictStrToDeviceC;
                return result;
            }
            if (logicType == 4)
            {
                dictStrToDeviceCurrect = dictStrToDeviceD;
                return result;
            }
            if (logicType == 6)
            {
                dictStrToDeviceCurrect = dictStrToDeviceF;
            }
            return result;
        }

        public override void SetAdaptor(Core.Adaptors.Adaptor adaptor)
        {
            matrixOp.SetAdaptor(adaptor);
            base.SetAdaptor(adaptor);
        }
        public override void SetTarget(Core.Adaptors.Target target)
        {
            matrixOp.SetTarget(target);
            base.SetTarget(target);
        }

        /// <summary>
        /// Rows arrive as [name, weight code]. For logicType 1 and 3 the code is rewritten in
        /// place, and then the logicType value is inserted at position 0 of the list.
        /// </summary>
        public override RequestResult GetProperty(object idparam)
        {
            RequestResult res = base.GetProperty(idparam);
            if(!res.isError())
            {
                if(logicType == 1)
                {
                    for(int i = 0; i < res.VectorValue.Count; i++)
                    {
                        ArrayList internalValue = ((ArrayList)res.VectorValue[i]);
                        // Device codes become the Fenvevo codes with the same names: 0 (Normal1)
                        // to 1, 1 (Heavy1) to 2, 2 (Light) to 0; 3 (Extra Heavy) already matches
                        // and is left alone.
                        switch((int)internalValue[1])
                        {
                        case 0:
                            internalValue[1] = 1;
                            break;
                        case 1:
                            internalValue[1] = 2;
                            break;
                        case 2:
                            internalValue[1] = 0;
                            break;
                        }
                    }
                }
                else if(logicType == 3)
                {
                    for(int i = 0; i < res.VectorValue.Count; i++)
                    {
                        ArrayList internalValue = ((ArrayList)res.VectorValue[i]);
                        // A code missing from dictDeviceToFenvevoC fails the whole read with
                        // OP_UNEXPECTED_RESPONSE, even after earlier rows were converted.
                        if(dictDeviceToFenvevoC.ContainsKey((int)internalValue[1]))
                        {
                            internalValue[1] = dictDeviceToFenvevoC[(int)internalValue[1]];
                        }
                        else
                            return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
                    }
                }
                res.VectorValue.Insert(0, logicType);
                // logicType 6 also reads kcprtMediaWeight. When that works and the tray, weight
                // and name lists are all non-empty, the result is replaced with [tray name,
                // weight] rows, which drops the inserted logicType and sets Index to the tray
                // numbers.
                if(logicType == 6)
                {
                    AdaptorMessage message;
                    ContextData cxdata;
                    ErrorObject err;

                    message = AdaptorMessage.create(adaptor);
                    message.Key = "kcprtMediaWeight";
                    message.setType((int)AdaptorMessage.Types.GET);
                    message.setParameter((Hashtable)idparam);
                    cxdata = context.sendMessage(adaptor, target, message);
                    err = context.getError();
                    if(err.Error)
                    {
                        new ErrorResult().setValue(err);
                    }
                    else
                    {
                        RequestResult resData = new RequestResult();
                        ArrayList tray_no = cxdata.SubList;
                        ArrayList weights = cxdata.IntegerList;
                        var resList = new ArrayList();
                        ArrayList names = matrixOp.GetProperty(idparam).VectorValue[0] as ArrayList;
                        if(tray_no.Count > 0 && weights.Count > 0 && names.Count > 0)
                        {

                            for(int i = 0; i < weights.Count; i++)
                            {
                                // Tray numbers are 1-based positions in the matrix name list; tray
                                // 3 with weight 12 gives [names[2], 12].
                                int indname = ((int)tray_no[i]) - 1;
                                var list = new ArrayList();
                                list.Add(names[indname]);
                                list.Add(weights[i]);
                                resList.Add(list);
                            }
                            res = new RequestResult(resList);
                            res.Index = tray_no;
                        }
                    }

                }
            }
            return res;
        }

        /// <summary>
        /// Prepares [name, Fenvevo code] rows, then writes them either per tray instance (logicType
        /// 6) or through the base class.
        /// </summary>
        public override RequestResult SetProperty(object idparam, object value)
        {
            ArrayList valueC = value as ArrayList;
            if (valueC != null)
            {
                for (int j = 0; j < valueC.Count; j++)
                {
                    ArrayList element = valueC[j] as ArrayList;
                    if (element != null && element.Count > 1)
                    {
                        // Only rows whose name contains "Custom" keep a value; the others are
                        // nulled, and the logicType 6 loop below skips null values.
                        if (!(element[0] as string).Contains("Custom"))
                        {
                            element[1] = null;
                        }
                        else
                        {
                            int fenvevo;
                            // A value that does not parse as an int passes on unchanged. Otherwise
                            // it goes from code to name to device code; for logicType 3, 24 gives
                            // Heavy1 and then 41. A code or name with no entry rejects the whole
                            // write with OP_INVALID_PARAMETER before anything is sent.
                            int sharedNumber = int.TryParse(element[1].ToString(), out fenvevo) ? fenvevo : -1;
                            if (sharedNumber != -1)
                            {
                                if (dictFenvevoToStr.ContainsKey(sharedNumber))
                                {
                                    string key = dictFenvevoToStr[sharedNumber];
                                    if (dictStrToDeviceCurrect.ContainsKey(key))
                                    {
                                        element[1] = dictStrToDeviceCurrect[key];
                                    }
                                    else
                                        return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                                }
                                else
                                    return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                            }
                        }
                    }
                }
            }
            {
                // Repeats the nulling for values that are an IList but not an ArrayList, which the
                // loop above skips; for an ArrayList it changes nothing further.
                IList requestList = value as IList;
                if(requestList != null)
                {
                    for(int i = 0; i < requestList.Count; i++)
                    {
                        IList itemList = requestList[i] as IList;
                        if(itemList != null && itemList.Count > 1 &&
                            !(itemList[0] as string).Contains("Custom"))
                        {
                            itemList[1] = null;
                        }
                    }
                }
            }
            if(logicType == 6)
            {
                RequestResult optionalMatrixResponse;
                int instanceCount;
                ArrayList requestedValues;
                int emptyRowsInstanceCount;
                int i;
                IList addItem;
                ArrayList convertedValues;
                int instanceIndex;
                Hashtable requestParams;
                bool hasErrors;
                RequestResult failoverResult;
                RequestResult setResult;
                object preparedValue;
                RequestResult res3;
                optionalMatrixResponse = matrixOp.GetProperty(idparam);
                instanceCount = (optionalMatrixResponse.VectorValue[0] as ArrayList).Count;
                requestedValues = value as ArrayList;
                // Pads at the front with null placeholder rows, so the requested rows line up with
                // the last matrix instances. A count of zero is
                // rejected.
                if(requestedValues.Count > 0 && instanceCount > 0)
                {
                    // Example: 5 matrix instances and 2 requested rows insert 3 placeholder rows,
                    // making the requested rows instances 4 and 5; with more rows than instances
                    // nothing is inserted.
                    emptyRowsInstanceCount = instanceCount - requestedValues.Count;
                    for(i = 0; i < emptyRowsInstanceCount; i++)
                    {
                        addItem = new ArrayList();
                        addItem.Add("Value Holder");
                        addItem.Add(null);
                        requestedValues.Insert(0, addItem);
                    }
                }
                else
                    return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
                // Keeps only the value column; placeholder and non-custom rows contribute null,
                // which the loop skips while still counting their instance.
                convertedValues = new ArrayList();
                foreach(IList valueItem in requestedValues as ArrayList)
                    convertedValues.Add((valueItem as ArrayList)[1]);
                instanceIndex = 0;
                requestParams = (Hashtable)idparam;
                // These keys are written into the caller's own Hashtable, since requestParams is
                // the same object as idparam.
                requestParams["snmp-reset"] = false;
                hasErrors = false;
                failoverResult = null;
                // Writes one instance at a time with a 1-based index. A value translateSetValue
                // rejects, or a failed send, stops at once with earlier instances already written.
                // A failed read-back is remembered and the loop continues, and the last such
                // failure is returned.
                foreach(object preparedValue2 in convertedValues)
                {
                    instanceIndex++;
                    if(preparedValue2 != null)
                    {
                        requestParams["index"] = instanceIndex;

                        //Prepare
                        preparedValue = translateSetValue(preparedValue2);
                        if(preparedValue == null)
                        {
                            setResult = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                            return setResult;
                        }
                        //Set
                        res3 = sendMessage(requestParams, target, preparedValue);
                        if(res3 != null)
                        {
                            setResult = res3;
                            return setResult;
                        }
                        //Confirm
                        res3 = toRequestResult(true);
                        if(res3.isError())
                        {
                            hasErrors = true;
                            failoverResult = res3;
                        }
                    }
                }
                if(hasErrors)
                    return failoverResult;
                // Every written instance read back without error, so a fresh read-back is the
                // result.
                return toRequestResult(true);
            }
            else
            {
                // Other logic types write through the base class; an error whose ErrorObject value
                // is 2 is returned as OP_INVALID_PARAMETER, and other errors pass through.
                RequestResult res = base.SetProperty(idparam, value);
                if(res.isError() && res is ErrorResult && res.ErrorObject != null && ((ErrorObject)res.ErrorObject).Value == 2)
                    return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                return res;
            }
        }
    }
}

/*
 * Reads and writes the paper size of input trays over SNMP, turning device codes into size names
 * and names back into codes. The model's logic type is split in two: its low four bits pick logic
 * 1, 2, 3, 4, 6 or 7, which decides which of the seven keys in keyArray are sent. Its remaining
 * bits become tmpop, the mask that isSupportedPaperSize tests each size's table entry against.
 * GetProperty and SetProperty fill cxDataArray with one reply per key, and then
 * createRequestResultIfSuccess and getStatusArray build one name per tray from those replies.
 */
using IRelatedProps = VELRITIX.AccessDevice.DeviceController.Operators.IRelatedPropOp;
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Persistence;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class InputPaperSizeOpNew : OperatorImpl, IRelatedProps
    {
        private const string PARAM_INDEX = "index";
        private const int SEQ_INDEX = 3;
        private const int ERR_TIMEOUT = 4;
        /// <summary>
        /// AUTOINCH and AUTOMETRIC both equal -1, so they cannot be told apart by value; getSeqCode
        /// returns AUTO (-2) for "Auto (Metric)", and getPaperInString also compares feed and cross
        /// dimensions against -1 and -2.
        /// </summary>
        private const int OTHERSIZE = 0;
        private const int AUTOINCH = -1;
        private const int AUTOMETRIC = -1;
        private const int AUTO = -2;
        /// <summary>
        /// 254 is the size index that logic 3, 4, 6 and 7 report as "Unknown" before any table
        /// lookup.
        /// </summary>
        private const int UNKNOWNSIZE = 254;
        private const string STRINGUNKNOWN = "Unknown";
        private const string STRINGOTHER = "Other";
        /// <summary>
        /// LOGIC_MASK keeps the low four bits of the logic type, and FORCELOGIC2 (-16) keeps every
        /// bit above them; for example a logic type of 35 splits into logic 3 and tmpop 32.
        /// </summary>
        private const int LOGIC_MASK = 15;
        private const int FORCELOGIC2 = -16;
        private const string MATCH_RSUFFIX = "-R";
        private const string REPLACE_RSUFFIX = "";
        private const int LOGIC1 = 1;
        private const int LOGIC2 = 2;
        private const int LOGIC3 = 3;
        private const int LOGIC4 = 4;
        private const int LOGIC6 = 6;
        private const int LOGIC7 = 7;
        /// <summary>
        /// Positions in keyArray serve as fixed indexes into cxDataArray: keys 0 to 2 feed
        /// getPaperInString, 3 and 4 hold the dial and other-size codes of logic 1, 5 is the size
        /// index of logic 3, 4, 6 and 7, and 6 is the select mode.
        /// </summary>
        public string[] keyArray;
        /// <summary>
        /// One reply per key, replaced at the start of every get or set; an entry stays null when
        /// its key was not sent in that call, which getStatusArray checks for key 6.
        /// </summary>
        private ContextData[] cxDataArray;
        private bool containsIndex;
        /// <summary>
        /// The high bits of Op_SPL, rebuilt on every get and set and used as the mask in
        /// isSupportedPaperSize.
        /// </summary>
        private int tmpop;
        /// <summary>
        /// Assigned from ModelHandler at the start of getStatusArray; getPaperSizeInCustom and
        /// getPaperSizeInOther read entries 0 and 1 of it as SortedLists, so they only work after
        /// that assignment.
        /// </summary>
        private ArrayList mapList;
        /// <summary>
        /// Filled through the IRelatedProps setter; logic 3 and 7 read entry 2105152 from it and
        /// throw KeyNotFoundException when that entry is missing.
        /// </summary>
        private Dictionary<int, RequestResult> relatedProps;
        /// <summary>
        /// Full logic value, cached on the first call, with -1 meaning not yet loaded; unlike
        /// logicType it keeps the high bits, so tmpop can be rebuilt on each call.
        /// </summary>
        private int Op_SPL = -1;
        private readonly InputTrayNameOp inputName = new InputTrayNameOp();
        /// <summary>
        /// Static, so every instance addresses index 1 and then index 1 in the SET branch of
        /// getProperty.
        /// </summary>
        private static int hrPrinterIndex = 1;
        private static int inputIndex = 1;
        /// <summary>
        /// Sizes that logic 4 marks with "-R"; containsR searches this comma list as one string, so
        /// any part of it, such as "A5" or "Letter", matches.
        /// </summary>
        private static string INPUT_PAPER_SIZE_EX = "Letter,A4,B5,A5,Statement,16K";

        public InputPaperSizeOpNew()
        {
            propID = 60629;
            keyArray = new string[]{"prtInputDimUnit",
                                "prtInputMediaDimFeedDirChosen",
                                "prtInputMediaDimXFeedDirChosen",
                                "kcprtInputDialPaperSize",
                                "kcprtInputOtherPaperSize",
                                "kcprnInputPaperSizeIndex",
                                "kcprtInputMediaSelectMode"};
        }

        /// <summary>
        /// Declares property 2105152 as one this operator depends on; its value arrives through
        /// RelatedProps.
        /// </summary>
        public List<int> RelatedPropIDs
        {
            get
            {
                return new List<int>()
                {
                    2105152
                };
            }
        }

        Dictionary<int, RequestResult> IRelatedProps.RelatedProps
        {
            set { relatedProps = value; }
        }

        private ArrayList getStatusArray()
        {
            // The tray count comes from key 5 for logic 3, 4, 6 and 7 and from key 0 otherwise, so
            // that key must have been read in the same get or set.
            int cnt = 0;
            ModelHandler mh = ModelHandler.getModelHandler();
            mapList = mh.PaperSizeMapList;

            if (logicType == LOGIC3 || logicType == LOGIC4 || logicType == LOGIC6 || logicType == LOGIC7)
            {
                cnt = cxDataArray[5].Count;
            }
            else
            {
                cnt = cxDataArray[0].Count;
            }
            int mtype;
            int msize;
            string tmpValue;
            ArrayList statusArray = ArrayList.Synchronized(new ArrayList(cnt));

            for (int i = 0; i < cnt; i++)
            {
                switch (logicType)
                {
                    case LOGIC1:
                        mtype = cxDataArray[3].getIntegerAt(i);
				        // Logic 1: a dial code of -1 means the size comes from the feed and cross
				        // dimensions, 0 means the real code is in key 4, and any other value is
				        // itself the size code; mapped names pass through convert, which can
				        // toggle "-R".
				        if( (AUTOINCH).Equals(mtype) ){
						tmpValue = getPaperInString(i);
					}else if( (OTHERSIZE).Equals(mtype) ){
						msize = cxDataArray[4].getIntegerAt(i);
						tmpValue = mh.getPaperSize(msize);
						tmpValue = convert(tmpValue);
					}else{
						tmpValue = mh.getPaperSize(mtype);
						tmpValue = convert(tmpValue);
					}
					if( tmpValue == null ){
						tmpValue = STRINGUNKNOWN;
					}
					statusArray.Add( tmpValue ); 
					break;

                    case LOGIC2:
					tmpValue = getPaperInString(i);
					statusArray.Add( tmpValue );
					break;

                    case LOGIC3:
                        // Logic 3 needs the related property: when its first vector value is
                        // "gdi2" in any case, names are not passed through convert and code 68 is
                        // reported as "A5-R"; a null vector value skips both steps.
                        RequestResult key1 = this.relatedProps[2105152];
                        int supportedinchmetric = -1;//Only used for NA/EU model
                        // Without a key 6 reply the select mode stays -1, which sends every tray
                        // to the size lookup below.
                        if (cxDataArray[6] != null)
                        {
                            supportedinchmetric = cxDataArray[6].getIntegerAt(i);
                        }

                        string model = mh.getLogicAttribute(propID, modelName);
                        tmpValue = string.Empty;

                        // Only the first tray, and only when the model attribute is not "ro", can
                        // show an Auto mode; there a select mode of 1 or 2 gives "Auto (Inch)" or
                        // "Auto (Metric)", and any other positive value leaves an empty string.
                        if (supportedinchmetric <= 0 || model.Equals("ro") || i > 0)
                        {
                            msize = cxDataArray[5].getIntegerAt(i);
                            if (msize.Equals(UNKNOWNSIZE))
                            {
                                tmpValue = STRINGUNKNOWN;
                            }
                            else
                            {
                                tmpValue = mh.getPaperSize(msize);

                                if (tmpValue == null)
                                {
                                    tmpValue = STRINGUNKNOWN;
                                }
                                else if (key1.VectorValue != null && !key1.VectorValue[0].ToString().ToLower().Equals("gdi2"))
                                {
                                    tmpValue = convert(tmpValue);
                                }

                                if (key1.VectorValue != null && key1.VectorValue[0].ToString().ToLower().Equals("gdi2") && msize == 68)
                                {
                                    tmpValue = "A5-R";
                                }
                            }                            
                        }
                        else if (supportedinchmetric == 1)
                        {                            
                            tmpValue = "Auto (Inch)";
                        }
                        else if (supportedinchmetric == 2)
                        {                            
                            tmpValue = "Auto (Metric)";
                        }

                        statusArray.Add(tmpValue);
                        break;

                    case LOGIC4:
                        // Logic 4 does not use convert: a name holding "-R" loses it, and a name
                        // found in INPUT_PAPER_SIZE_EX gains it, so "A4" becomes "A4-R" and "A4-R"
                        // becomes "A4".
                        msize = cxDataArray[5].getIntegerAt(i);
                        if (msize.Equals(UNKNOWNSIZE))
                        {
                            tmpValue = STRINGUNKNOWN;
                        }
                        else if ((tmpValue = mh.getPaperSize(msize)) == null)
                        {
                            tmpValue = STRINGUNKNOWN;
                        }
                        else if (containsREX(tmpValue))
                        {
                            tmpValue = convertEX(tmpValue);
                        }
                        else if (containsR(tmpValue))
                        {
                            tmpValue = appendREX(tmpValue);   //should be R, using REXSIZE for it
                        }

                        statusArray.Add(tmpValue);
                        break;

                    case LOGIC6:

                        int supportedinchmet = -1;    //Only used for NA/EU model
                        if (cxDataArray[6] != null)
                        {
                            supportedinchmet = cxDataArray[6].getIntegerAt(i);
                        }

                        string model1 = mh.getLogicAttribute(propID, modelName);
                        tmpValue = string.Empty;

                        if (supportedinchmet <= 0 || model1.Equals("ro") || i > 0)
                        {
                            msize = cxDataArray[5].getIntegerAt(i);
                            if (msize.Equals(UNKNOWNSIZE))
                            {
                                tmpValue = STRINGUNKNOWN;
                            }
                            else if ((tmpValue = mh.getPaperSize(msize)) == null)
                            {
                                tmpValue = STRINGUNKNOWN;
                            }
                            else
                            {
                                tmpValue = convert(tmpValue);
                            }

                        }

                        // Unlike logic 3, these Auto checks run for every tray after the size
                        // lookup, so a select mode of 1 or 2 replaces the size name even for later
                        // trays or an "ro" model.
                        if (supportedinchmet == 1)
                        {
                            tmpValue = "Auto (Inch)";
                        }
                        else if (supportedinchmet == 2)
                        {
                            tmpValue = "Auto (Metric)";
                        }

                        statusArray.Add(tmpValue);
                        break;
                        
                    case LOGIC7:
                        // Logic 7 repeats logic 3 step by step, including the "gdi2" handling of
                        // code 68 and the first-tray rule for Auto modes.
                        RequestResult requestResult = this.relatedProps[2105152];
                        int supportedInchOrMetric = -1;//Only used for NA/EU model
                        if (cxDataArray[6] != null)
                        {
                            supportedInchOrMetric = cxDataArray[6].getIntegerAt(i);
                        }

                        string modelLogic = mh.getLogicAttribute(propID, modelName);
                        tmpValue = string.Empty;

                        if (supportedInchOrMetric <= 0 || modelLogic.Equals("ro") || i > 0)
                        {
                            msize = cxDataArray[5].getIntegerAt(i);
                            if (msize.Equals(UNKNOWNSIZE))
                            {
                                tmpValue = STRINGUNKNOWN;
                            }
                            else
                            {
                                tmpValue = mh.getPaperSize(msize);

                                if (tmpValue == null)
                                {
                                    tmpValue = STRINGUNKNOWN;
                                }
                                else if (requestResult.VectorValue != null && !requestResult.VectorValue[0].ToString().ToLower().Equals("gdi2"))
                                {
                                    tmpValue = convert(tmpValue);
                                }
                                
                                if (requestResult.VectorValue != null && requestResult.VectorValue[0].ToString().ToLower().Equals("gdi2") && msize == 68)
                                {
                                    tmpValue = "A5-R";
                                }
                            }
                        }
                        else if (supportedInchOrMetric == 1)
                        {                            
                            tmpValue = "Auto (Inch)";
                        }
                        else if (supportedInchOrMetric == 2)
                        {                            
                            tmpValue = "Auto (Metric)";
                        }

                        statusArray.Add(tmpValue);
                        break;

                    default:
                        statusArray.Add("Unknown");
                        break;
                }
            }

            return statusArray;
        }

        /// <summary>
        /// True when tmpValue occurs anywhere in INPUT_PAPER_SIZE_EX; "B5" is found, while "Legal"
        /// is not.
        /// </summary>
        private bool containsR(string tmpValue)
        {
            return INPUT_PAPER_SIZE_EX.IndexOf(tmpValue) != -1;    // -1 means no match found
        }

        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }

        public override RequestResult GetProperty(object idparam)
        {
            // Op_SPL must be captured before logicType is masked below; otherwise the high bits
            // that form tmpop would be lost on later calls.
            if (Op_SPL < 0)
            {
                // For propID 5426 the logic type is looked up as if for 60629 on this model.
                if (propID == 5426)
                {
                    Op_SPL = ModelHandler.getModelHandler().getLogicType(60629, modelName);
                }
                else
                {
                    Op_SPL = logicType;
                }
            }

            tmpop = Op_SPL & FORCELOGIC2;
            // Masking rewrites the inherited field; masking again on a later call leaves the value
            // unchanged.
            logicType = logicType & LOGIC_MASK;

            if (!IsValid())
            {
                return null;
            }

            cxDataArray = new ContextData[keyArray.Length];

            RequestResult requestResult = null;
            containsIndex = false;
            if (idparam != null && ((Hashtable)idparam).ContainsKey(PARAM_INDEX))
            {
                containsIndex = true;
            }

            //For this operator varies from model to model, so do it as a special case
            switch (logicType)
            {
                // Each read stops the call at its first error; the replies of all reads stay in
                // cxDataArray for getStatusArray.
                case LOGIC1:    //Type1                    
                    requestResult = getProperty(0, (Hashtable)idparam, target, null);
                    if (requestResult != null)
                    {
                        return requestResult;
                    }

                    requestResult = getProperty(1, (Hashtable)idparam, target, null);
                    if (requestResult != null)
                    {
                        return requestResult;
                    }

                    requestResult = getProperty(2, (Hashtable)idparam, target, null);
                    if (requestResult != null)
                    {
                        return requestResult;
                    }

                    requestResult = getProperty(3, (Hashtable)idparam, target, null);
                    if (requestResult != null)
                    {
                        return requestResult;
                    }

                    requestResult = getProperty(4, (Hashtable)idparam, target, null);
                    if (requestResult != null)
                    {
                        return requestResult;
                    }
                    break;

                case LOGIC2:    //Type2
                    requestResult = getProperty(0, (Hashtable)idparam, target, null);
                    if (requestResult != null)
                    {
                        return requestResult;
                    }

                    requestResult = getProperty(1, (Hashtable)idparam, target, null);
                    if (requestResult != null)
                    {
                        return requestResult;
                    }

                    requestResult = getProperty(2, (Hashtable)idparam, target, null);
                    if (requestResult != null)
                    {
                        return requestResult;
                    }
                    break;

                case LOGIC3:    //Type3
                    // The select-mode read is not checked: its error is overwritten by the key 5
                    // read, so only a failed key 5 read ends the call.
                    requestResult = getProperty(6, (Hashtable)idparam, target, null);

                    requestResult = getProperty(5, (Hashtable)idparam, target, null);
                    if (requestResult != null)
                    {
                        return requestResult;
                    }

                    break;

                case LOGIC4:    //Type4
                    requestResult = getProperty(5, (Hashtable)idparam, target, null);
                    if (requestResult != null)
                    {
                        return requestResult;
                    }
                    break;

                case LOGIC6:    //Type6
                    // As in logic 3, only the key 5 read decides whether the call fails.
                    requestResult = getProperty(6, (Hashtable)idparam, target, null);

                    requestResult = getProperty(5, (Hashtable)idparam, target, null);
                    if (requestResult != null)
                    {
                        return requestResult;
                    }

                    break;

                case LOGIC7:    //Type7
					requestResult = getProperty(6, (Hashtable)idparam, target, null);
                    requestResult = getProperty(5, (Hashtable)idparam, target, null);
                    if (requestResult != null)
                    {
                        return requestResult;
                    }
                    break;
                default:
                    return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            // Reached only when every checked read succeeded.
            return createRequestResultIfSuccess();
        }


        public override RequestResult SetProperty(object idparam, object value)
        {
            // Unlike GetProperty, Op_SPL is taken straight from logicType here, even for propID
            // 5426; it still holds the high bits when GetProperty has not masked logicType yet.
            if (Op_SPL < 0)
            {
                Op_SPL = logicType;
            }

            tmpop = Op_SPL & FORCELOGIC2;
            logicType = logicType & LOGIC_MASK;

            if (!IsValid())
            {
                return null;
            }
            RequestResult ret = null;

            if (isWritable == false)
            {
                ret = new ErrorResult(Operator_Fields.OP_READ_ONLY);
                return ret;
            }

            // The tray-name operator gets this operator's adaptor and target before its read, and
            // its result is handed to getSeqCode.
            inputName.SetAdaptor(adaptor);
            inputName.SetTarget(target);

            RequestResult inputNameResult = inputName.GetProperty(idparam);

            // The size name in value becomes a device code here: a paper size code, or -2 or -1
            // for the two Auto choices.
            int seq = getSeqCode(inputNameResult.VectorValue, value);

            cxDataArray = new ContextData[keyArray.Length];

            switch (logicType)
            {
                case LOGIC1:    //Type1
                    // Logic 1 writes the same code to each of keys 0 to 4, stopping at the first
                    // failure.
                    ret = getProperty(0, (Hashtable)idparam, target, seq);
                    if (ret != null)
                    {
                        return ret;
                    }

                    ret = getProperty(1, (Hashtable)idparam, target, seq);
                    if (ret != null)
                    {
                        return ret;
                    }

                    ret = getProperty(2, (Hashtable)idparam, target, seq);
                    if (ret != null)
                    {
                        return ret;
                    }

                    ret = getProperty(3, (Hashtable)idparam, target, seq);
                    if (ret != null)
                    {
                        return ret;
                    }

                    ret = getProperty(4, (Hashtable)idparam, target, seq);
                    if (ret != null)
                    {
                        return ret;
                    }

                    break;

                case LOGIC2:    //Type2
                    ret = getProperty(0, (Hashtable)idparam, target, seq);
                    if (ret != null)
                    {
                        return ret;
                    }

                    ret = getProperty(1, (Hashtable)idparam, target, seq);
                    if (ret != null)
                    {
                        return ret;
                    }

                    ret = getProperty(2, (Hashtable)idparam, target, seq);
                    if (ret != null)
                    {
                        return ret;
                    }

                    break;

                case LOGIC3:    //Type3
                    // An Auto choice is written as the select mode on key 6 (Abs gives 2 for
                    // Metric and 1 for Inch). Both keys are then read back so that the status
                    // reflects the device. A failed write returns its error; otherwise only the
                    // last read's error is returned.
                    if ((seq.Equals(AUTO) || seq.Equals(AUTOINCH)))
                    {
                        decimal getAppropriatedMedia = Math.Abs(seq);

                        ret = getProperty(6, (Hashtable)idparam, target, (int)getAppropriatedMedia);
                        if (ret != null) { return ret; }
                        ret = getProperty(5, (Hashtable)idparam, target, null);
                        ret = getProperty(6, (Hashtable)idparam, target, null);
                    }

                    else
                    {
                        ret = getProperty(5, (Hashtable)idparam, target, seq);
                        if (ret != null) { return ret; }
                        ret = getProperty(6, (Hashtable)idparam, target, null);
                    }
                    if (ret != null)
                    {
                        return ret;
                    }

                    break;

                case LOGIC4:    //Type4
                    // Logic 4 writes the raw value, not the code from getSeqCode, to key 5.
                    ret = getProperty(5, (Hashtable)idparam, target, value);
                    if (ret != null)
                    {
                        return ret;
                    }
                    break;

                case LOGIC6:    //Type6
                    // Same order as logic 3: an Auto choice writes the select mode and then reads
                    // both keys back, while a size is written to key 5 and key 6 is read back.
                    if ((seq.Equals(AUTO) || seq.Equals(AUTOINCH)))
                    {
                        decimal getAppropriatedMedia = Math.Abs(seq);

                        ret = getProperty(6, (Hashtable)idparam, target, (int)getAppropriatedMedia);
                        if (ret != null) { return ret; }
                        ret = getProperty(5, (Hashtable)idparam, target, null);
                        ret = getProperty(6, (Hashtable)idparam, target, null);
                    }

                    else
                    {
                        ret = getProperty(5, (Hashtable)idparam, target, seq);
                        if (ret != null) { return ret; }
                        ret = getProperty(6, (Hashtable)idparam, target, null);
                    }
                    if (ret != null)
                    {
                        return ret;
                    }

                    break;

                case LOGIC7:    //Type7
                    if ((seq.Equals(AUTO) || seq.Equals(AUTOINCH)))
                    {
                        decimal getAppropriatedMedia = Math.Abs(seq);

                        ret = getProperty(6, (Hashtable)idparam, target, (int)getAppropriatedMedia);
                        if (ret != null) { return ret; }
                        ret = getProperty(5, (Hashtable)idparam, target, null);
                        ret = getProperty(6, (Hashtable)idparam, target, null);
                    }
                    else
                    {
                        // A size write for logic 7 sends only key 5, so key 6 stays null and
                        // getStatusArray treats every tray as a size lookup.
                        ret = getProperty(5, (Hashtable)idparam, target, seq);
                    }

                    if (ret != null)
                    {
                        return ret;
                    }
                    break;


                default:
                    return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            return createRequestResultIfSuccess();
        }

        private RequestResult createRequestResultIfSuccess()
        {
            RequestResult result;
                    int i = 0;

            // Picks the key whose SubList becomes the result's Index: key 0 for logic 1 and 2 and
            // key 5 otherwise, the same key getStatusArray counts trays from.
            switch (logicType)
            {
                case LOGIC1:
                    i = 0;
                    break;
                case LOGIC2:
                    i = 0;
                    break;
                case LOGIC3:
                    i = 5;
                    break;
                case LOGIC4:
                    i = 5;
                    break;
                case LOGIC6:
                    i = 5;
                    break;
                case LOGIC7:
                    i = 5;
                    break;
                default:
                    return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

                    ArrayList indexList = cxDataArray[i].SubList;

                    ArrayList statusList = getStatusArray();
                    if (statusList != null)
                    {
                        result = new RequestResult(statusList);
                        result.Index = indexList;
                    }
                    else
                    {
                        result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
                    }

            return result;
        }

        /// <summary>
        /// setting for setProperty
        /// </summary>
        private int getSeqCode(ArrayList list, object value)
        {
            // Only the first item of value is read, so value must be a non-empty enumerable. Any
            // name other than the two Auto strings passes through convert before ModelHandler maps
            // it to a code, so a name shown as "A4-R" is looked up as "A4" when A4 is flagged for
            // this tray.
            int rtn = 0;
            string str = "";

            System.Collections.IEnumerator enume = (value as IEnumerable).GetEnumerator();
            enume.MoveNext();
            str = enume.Current.ToString();

            if (str.Equals("Auto (Metric)"))
            {
                rtn = AUTO;
            }
            else if (str.Equals("Auto (Inch)"))
            {
                rtn = AUTOINCH;
            }
            else
            {
                    // "216 x 340 mm" is rewritten to "8.5x13.5", and the lookup after this block
                    // uses the rewritten text, because that lookup replaces rtn.
                    if(str.Equals("216 x 340 mm"))
                    {
                        str = str.Replace("216 x 340 mm","8.5x13.5");
                        rtn = ModelHandler.getModelHandler().getPaperSizeCode(str);
                    }
                rtn = ModelHandler.getModelHandler().getPaperSizeCode(convert(str));
            }
            return rtn;
             
        }

        /// <summary>
        /// setting for getProperty
        /// </summary>
        private string getPaperInString(int i)
        {
            // Key 0 gives the media code of tray i, and keys 1 and 2 give its feed and cross
            // dimensions. A dimension of -1 returns "Other" and -2 returns "Unknown" before the
            // media code is checked; media code 3 uses the custom map, 4 the other map, and any
            // other code gives "Unknown".
            int mediaSizeCode = cxDataArray[0].getIntegerAt(i);
            int feedSizeCode = cxDataArray[1].getIntegerAt(i);
            int crossSizeCode = cxDataArray[2].getIntegerAt(i);

            if (((AUTOINCH).Equals(feedSizeCode)) || (AUTOINCH).Equals(crossSizeCode))
            {
                return STRINGOTHER;
            }
            else if (((AUTO).Equals(feedSizeCode)) || (AUTO).Equals(crossSizeCode))
            {
                return STRINGUNKNOWN;
            }
            else if ((3).Equals(mediaSizeCode))
            {
                // Custom setting
                return getPaperSizeInCustom(feedSizeCode, crossSizeCode);
            }
            else if ((4).Equals(mediaSizeCode))
            {
                // Other Setting
                return getPaperSizeInOther(feedSizeCode, crossSizeCode);
            }

            return STRINGUNKNOWN;
        }

        /// <summary>
        /// toCustom
        /// Input: int feed direction, int cross direction
        /// Output: Custom Mapping paper size
        /// </summary>
        private string getPaperSizeInCustom(int feeddir, int crossdir)
        {
            // Finds the map key nearest to the product of the two dimensions, each divided by 10
            // with integer division. Keys are walked in ascending order until one exceeds the
            // product; the closer of it and the previous key wins, and a tie goes to the larger.
            // Example: 2794 and 2159 give 279 × 215 = 59985, and with keys 50000 and 60000 the
            // gaps are 9985 and 15, so 60000 is chosen.
            int out_val = 0;
            int in_val = 0;
            int old_val = 0;
            string ret_val = null;
            SortedList compMap = (SortedList)mapList[0];

            out_val = (feeddir / 10) * (crossdir / 10);

            System.Collections.IEnumerator enume = compMap.Keys.GetEnumerator();
            while (enume.MoveNext())
            {
                old_val = in_val;
                in_val = (int)enume.Current;

                // If the first key already exceeds the product, old_val is 0 and compMap[0] is
                // null unless 0 is a key; if no key exceeds it, ret_val stays null. Both cases
                // give "Unknown".
                if (in_val > out_val)
                {
                    if (((in_val - out_val) > (out_val - old_val)))
                    {
                        ret_val = (string)compMap[old_val];
                    }
                    else
                    {
                        ret_val = (string)compMap[in_val];
                    }
                    break;
                }
            } //end of while;

            if (ret_val == null)
            {
                return "Unknown";
            }
            else
            {
                // customizedMap receives cross and then feed, so it tests whether the cross
                // dimension exceeds the feed dimension.
                return customizedMap(ret_val, crossdir, feeddir);
            }
        }


        /// <summary>
        /// toOther
        /// Input: int cross direction, int feed direction
        /// Output: Other Mapping paper size
        /// </summary>
        private string getPaperSizeInOther(int feeddir, int crossdir)
        {
            // Same nearest-key search as getPaperSizeInCustom, but over mapList[1] with each
            // dimension divided by 1000; for example 210000 and 297000 give 210 × 297 = 62370.
            int out_val = 0, in_val = 0, old_val = 0;
            string ret_val = null;

            SortedList compMap = (SortedList)mapList[1];

            out_val = (feeddir / 1000) * (crossdir / 1000);

            System.Collections.IEnumerator enume = compMap.Keys.GetEnumerator();
            while (enume.MoveNext())
            {
                old_val = in_val;
                in_val = (int)enume.Current;

                if (in_val > out_val)
                {
                    if (((in_val - out_val) > (out_val - old_val)))
                    {
                        ret_val = (string)compMap[old_val];
                    }
                    else
                    {
                        ret_val = (string)compMap[in_val];
                    }
                    break;
                }
            } //end of while;

            if (ret_val == null)
            {
                return "Unknown";
            }
            else
            {
                return customizedMap(ret_val, crossdir, feeddir);
            }
        }

        /// <summary>
        /// Description: additional Map should be checked for if it is supported or not dy tray you want
        /// R is different form other paper size, it should be considered seperately 
        /// </summary>
        private string customizedMap(string outputSize, int compareY, int compareX)
        {
            // A size flagged by isSupportedPaperSize keeps its name only when compareY is strictly
            // greater than compareX, and otherwise gets "-R"; unflagged sizes are returned
            // unchanged. With compareY 2159 and compareX 2794, a flagged "A4" becomes "A4-R".
            if (isSupportedPaperSize(outputSize))
            {

                if (isSupportedSize(compareY, compareX))
                {
                    return outputSize;
                }
                else
                {
                    return appendREX(outputSize);//REX paper size add R

                }
            }

            return outputSize;
        }

        /// <summary>
        /// change media which may has field or coss direction is X*Y to Y*X
        /// A4S,Letter etc.  can't take this step
        /// </summary>
        private string convert(string outputSize)
        {
            // Toggles the "-R" suffix, but only when the name without the suffix is flagged:
            // "A4-R" becomes "A4" and "A4" becomes "A4-R". Because the toggle is its own inverse,
            // getSeqCode can undo on write what getStatusArray did on read.
            if (isSupportedPaperSize (convertEX(outputSize)))
            {
                if (containsREX (outputSize))
                {
                    return convertEX(outputSize);
                }
                return appendREX (outputSize);
            }
            return outputSize;
        }

        /// <summary>
        /// To detect if the paper size should be supported by the tray
        /// </summary>
        /// <param name="paperSizeName"> A,R,L ... </param>
        /// <returns></returns>
        private bool isSupportedPaperSize(string paperSizeName)
        {
            // The device model is fetched on every call, before the table entry is checked. The
            // model table entry under 60629 for the name is parsed as an integer and ANDed with
            // tmpop: with tmpop 32, an entry of 48 passes and 16 fails. A missing entry also
            // fails, and a non-numeric entry makes int.Parse throw.
            string paperSizeAttribute = ModelHandler.getModelHandler().getTableData(60629, paperSizeName);
            string printerModel = getDeviceModel();

        if (paperSizeAttribute == null)
            {
                return false;
            }
            else if ((int.Parse(paperSizeAttribute) & tmpop) == 0) 
            {
                return false;
            }
            else if ((printerModel.Equals("PF-1100")) && (paperSizeName.Equals("Statement")))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Description: when final result is X*Y if compareX>compareY, it will return true else return false 
        /// </summary>
        private bool isSupportedSize(int compareX, int compareY)
        {
            // CompareTo returns 0 for equal values, so equal dimensions count as not supported.
            if (compareX.CompareTo(compareY) <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// detect paper size if it is R
        /// </summary>
        private bool containsREX(string str)
        {
            if (str.IndexOf(MATCH_RSUFFIX) == (-1))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// remove r suffix
        /// </summary>
        private string convertEX(string str)
        {
            // Replace removes every occurrence of "-R", not only a trailing one.
            return str.Replace(MATCH_RSUFFIX, REPLACE_RSUFFIX);
        }

        /// <summary>
        /// add r suffix
        /// </summary>
        private string appendREX(string str)
        {
            return str + MATCH_RSUFFIX;
        }

        private ErrorResult getProperty(int index, Hashtable idparam, VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Target dt, object value)
        {
            // Sends one GET or SET for keyArray[index] and keeps the reply in cxDataArray[index].
            // A null value means GET; any other value means a SET addressed by the two static
            // indexes. The method returns the error as an ErrorResult, or null on success, which
            // is what callers test.
            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = keyArray[index];

            if (value == null)
            {
                message.setType(AdaptorMessage.ACTION_TYPE_GET);
                message.setParameter(idparam);
            }

            else
            {
                message.setType(AdaptorMessage.ACTION_TYPE_SET);
                message.addIndex(hrPrinterIndex);
                message.addIndex(inputIndex);
                message.setParameter(idparam);
                message.Value = value;
            }

            cxDataArray[index] = context.sendMessage(adaptor, dt, message);
            ErrorObject errorobj = context.getError();
            if (errorobj.Error)
            {
                return new ErrorResult(errorobj);
            }

            return null;
        }

        private string getDeviceModel()
        {
            string printerModel = string.Empty;
            try
            {
                // Reads property 2157736 from the controller for this model and takes its first
                // vector value; any exception, including a missing value, yields an empty string.
                IDeviceController controller = DeviceController.GetController(modelName, null);
                printerModel = ((RequestResult)controller.GetProperty(2157736)).VectorValue[0].ToString();
            }
            catch
            {
                printerModel = String.Empty;
            }
            return printerModel;
        }
    }
}

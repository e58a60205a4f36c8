using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

/// <summary> BrandNameOp
/// id: 5041
/// output: String
/// prototype: parameter: Hashtable 
/// return RequestResult
/// Can't reable BrandMneName from GetProperty(). If there is BrandName mIbName in OperationSetting.xml, 
/// GetProperty uses two oids one is hrDeviceID(default) and the other "brandNameStd" 
/// One is to be used referencing OPERATION_SETTING_DATA. 
/// If not it switches to the one of BrandName;   
/// MIB NAME    MIB FILE NAME   
/// hrDeviceID    kkc_hrdevice       
/// </summary>

public class BrandNameOp : OperatorImpl
{
    /// <summary>
    /// Returned as-is when logicType is 1, and substituted when the device resolves to a
    /// Jalrovik-based model.
    /// </summary>
    private const string JALROVIK = "Jalrovik";
    private const string ENTERPRISES = "1.3.6.1.4.1.";
    private const string DOT = ".";
    private string[] keyArray;
    private ContextData[] cxDataArray;
    private bool containsIndex;
    private const int INDEX_BRANDNAME = 0;
    private int hrDeviceIndex = 1;

    public BrandNameOp()
    {
        propID = 5041;
        keyArray = new string[] { "hrDeviceID" };
    }

    public override string[] GetAdaptorType()
    {
        return new string[] { "Snmp" };
    }

    private string BrandName
    {
        get
        {
            string temp = null;
            int start = -1;
            // Obtaining turned out to be string after ENTERPRISES.
            for (int i = 0; i < cxDataArray[0].StringList.Count; i++)
            {
                // Stop at the first returned string that contains the enterprises prefix; later
                // strings are not examined.
                temp = (string)cxDataArray[0].StringList[i];
                start = temp.LastIndexOf(ENTERPRISES);
                if (start >= 0)
                {
                    break;
                }
            }
            // If there is no SNMP corresponding string Values, Returns PrinterBrand 
            if (start < 0)
            {
                return CheckAdditionalJalrovikDevices(null);
            }
            else
            {
                // Move past the prefix so start points at the enterprise number itself.
                start += ENTERPRISES.Length;
            }

            // The enterprise number runs up to the next dot. Example: "x.1.3.6.1.4.1.999.2" gives
            // start at "999" and end at the dot after it, so number is "999".
            int end = temp.IndexOf(DOT, start);
            // IndexOf returns -1 when no dot follows, which makes start greater than end.
            if (start > end)
            {
                return CheckAdditionalJalrovikDevices(null);
            }
            string number = temp.Substring(start, end - start);
            ModelHandler mh = ModelHandler.getModelHandler();
            // Maps the enterprise number to a brand through the table for this property ID.
            string result = mh.getTableData(propID, number);
            // When the model table does not return an entry named after the result, the value is
            // re-checked against the Jalrovik devices.
            if (!mh.getModel(result).Name.Equals(result))
            {
                result = CheckAdditionalJalrovikDevices(result);
            }

            // A null brand from this path becomes a single space, so the caller still builds a
            // result rather than an error.
            return result ?? " ";
        }
    }

    private string CheckAdditionalJalrovikDevices(string result)
    {
        // Input already equal to JALROVIK is returned unchanged; only other values, including null,
        // are re-checked.
        if (!JALROVIK.Equals(result))
        {
            // For the additional jalrovik devices there is no ModelNameOp and the enterprise id info... 
            // which returns null obtained with default i.e. hrDeviceID. 
            // Which should be converted in the meanwhile 
            ModelNameOp mm = new ModelNameOp();
            // Model name is read through its own operator on the same adaptor and target as this
            // one.
            mm.init("GENERAL", 5003);
            mm.SetAdaptor(adaptor);
            mm.SetTarget(target);
            RequestResult rrModel = mm.GetProperty(null);
            string model = null;
            // If DeviceController is composed of OOB, OperatorType for ModelNameOp is changed to sysDescr(id = 0). 
            // SNMPResponse value also is changed to "PRODUCT NAME" which is not ModelName. 
            // So if compare the value with ModelHandler, cannot detect  
            // Check if logicType is changed and defined as OEM or not 
            if (rrModel != null && !rrModel.isError())
            {
                model = rrModel.StringValue;
                // An OEM mapping of "JalrovikOEM" for the reported model is enough to answer
                // JALROVIK without the second query.
                string brand = BrandNameHandler.Instance.GetOemBrandName(rrModel.StringValue);
                if (brand != null && brand.Equals("JalrovikOEM"))
                {
                    return JALROVIK;
                }
            }

            // The based model name is preferred over the model name when both are present.
            BasedModelNameOp repOp = new BasedModelNameOp();
            repOp.init("GENERAL", 5003);
            repOp.SetAdaptor(adaptor);
            repOp.SetTarget(target);

            RequestResult repModel = repOp.GetProperty(null);
            string name = null;
            if (repModel != null && !repModel.isError())
            {
                name = repModel.StringValue;
            }

            // Falls back to the plain model name only when the based model name is null or empty.
            string modelName = !string.IsNullOrEmpty(name) ? name : model;
            ModelHandler mh = ModelHandler.getModelHandler();

            // Any model known to the model table counts as a Jalrovik device here.
            if (!string.IsNullOrEmpty(modelName) && mh.ModelTable[modelName] != null)
            {
                return JALROVIK;
            }
        }
        // Neither check matched, so the original result, possibly null, is passed through.
        return result;
    }

    public override RequestResult GetProperty(object idparam)
    {
        switch (logicType)
        {
            // logicType 1 answers without querying the device.
            case 1:
                {
                    return new RequestResult(JALROVIK);
                }
            case 2:
                {
                    if (!IsValid())
                    {
                        return null;
                    }
                    cxDataArray = new ContextData[keyArray.Length];
                    RequestResult rr = null;
                    // sendMessage returns null on success, so a non-null value is always an error.
                    rr = sendMessage(INDEX_BRANDNAME, (Hashtable)idparam, target);
                    if (rr != null)
                    {
                        if (rr.getError() == Operator_Fields.OP_TIMEOUT)
                        {
                            // On timeout the query is retried once with the hrDevice index
                            // appended. containsIndex stays true for later calls on this instance.
                            containsIndex = true;
                            rr = sendMessage(INDEX_BRANDNAME, (Hashtable)idparam, target);
                            if (rr != null)
                            {
                                return rr;
                            }
                        }
                        else
                        {
                            return rr;
                        }
                    }
                    // Reached on success of either attempt; the brand is then derived from the
                    // stored context data.
                    return toRequestResult();
                }
            default:
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
        }
    }

    private RequestResult toRequestResult()
    {
        RequestResult rr;
        ArrayList subIndex = cxDataArray[0].SubList;
        string temp = BrandName;
        if (temp != null)
        {
            rr = new RequestResult(temp);
            rr.Index = subIndex;
        }
        else
        {
            rr = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
        }
        return rr;
    }

    private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
    {
        AdaptorMessage msg = AdaptorMessage.create(adaptor);
        msg.Key = keyArray[index];
        msg.setType(AdaptorMessage.GET);
        if (containsIndex)
        {
            msg.addIndex(hrDeviceIndex);
        }
        msg.setParameter(idparam);
        cxDataArray[index] = context.sendMessage(adaptor, dt, msg);
        ErrorObject err = context.getError();
        if (err.Error)
        {
            return new ErrorResult(err);
        }
        return null;
    }

    /// <summary>
    /// Case-insensitive comparison, so "JALROVIK" and "jalrovik" both count. A null result or null
    /// string gives false.
    /// </summary>
    public bool isJalrovikDevice(object idparam)
    {
        RequestResult res = GetProperty(idparam);
        if (res == null || res.StringValue == null)
        {
            return false;
        }
        else
        {
            return JALROVIK.ToLower().Equals(res.StringValue.ToLower());
        }
    }
}

/*
 * Reports the type of each channel of a device by reading prtChannelType over SNMP and turning
 * every returned integer into a label. GetProperty decides from the caller's Hashtable whether the
 * request carries the device index. sendMessage stores the reply in cxDataArray, and the
 * ChannelType property walks it entry by entry, while the reply's sub indexes become the result's
 * Index. Type 1 entries are told apart by logicType and, for some logic types, by sub index, so
 * the same reply can yield "Network" or "Option Network". Codes with no mapping come back as
 * INVALID_VALUE.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

/// <summary> ChannelTypeOp
/// id: 5650
/// output: ArrayList
/// prototype: parameter: Hashtable 
/// return RequestResult
/// parameter: Hashtable containing index.(SNMP only). ex.) With index: idparam.put("index", "prtChannelType")
/// 
/// Description
/// This Operator gets the channel types of the device.
/// 
/// MIB Name:prtChannelType
/// MIB File Name: mib2.mi(rfc1759.mi).txt
/// </summary>

public class ChannelTypeOp : OperatorImpl
{
    private const string PARAM_INDEX = "index";
    private const int INDEX_CHANNELTYPE = 0;
    private const string NETWORK = "Network";
    private const string OPT_NETWORK = "Option Network";
    private const string PARALLEL = "Parallel";
    private const string SERIAL = "Serial";
    private const string USB = "USB";
    private const int TYPE_IEEE1284PORT = 5;
    private const int TYPE_OTHER = 1;
    private const int TYPE_USB = 34;
    private const int TYPE_SERIALPORT = 3;
    private const int SERIAL_NUMBER = 3;
    private const int TYPE_OPTNETWORK = 4;
    private string[] keyArray;

    private ContextData[] cxDataArray;

    private bool containsIndex;

    private int hrDeviceIndex = 1;

    public ChannelTypeOp()
    {
        propID = 5650;
        keyArray = new string[] { "prtChannelType" };
    }

    public override string[] GetAdaptorType()
    {
        return new string[] { "Snmp" };
    }

    /// <summary>
    /// Builds one label per reply entry, in reply order. Example with logicType 1 and types 5, 1,
    /// 34 at sub indexes 1, 2, 3: "Parallel", then "Network" (sub index 2 matches neither 3 nor 4),
    /// then "USB".
    /// </summary>
    private ArrayList ChannelType
    {
        get
        {
            ContextData cxData = cxDataArray[0];
            int length = cxData.Count;
            ArrayList vec = ArrayList.Synchronized(new ArrayList(length));
            int subValue = -1;
            int channelValue = 0;
            string res = null;
            for (int i = 0; i < length; i++)
            {
                channelValue = cxData.getIntAt(i);
                if (channelValue == TYPE_OTHER)
                {
                    // Case 1 gives "Option Network" for sub index 3 or 4. Case 2 gives it for
                    // every type 1 entry, and case 3 only for sub index 4. A result left null
                    // falls through to getChannel, which names type 1 "Network". An unknown
                    // logicType gives INVALID_VALUE for these entries.
                    switch (logicType)
                    {
                        case 1:
                            // follow specification. get from sub index value.
                            subValue = (int)cxData.getSubAt(i);
                            if (SERIAL_NUMBER.Equals(subValue))
                            {
                                res = OPT_NETWORK;
                            }
                            else if (TYPE_OPTNETWORK.Equals(subValue))
                            {
                                res = OPT_NETWORK;
                            }
                            break;
                        case 2:
                            res = OPT_NETWORK;
                            break;
                        case 3:
                            subValue = (int)cxData.getSubAt(i);
                            if (TYPE_OPTNETWORK.Equals(subValue))
                            {
                                res = OPT_NETWORK;
                            }
                            break;
                        default:
                            res = INVALID_VALUE;
                            break;
                    }
                    if (res == null)
                    {
                        res = getChannel(channelValue);
                    }
                }
                else
                {
                    res = getChannel(channelValue);
                }
                vec.Add(res);
                // Reset so that one entry's label never carries into the next type 1 entry whose
                // case leaves the label unset.
                res = null;
            }
            return vec;
        }
    }

    /// <summary> getProperty
    /// GetProperty() of ChannelTypeOp returns ArrayList of String values, 
    /// one per channel: "Parallel", "Serial", "USB", "Network" 
    /// or "Option Network". 
    /// </summary>
    /// <param name="idparam">
    /// </param>

    public override RequestResult GetProperty(object idparam)
    {
        // returns null if the printer is not consuming this operator.
        if (!IsValid())
        {
            return null;
        }
        cxDataArray = new ContextData[keyArray.Length];
        RequestResult rr = null;
        // Only the presence of the "index" key matters, not its value.
        containsIndex = false;
        if (idparam != null && ((Hashtable)idparam).ContainsKey(PARAM_INDEX))
        {
            // sendMessage then appends hrDeviceIndex (1) to the GET. The flag is cleared on every
            // call, so a request without the key is sent without an index even after one that had
            // it.
            containsIndex = true;
        }
        rr = sendMessage(INDEX_CHANNELTYPE, (Hashtable)idparam, target);
        if (rr != null)
        {
            return rr;
        }
        return toRequestResult();
    }

    private RequestResult toRequestResult()
    {
        RequestResult rr;
        ArrayList subIndex = cxDataArray[0].SubList;
        ArrayList temp = ChannelType;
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

    /// <summary>
    /// Maps 5 to "Parallel", 3 to "Serial", 34 to "USB" and 1 to "Network". Every other code,
    /// including 4, gives INVALID_VALUE.
    /// </summary>
    private string getChannel(int type)
    {
        switch (type)
        {
            case TYPE_IEEE1284PORT:
                return PARALLEL;
            case TYPE_SERIALPORT:
                return SERIAL;
            case TYPE_USB:
                return USB;
            case TYPE_OTHER:
                return NETWORK;
            default:
                return INVALID_VALUE;
        }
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
        // The reply is kept in this key's slot, where toRequestResult and ChannelType read it. On
        // a context error an ErrorResult is returned instead.
        cxDataArray[index] = context.sendMessage(adaptor, dt, msg);
        ErrorObject err = context.getError();
        if (err.Error)
        {
            return new ErrorResult(err);
        }
        return null;
    }
}

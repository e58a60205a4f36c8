/*
 * Reads and writes a device's buzzer mode over SNMP through kcprtBuzzerMode, translating between
 * the strings "On" and "Off" and the device values 1 and 0. Get and set share one sendMessage,
 * which builds a GET when no value is given and a SET otherwise, and stores the reply in
 * cxDataArray. toRequestResult then converts that reply, so after a set the result shows what the
 * device returned. Context errors are returned as ErrorResult, and a reply value other than 0 or 1
 * yields OP_UNEXPECTED_RESPONSE.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

/// <summary> BuzzerOp
/// id: 5029
/// values: Off|On
/// output: String
/// prototype: parameter: Hashtable 
/// return RequestResult</summary>

public class BuzzerOp : OperatorImpl
{
    private const string OFF_BUZZER = "Off";

    private const string ON_BUZZER = "On";

    private const int VALUE_OFF = 0;

    private const int VALUE_ON = 1;

    private const int INDEX_BUZZERMODE = 0;

    private string[] keyArray;

    private ContextData[] cxDataArray;

    public override string[] GetAdaptorType()
    {
        return new string[] { "Snmp" };
    }

    /// <summary>
    /// Both index fields are appended, in this order, only to SET messages. A GET carries no
    /// explicit index.
    /// </summary>
    private int hrDeviceIndex = 1;

    private int kcprtBuzzerIndex = 1;

    public BuzzerOp()
    {
        propID = 5029;
        keyArray = new string[] { "kcprtBuzzerMode" };
    }

    public override RequestResult GetProperty(object idparam)
    {
        if (!IsValid())
        {
            return null;
        }

        // A fresh reply array is made on each call, so a reply from an earlier call is never read.
        cxDataArray = new ContextData[keyArray.Length];
        RequestResult rr;
        rr = sendMessage(INDEX_BUZZERMODE, (Hashtable)idparam, target, null);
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
        string temp = getBuzzer();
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

    private string getBuzzer()
    {
        // Only the first value of the reply is examined: 1 gives "On", 0 gives "Off", and 2 gives
        // null.
        int temp = cxDataArray[0].getIntegerAt(INDEX_BUZZERMODE);
        if (VALUE_ON.Equals(temp))
        {
            return ON_BUZZER;
        }
        else if (VALUE_OFF.Equals(temp))
        {
            return OFF_BUZZER;
        }
        return null;
    }

    public override RequestResult SetProperty(object idparam, object value)
    {
        if (!IsValid())
        {
            return null;
        }

        RequestResult rr = null;

        if (!isWritable)
        {
            return new ErrorResult(Operator_Fields.OP_READ_ONLY);
        }

        // Only strings are accepted, and matching in setBuzzer is exact and case-sensitive, so
        // "on" is rejected with OP_INVALID_PARAMETER.
        if (!(value is string))
        {
            return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
        }

        value = setBuzzer(value);
        if (value == null)
        {
            return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
        }
        cxDataArray = new ContextData[keyArray.Length];
        rr = sendMessage(INDEX_BUZZERMODE, (Hashtable)idparam, target, value);
        if (rr != null)
        {
            return rr;
        }
        return toRequestResult();
    }

    private object setBuzzer(object value)
    {
        if (ON_BUZZER.Equals(value))
        {
            return VALUE_ON;
        }
        else if (OFF_BUZZER.Equals(value))
        {
            return VALUE_OFF;
        }
        return null;
    }

    private RequestResult sendMessage(int index, Hashtable idparam, Target dt, object value)
    {
        AdaptorMessage msg = AdaptorMessage.create(adaptor);
        msg.Key = keyArray[index];
        // A null value selects GET. SetProperty always passes a boxed 0 or 1 here, so a set always
        // goes out as SET.
        if (value == null)
        {
            msg.setType(AdaptorMessage.GET);
            msg.setParameter(idparam);
        }
        else
        {
            msg.setType(AdaptorMessage.SET);
            msg.addIndex(hrDeviceIndex);
            msg.addIndex(kcprtBuzzerIndex);
            msg.setParameter(idparam);
            msg.Value = value;
        }
        cxDataArray[index] = context.sendMessage(adaptor, dt, msg);
        ErrorObject err = context.getError();
        if (err.Error)
        {
            return new ErrorResult(err);
        }
        return null;
    }
}

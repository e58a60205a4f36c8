/*
 * Reads and writes the Wi-Fi access point SSID as property 10391, using the single key
 * kmnetWifiAPssid at network index 1. GetProperty and SetProperty each create a fresh cxDataArray
 * and send one request through sendMessage, which stores the reply in the array slot.
 * toRequestResult then builds the result from that slot. The SSID travels through members named
 * INDEX_READCOMMUNITY and ReadCommunity.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class WiFiNetworkNameSSIDOp : OperatorImpl
{
    private const int INDEX_READCOMMUNITY = 0;
    private const int kmNetworkIndex = 1;
    /// <summary>
    /// Rebuilt on every call with one reply per key. toRequestResult must run only after
    /// sendMessage has filled the slot it reads.
    /// </summary>
    private ContextData?[] cxDataArray;

    private readonly string[] keyArray;

    public WiFiNetworkNameSSIDOp()
    {
        propID = 10391;

        keyArray = new[]
        {
            "kmnetWifiAPssid"
        };
    }

    private string ReadCommunity
    {
        get
        {
            // The text is cut at the first NUL character, so Office followed by padding NULs
            // becomes Office. Text without a NUL is returned unchanged.
            var community = cxDataArray[INDEX_READCOMMUNITY].getStringAt(0);
            var nullIndex = community.IndexOf('\0');
            if (nullIndex != -1)
            {
                community = community.Substring(0, nullIndex);
            }

            return community;
        }
    }

    public override string[] GetAdaptorType()
    {
        return new[] { "Snmp" };
    }

    public override RequestResult GetProperty(object? idparam)
    {
        if (!IsValid())
        {
            return null;
        }

        cxDataArray = new ContextData[keyArray.Length];

        ErrorResult? errResult = null;

        // Passing a null value makes sendMessage issue a read.
        errResult = sendMessage(INDEX_READCOMMUNITY, (Hashtable)idparam, target, null);
        if (errResult != null)
        {
            return errResult;
        }

        return toRequestResult();
    }

    public override RequestResult SetProperty(object? idparam, object? value)
    {
        if (!IsValid())
        {
            return null;
        }

        cxDataArray = new ContextData[keyArray.Length];

        ErrorResult errResult;

        if (!isWritable)
        {
            errResult = new ErrorResult(Operator_Fields.OP_READ_ONLY);
            return errResult;
        }

        // Only string values are accepted. Null or numeric input returns OP_INVALID_PARAMETER
        // without contacting the device.
        if (value is not string)
        {
            errResult = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            return errResult;
        }

        errResult = sendMessage(INDEX_READCOMMUNITY, (Hashtable)idparam, target, value);
        if (errResult != null)
        {
            return errResult;
        }

        return toRequestResult();
    }

    private ErrorResult? sendMessage(int index, Hashtable? idparam, Target dt, object? value)
    {
        var message = AdaptorMessage.create(adaptor);

        message.Key = keyArray[index];
        message.addIndex(kmNetworkIndex);

        // value decides the request type: null builds an integer-typed read, and anything else
        // builds a string-typed write that carries the value.
        if (value == null)
        {
            message.setType(ContextType.CONTEXT_INTEGER);
            message.setParameter(idparam);
        }
        else
        {
            message.setType(ContextType.CONTEXT_STRING);
            message.setParameter(idparam);
            message.Value = value;
        }

        // The reply is stored before the error check, so on error the slot still holds whatever
        // the context returned.
        cxDataArray[index] = context.sendMessage(adaptor, dt, message);
        var error = context.getError();

        if (error.Error)
        {
            return new ErrorResult(error);
        }

        return null;
    }

    private RequestResult toRequestResult()
    {
        RequestResult reqResult;
        // After a write, the result is built from the reply to the set request.
        var index = cxDataArray[INDEX_READCOMMUNITY].SubList;

        var readComm = ReadCommunity;

        // A null string gives OP_UNEXPECTED_RESPONSE. Otherwise the result carries the SSID and
        // the reply's SubList as its Index.
        if (readComm != null)
        {
            reqResult = new RequestResult(readComm);
            reqResult.Index = index;
        }
        else
        {
            reqResult = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
        }

        return reqResult;
    }
}

/*
 * Reads and writes the Wi-Fi access point WEP key index as property 10396 over SNMP, on key
 * kmnetWifiAPwepKeyIndex at network index 1. Reads return the string at position 0 of the reply.
 * Writes convert the value to an int before sending. Context errors become an ErrorResult.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class WiFiWEPKeyIndexOp : OperatorImpl
{
    private const int kmNetworkIndex = 1;

    private readonly string key;

    public WiFiWEPKeyIndexOp()
    {
        propID = 10396;
        key = "kmnetWifiAPwepKeyIndex";
    }

    public override string[] GetAdaptorType()
    {
        return new[] { "Snmp" };
    }

    public override RequestResult GetProperty(object? idparam)
    {
        if (!IsValid())
        {
            // An invalid operator yields null rather than an ErrorResult.
            return null;
        }

        var message = AdaptorMessage.create(adaptor);
        message.Key = key;
        message.setType(ContextType.CONTEXT_INTEGER);
        message.addIndex(kmNetworkIndex);
        message.setParameter((Hashtable)idparam);

        var contextData = context.sendMessage(adaptor, target, message);
        var error = context.getError();
        RequestResult reqResult;

        if (error.Error)
        {
            reqResult = new ErrorResult();
            reqResult.setValue(error);
        }
        else
        {
            reqResult = new RequestResult();
            reqResult.setValue(contextData.getStringAt(0));
        }

        return reqResult;
    }

    public override RequestResult SetProperty(object? idparam, object value)
    {
        if (!IsValid())
        {
            return null;
        }

        RequestResult reqResult;
        if (!isWritable)
        {
            // A read-only operator returns OP_READ_ONLY before any message is built.
            reqResult = new ErrorResult(Operator_Fields.OP_READ_ONLY);
            return reqResult;
        }

        var message = AdaptorMessage.create(adaptor);

        message.Key = key;
        message.setType(ContextType.CONTEXT_STRING);
        message.addIndex(kmNetworkIndex);
        message.setParameter((Hashtable)idparam);
        // The value is formatted with ToString and then parsed by int.Parse, so the string "2" and
        // the integer 2 both send 2. Text such as "two" throws FormatException, a number too large
        // for an int throws OverflowException, and a null value throws before parsing.
        message.Value = int.Parse(value.ToString());

        context.sendMessage(adaptor, target, message);

        var error = context.getError();

        if (error.Error)
        {
            reqResult = new ErrorResult(error);
        }
        else
        {
            // Success is reported as the boxed integer 1.
            reqResult = new RequestResult((object)1);
        }

        return reqResult;
    }
}

/*
 * Reads and writes the Wi-Fi access point WEP key as property 10395 over SNMP only, on key
 * kmnetWifiAPwepKey at network index 1. It follows the same request pattern as the pre-shared key
 * operator: reads return the string at position 0, and writes pass the value through.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class WiFiWEPKeyOp : OperatorImpl
{
    private const int kmNetworkIndex = 1;
    private readonly string key;

    public WiFiWEPKeyOp()
    {
        propID = 10395;
        key = "kmnetWifiAPwepKey";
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
            // On a context error, the result is an ErrorResult whose value is the error object
            // itself.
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
            reqResult = new ErrorResult(Operator_Fields.OP_READ_ONLY);
            return reqResult;
        }

        var message = AdaptorMessage.create(adaptor);

        message.Key = key;
        message.setType(ContextType.CONTEXT_STRING);
        message.addIndex(kmNetworkIndex);
        message.setParameter((Hashtable)idparam);
        // The key is sent as given; its length and format are not checked here.
        message.Value = value;

        context.sendMessage(adaptor, target, message);

        var error = context.getError();

        if (error.Error)
        {
            reqResult = new ErrorResult(error);
        }
        else
        {
            // Success is reported as the boxed integer 1, not as the key that was written.
            reqResult = new RequestResult((object)1);
        }

        return reqResult;
    }
}

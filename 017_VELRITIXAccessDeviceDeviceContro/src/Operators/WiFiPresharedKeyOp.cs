/*
 * Reads and writes the Wi-Fi access point pre-shared key as property 10398 over SNMP, on key
 * kmnetWifiAPpreSharedKey at network index 1. GetProperty returns the string at position 0 of the
 * reply. SetProperty sends the given value unchanged as a string-typed write. Both methods turn a
 * context error into an ErrorResult.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class WiFiPresharedKeyOp : OperatorImpl
{
    private const int kmNetworkIndex = 1;
    private readonly string key;

    public WiFiPresharedKeyOp()
    {
        propID = 10398;
        key = "kmnetWifiAPpreSharedKey";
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
        // A read-only operator returns OP_READ_ONLY before any message is built.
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
        // Nothing is converted or checked here: whatever object the caller passes becomes the
        // message value.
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

/*
 * Reads the station-mode status entry at network index 1 over SNMP and reports it as property
 * 10401. GetProperty sends one integer-typed request through the shared context. If the context
 * reports an error, the result is an ErrorResult holding that error. Otherwise the value is the
 * first string field when the first integer field is 3, and null when it is not.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class WiFiCardInstalledOp : OperatorImpl
{
    private const int kmNetworkIndex = 1;
    private readonly string key;

    public WiFiCardInstalledOp()
    {
        propID = 10401;
        key = "kmnetWifiStatusInfoSTAMode";
    }

    public override string[] GetAdaptorType()
    {
        return new[] { "Snmp" };
    }

    public override RequestResult GetProperty(object? idparam)
    {
        if (!IsValid())
        {
            // An invalid operator returns null rather than an error result, so callers must check
            // for null.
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

            // Example: when the integer at position 0 is 3, the result is the string at position
            // 0; when it is 1 or 5, the result is null.
            if (contextData.getIntegerAt(0) == 3)
            {
                reqResult.setValue(contextData.getStringAt(0));
            }
            else
            {
                reqResult.setValue(null);
            }
        }

        return reqResult;
    }
}

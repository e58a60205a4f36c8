/*
 * Reads the station status entry (key kmnetWifiStatusInfoSTAstatus, index 1) over SNMP and turns
 * it into a text label for property 10399. The integer request goes through the shared context. A
 * context error becomes an ErrorResult that carries the error.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class WiFiConnectionStatusOp : OperatorImpl
{
    private const int kmNetworkIndex = 1;
    private readonly string key;

    public WiFiConnectionStatusOp()
    {
        propID = 10399;
        key = "kmnetWifiStatusInfoSTAstatus";
    }

    public override string[] GetAdaptorType()
    {
        return new[] { "Snmp" };
    }

    public override RequestResult GetProperty(object? idparam)
    {
        if (!IsValid())
        {
            // An invalid operator yields null, not an ErrorResult.
            return null;
        }

        var message = AdaptorMessage.create(adaptor);
        message.Key = key;
        message.setType(ContextType.CONTEXT_INTEGER);
        message.addIndex(kmNetworkIndex);
        message.setParameter((Hashtable)idparam);

        var contextData = context.sendMessage(adaptor, target, message);
        // The error is taken from the context straight after this send, so it describes the state
        // the context holds once this request is done.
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
            var intValue = contextData.getIntegerAt(0);

            // 2 maps to Connected and 1 to Connecting; every other value, including 0 and
            // negatives, maps to Not connected.
            switch (intValue)
            {
                case 2:
                    reqResult.setValue("Connected");
                    break;
                case 1:
                    reqResult.setValue("Connecting");
                    break;
                default:
                    reqResult.setValue("Not connected");
                    break;
            }
        }

        return reqResult;
    }
}

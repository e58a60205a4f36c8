/*
 * Reads and writes the Wi-Fi access point encryption as property 10394 over SNMP, on the
 * kmnetWifiAPsecurity entry at network index 1. GetProperty maps code 0 to Disable and 1 to WEP.
 * SetProperty maps those two labels back to codes before sending. Both methods return an
 * ErrorResult when the context reports an error.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class WiFiEncryptionOp : OperatorImpl
{
    private const int kmNetworkIndex = 1;

    private const string DISABLE = "Disable";

    private const string WEP = "WEP";

    private readonly string key;

    public WiFiEncryptionOp()
    {
        propID = 10394;
        key = "kmnetWifiAPsecurity";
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
            var intValue = contextData.getIntegerAt(0);

            // Any code other than 0 or 1 reads as an empty string here. That includes 2 to 4,
            // which the authentication operator shows as WPA labels.
            if (intValue == 0)
            {
                reqResult.setValue(DISABLE);
            }
            else if (intValue == 1)
            {
                reqResult.setValue(WEP);
            }
            else
            {
                reqResult.setValue("");
            }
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

        // Labels are matched case-sensitively. An unmatched value, for example the string disable
        // or the integer 1, is sent unchanged.
        if (value.ToString().Equals(DISABLE))
        {
            value = 0;
        }

        // After the first match, value is the integer 0, whose text never equals WEP, so at most
        // one mapping applies.
        if (value.ToString().Equals(WEP))
        {
            value = 1;
        }

        message.Value = value;

        context.sendMessage(adaptor, target, message);

        var error = context.getError();

        if (error.Error)
        {
            reqResult = new ErrorResult(error);
        }
        else
        {
            // Success is reported as the boxed integer 1 rather than the written value.
            reqResult = new RequestResult((object)1);
        }

        return reqResult;
    }
}

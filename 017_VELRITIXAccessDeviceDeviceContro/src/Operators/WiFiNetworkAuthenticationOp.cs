/*
 * Reads and writes the Wi-Fi access point authentication mode as property 10393, again on the
 * kmnetWifiAPsecurity entry at network index 1. The code is shown as Open, WPA2/WPA-PSK or
 * WPA2-PSK. WiFiEncryptionAlgorithmOp calls GetProperty on its own instance of this class to
 * decide which AES code to write.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class WiFiNetworkAuthenticationOp : OperatorImpl
{
    private const int kmNetworkIndex = 1;

    private const string OPEN = "Open";

    private const string WPA2_WPA_PSK = "WPA2/WPA-PSK";

    private const string WPA2_PSK = "WPA2-PSK";

    private readonly string key;

    public WiFiNetworkAuthenticationOp()
    {
        propID = 10393;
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
            var intValue = contextData.getIntegerAt(0);

            // Reads fold several codes into one label: 0 and 1 read as Open, 2 and 3 as
            // WPA2/WPA-PSK, and 4 as WPA2-PSK. For any other code, no value is set on the result.
            if (intValue == 0 || intValue == 1)
            {
                reqResult.setValue(OPEN);
            }
            else if (intValue == 2 || intValue == 3)
            {
                reqResult.setValue(WPA2_WPA_PSK);
            }
            else if (intValue == 4)
            {
                reqResult.setValue(WPA2_PSK);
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

        // Writes pick one code per label: Open sends 1 and WPA2/WPA-PSK sends 3. A read followed
        // by a write keeps the label but may change the code, for example 0 becomes 1. Matching is
        // case-sensitive, and unmatched values are sent as given.
        if (value.ToString().Equals(OPEN))
        {
            value = 1;
        }

        if (value.ToString().Equals(WPA2_WPA_PSK))
        {
            value = 3;
        }

        // Each earlier match replaces value with an integer whose text matches no later label, so
        // only one mapping applies.
        if (value.ToString().Equals(WPA2_PSK))
        {
            value = 4;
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
            reqResult = new RequestResult((object)1);
        }

        return reqResult;
    }
}

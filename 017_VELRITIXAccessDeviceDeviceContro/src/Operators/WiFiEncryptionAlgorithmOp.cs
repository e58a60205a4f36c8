/*
 * Reads and writes the Wi-Fi access point encryption algorithm as property 10397, over SNMP only.
 * It uses the same kmnetWifiAPsecurity entry as the authentication and encryption operators. It
 * owns a WiFiNetworkAuthenticationOp and forwards init, SetAdaptor and SetTarget to it, so the
 * inner operator addresses the same device. SetProperty asks that inner operator for the current
 * authentication to choose the code for AES. Reads map the shared code to AES, AUTO or an empty
 * string.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class WiFiEncryptionAlgorithmOp : OperatorImpl
{
    private const int kmNetworkIndex = 1;

    private const string AES = "AES";

    private const string AUTO = "AUTO";

    private const string WPA2_WPA_PSK = "WPA2/WPA-PSK";

    /// <summary>
    /// Inner operator for property 10393. The three overrides below must configure it before
    /// SetProperty can query it.
    /// </summary>
    private readonly WiFiNetworkAuthenticationOp wiFiNetworkAuthenticationOp = new();

    private readonly string key;

    public WiFiEncryptionAlgorithmOp()
    {
        propID = 10397;
        key = "kmnetWifiAPsecurity";
    }

    public override string[] GetAdaptorType()
    {
        return new[] { "Snmp" };
    }

    /// <summary>
    /// The inner operator is always initialised with the fixed id 10393, whatever propID this
    /// operator receives, and before the base init runs.
    /// </summary>
    public override int init(string? modelName, int propID)
    {
        wiFiNetworkAuthenticationOp.init(modelName, 10393);
        return base.init(modelName, propID);
    }

    public override void SetAdaptor(Adaptor adaptor)
    {
        wiFiNetworkAuthenticationOp.SetAdaptor(adaptor);
        base.SetAdaptor(adaptor);
    }

    public override void SetTarget(Target target)
    {
        wiFiNetworkAuthenticationOp.SetTarget(target);
        base.SetTarget(target);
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

            // Codes 2 and 4 both read as AES, 3 reads as AUTO, and anything else, such as 0 or 1,
            // reads as an empty string.
            if (intValue == 2 || intValue == 4)
            {
                reqResult.setValue(AES);
            }
            else if (intValue == 3)
            {
                reqResult.setValue(AUTO);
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

        // AES is matched case-sensitively. It becomes 2 when the authentication reads WPA2/WPA-PSK
        // and 4 otherwise; for example, WPA2-PSK gives 4. If the authentication read returns an
        // error, value stays the string AES.
        if (value.ToString().Equals(AES))
        {
            var authOp = wiFiNetworkAuthenticationOp.GetProperty(idparam);

            if (!authOp.isError())
            {
                if (authOp.StringValue.Equals(WPA2_WPA_PSK))
                {
                    value = 2;
                }
                else
                {
                    value = 4;
                }
            }
        }

        // AUTO is matched ignoring case, so auto or Auto becomes 3. Any value not mapped here or
        // above is sent unchanged.
        if (value.ToString().ToLower().Equals(AUTO.ToLower()))
        {
            value = 3;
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
            // Success is reported as the boxed integer 1, not as the code that was written.
            reqResult = new RequestResult((object)1);
        }

        return reqResult;
    }
}

/*
 * Exposes the access point signal strength as integer property 10400 through TemplateIntOp at
 * index 1, with no value type.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

internal class WiFiRSSIOp : TemplateIntOp
{
    private const int kmNetworkIndex = 1;

    public WiFiRSSIOp() : base(10400, "kmnetWifiAPrssi", 1)
    {
    }
}

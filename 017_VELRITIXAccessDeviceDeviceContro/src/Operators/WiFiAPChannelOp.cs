/*
 * Exposes the Wi-Fi access point channel as integer property 10392 through TemplateIntOp, at index
 * 1, with no value type.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

internal class WiFiAPChannelOp : TemplateIntOp
{
    private const int kmNetworkIndex = 1;

    public WiFiAPChannelOp() : base(10392, "kmnetWifiAPchannel", 1)
    {
    }
}

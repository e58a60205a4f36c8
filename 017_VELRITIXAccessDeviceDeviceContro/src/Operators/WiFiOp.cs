/*
 * Exposes the WLAN enable switch as property 10390 through TemplateIntOp at index 1, with ON3OFF4
 * as its value type.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class WiFiOp : TemplateIntOp
{
    private const int kmNetworkIndex = 1;

    public WiFiOp() : base(10390, "kmnetWLANenable", 1, typeof(ON3OFF4))
    {
    }
}

/*
 * Maps the WSD print enable feature to its device key through the integer template, using a fixed
 * index of 1 and the ON3OFF4 type.
 */
using VELRITIX.AccessDevice.DeviceController.Core;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class WSDPrintEnableOp : TemplateIntOp
    {
        const int kmNetworkIndex = 1;

        public WSDPrintEnableOp()
            : base(FeatureID.WSD_PRINT_ENABLED,
                    "kmnetWSDPrintEnable",
                    kmNetworkIndex,
                    typeof(ON3OFF4))
        { }
    }
}

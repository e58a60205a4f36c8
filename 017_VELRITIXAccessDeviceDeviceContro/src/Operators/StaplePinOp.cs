/*
 * Maps the stapler pin feature to its device key and index, and passes StaplePinValues to the
 * integer array template. The enum names the values -3, -2 and 0.
 */
using VELRITIX.AccessDevice.DeviceController.Core;

namespace VELRITIX.AccessDevice.DeviceController.Operators{
    public class StaplePinOp : TemplateIntArrayOp
    {
        public enum StaplePinValues
        {
            AtLeastOne = -3,
            AddPin = -2,
            Blank = 0
        }

        public StaplePinOp()
            : base(
                    FeatureID.PRINTER_STAPLER_PIN,
                   "kcprtStaplerConsumableState",
                   OperatorConstant.INDEX_PRINTER_STAPLER_PIN,
                   typeof(StaplePinValues)
                  )
        { }
    }
}

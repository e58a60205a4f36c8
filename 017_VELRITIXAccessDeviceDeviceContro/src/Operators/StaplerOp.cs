/*
 * Maps the stapler feature to the kcprtStapler key and stapler index, with StaplerValues naming
 * device values 3, 4 and 5. Unlike StaplerBoardOp, it returns the base template's result
 * unchanged.
 */
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Utility;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class StaplerOp : TemplateIntArrayOp
    {
        public enum StaplerValues
        {
            StaplerOn = 3,
            StaplerOff = 4,
            NotPresent = 5
        }

        public StaplerOp()
            : base(FeatureID.PRINTER_STAPLER,
                     "kcprtStapler",
                     OperatorConstant.INDEX_PRINTER_STAPLER,
                     typeof(StaplerValues)
                  )
        {
        }
    }
}

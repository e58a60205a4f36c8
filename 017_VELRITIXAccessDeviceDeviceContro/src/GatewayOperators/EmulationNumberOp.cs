/*
 * Integer-array counterpart of EmulationNameOp: reads "prtInterpreterNumber" at index 1 with
 * AllowSet off, leaving UseIndexes to the base.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Operators;

namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// エミュレーション番号プロパティのオペレーター
    /// </summary>
    class EmulationNumberOp : Operators.TemplateIntArrayOp
    {
        private const string key = "prtInterpreterNumber";

        public EmulationNumberOp()
            : base((int)Constants.PropertyIdentifier.EmlationNumber, key, 1)
        {
            AllowSet = false;
        }
    }
}

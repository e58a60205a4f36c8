/*
 * Reads "prtInterpreterDescription" as a string array at index 1 and turns AllowSet off.
 * UseIndexes keeps whatever value the base gives it.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Operators;

namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
    /// <summary>
    /// エミュレーションNAMEプロパティのオペレーター
    /// </summary>
    class EmulationNameOp : Operators.TemplateStringArrayOp
    {
        private const string key = "prtInterpreterDescription";

        public EmulationNameOp()
            : base((int)Constants.PropertyIdentifier.EmlationName, key, 1)
        {
            AllowSet = false;
        }
    }
}

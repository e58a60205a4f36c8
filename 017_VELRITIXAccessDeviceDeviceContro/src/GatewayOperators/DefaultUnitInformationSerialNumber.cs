/*
 * Exposes the serial-number key through TemplateIntArrayOp at index 1. After the base constructor
 * runs, it turns AllowSet off and UseIndexes on.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Operators;

namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
	/// <summary>
	/// シリアル番号プロパティのオペレーター
	/// </summary>
    public class DefaultUnitInformationSerialNumber : Operators.TemplateIntArrayOp
	{
		private const string key = "defaultUnitInformationSerialNumber";
		private const int index = 1;

		public DefaultUnitInformationSerialNumber()
            : base((int)Constants.PropertyIdentifier.DefaultUnitInformationSerialNumber, key, index)
		{
            AllowSet = false;
            UseIndexes = true;
		}
	}
}

/*
 * Reads the "kmscnInputModel" key as a string array through TemplateStringArrayOp at index 3, with
 * AllowSet turned off and UseIndexes turned on.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Operators;

namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
	/// <summary>
	/// 自動原稿送り装置エンジン情報（モデル名）のオペレーター
	/// </summary>
	public class DocumentModelNameOp : Operators.TemplateStringArrayOp
	{
		public DocumentModelNameOp()
            : base((int)Constants.PropertyIdentifier.DocumentModelName, "kmscnInputModel", 3)
        {
            AllowSet = false;
            UseIndexes = true;
        }
	}
}

/*
 * Reads and writes the Bonjour name as a string through TemplateStringOp, using key
 * kmnetBonjourName at device index 1.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// Bonjour名属性を取得、もしくはセットする
	/// </summary>
	public class IPv4BonjourNameOp : TemplateStringOp
	{
		private const int kmNetworkIndex = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IPv4BonjourNameOp()
			: base((int)DeviceProperty.IPv4Bonjour, "kmnetBonjourName", 1)
		{
		}
	}
}

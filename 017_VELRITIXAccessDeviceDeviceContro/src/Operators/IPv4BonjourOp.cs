/*
 * Binds the Bonjour enable setting to key kmnetBonjourEnable at device index 1 and passes ON3OFF4
 * as TemplateIntOp's enum type.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// Bonjour属性を取得、もしくはセットする
	/// </summary>
	public class IPv4BonjourOp : TemplateIntOp
	{
		private const int kmNetworkIndex = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IPv4BonjourOp()
			: base((int)DeviceProperty.IPv4Bonjour, "kmnetBonjourEnable", 1, typeof(ON3OFF4))
		{
		}
	}
}

/*
 * Exposes the IEEE 802.1X enable setting through TemplateIntOp at device index 1 and passes
 * ON3OFF4 as its enum type.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// IEEE802.1Xの動作設定を行う
	/// </summary>
	public class IEEEEnableOp : TemplateIntOp
	{
		private const int kmNetworkIndex = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IEEEEnableOp()
			: base((int)DeviceProperty.IEEEEnable, "", 1, typeof(ON3OFF4))
		{
		}
	}
}

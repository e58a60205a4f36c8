namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// IEEE802.1X 認証設定時のサーバコモンネームへの部分一致範囲を取得する
	/// </summary>
	public class IEEEMatchRuleOp : TemplateIntOp
	{
		/// <summary>
		/// Not used. The device index 1 is passed to the base directly.
		/// </summary>
		private const int kmNetworkIndex = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IEEEMatchRuleOp()
			: base((int)DeviceProperty.IEEEMatchRule, "", 1)
		{
		}
	}
}

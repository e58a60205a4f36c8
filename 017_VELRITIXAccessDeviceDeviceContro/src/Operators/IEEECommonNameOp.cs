namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// IEEE802.1X 認証設定時のサーバコモンネームを取得する
	/// </summary>
	public class IEEECommonNameOp : TemplateStringOp
	{
		/// <summary>
		/// Not used. The base constructor receives the index 1 directly.
		/// </summary>
		private const int kmNetworkIndex = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IEEECommonNameOp()
			: base((int)DeviceProperty.IEEECommonName, "", 1)
		{
		}
	}
}

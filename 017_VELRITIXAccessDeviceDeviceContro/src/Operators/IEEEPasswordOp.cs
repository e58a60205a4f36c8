namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// IEEE802.1X 接続時に使用するパスワードを取得する
	/// </summary>
	public class IEEEPasswordOp : TemplateStringOp
	{
		/// <summary>
		/// Not used. The base constructor receives the index 1 directly.
		/// </summary>
		private const int kmNetworkIndex = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IEEEPasswordOp()
			: base((int)DeviceProperty.IEEEPassword, "", 1)
		{
		}
	}
}

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// IEEE802.1X 接続時の認証方式を取得する
	/// </summary>
	public class IEEEAuthTypeOp : TemplateIntOp
	{
		/// <summary>
		/// Not used. The base constructor takes the index 1 directly.
		/// </summary>
		private const int kmNetworkIndex = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IEEEAuthTypeOp()
			: base((int)DeviceProperty.IEEEAuthType, "", 1)
		{
		}
	}
}

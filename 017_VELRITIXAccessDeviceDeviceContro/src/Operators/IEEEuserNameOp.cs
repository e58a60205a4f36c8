namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// IEEE802.1X 接続時に使用するユーザー名を取得する
	/// </summary>
	public class IEEEuserNameOp : TemplateStringOp
	{
		/// <summary>
		/// Not used. The index 1 is passed to the base directly.
		/// </summary>
		private const int kmNetworkIndex = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IEEEuserNameOp()
			: base((int)DeviceProperty.IEEEuserName, "", 1)
		{
		}
	}
}

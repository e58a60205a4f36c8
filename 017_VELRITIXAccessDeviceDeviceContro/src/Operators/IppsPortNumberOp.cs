namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// IPPS通信の使用ポート番号を使用するポートに設定する
	/// </summary>
	public class IppsPortNumberOp : TemplateIntOp
	{
		/// <summary>
		/// Not used. The base constructor takes the index 1 directly.
		/// </summary>
		private const int kmNetworkIndex = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IppsPortNumberOp()
			: base((int)DeviceProperty.IppsPortNumber, "kmnetIPPSport", 1)
		{
		}
	}
}

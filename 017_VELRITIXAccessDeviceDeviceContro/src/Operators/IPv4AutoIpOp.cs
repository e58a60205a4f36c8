namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// Auto IP Addressing属性を取得、もしくはセットする
	/// </summary>
	public class IPv4AutoIpOp : TemplateIntOp
	{
		/// <summary>
		/// Not used. The index 1 is passed to the base constructor directly.
		/// </summary>
		private const int kmNetworkIndex = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IPv4AutoIpOp()
			: base((int)DeviceProperty.IPv4AutoIp, "kmAutoIp", 1, typeof(On3Off4Enum))
		{
		}
	}
}

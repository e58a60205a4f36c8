namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// DHCP/BootP属性を取得、もしくはセットする
	/// </summary>
	public class IPv4DhcpBootpOp : TemplateIntOp
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IPv4DhcpBootpOp()
			: base((int)DeviceProperty.IPv4DhcpBootp, "kmAddressSource", 1, typeof(DhcpBootp))
		{
		}
	}
}

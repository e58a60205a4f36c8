namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// ドメイン名属性を取得、もしくはセットする
	/// </summary>
	public class IPv4DomainNameOp : TemplateStringOp
	{
		/// <summary>
		/// Not used. The device index 1 goes directly to the base constructor.
		/// </summary>
		private const int kmNetworkIndex = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IPv4DomainNameOp()
			: base((int)DeviceProperty.IPv4DomainName, "kmDomainName", 1)
		{
		}
	}
}

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// IPPS属性を取得、もしくはセットする
	/// </summary>
	public class IppsProtocolModeOp : TemplateIntOp
	{
		/// <summary>
		/// Not used. The device index 1 goes directly to the base constructor.
		/// </summary>
		private const int kmNetworkIndex = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IppsProtocolModeOp()
			: base((int)DeviceProperty.IppsProtocolMode, "kmnetIPPSenable", 1, typeof(ON3OFF4))
		{
		}
	}
}

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// Enhanced WSD SSL属性を取得、もしくはセットする
	/// </summary>
	public class EnhancedWSDSSLOp : TemplateIntOp
	{
		/// <summary>
		/// Not read anywhere. The device index 1 is passed to the base class directly.
		/// </summary>
		private const int kmNetworkIndex = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public EnhancedWSDSSLOp()
			: base((int)DeviceProperty.EnhancedWSDSSL, "kmnetEnhancedWSDssl", 1, typeof(ON3OFF4))
		{
		}
	}
}

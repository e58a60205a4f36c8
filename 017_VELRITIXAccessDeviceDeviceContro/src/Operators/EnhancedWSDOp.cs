namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// Enhanced WSD属性を取得、もしくはセットする
	/// </summary>
	public class EnhancedWSDOp : TemplateIntOp
	{
		/// <summary>
		/// Not read anywhere. The constructor passes the device index 1 directly.
		/// </summary>
		private const int kmNetworkIndex = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public EnhancedWSDOp()
			: base((int)DeviceProperty.EnhancedWSD, "kmnetEnhancedWSD", 1, typeof(ON3OFF4))
		{
		}
	}
}

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// IPPポート番号属性を取得、もしくはセットする
	/// </summary>
	public class IppPortNumberOp : TemplateIntOp
	{
		/// <summary>
		/// Not used. The device index 1 goes to the base constructor directly.
		/// </summary>
		private const int kmNetworkIndex = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IppPortNumberOp()
			: base((int)DeviceProperty.IppPortNumber, "kmsvIPPport", 1)
		{
		}
	}
}

/*
 * Binds the HTTP enable setting to key kmnetHTTPenable at device index 1 and passes On3Off4Enum as
 * TemplateIntOp's enum type.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// HTTP属性を取得、もしくはセットする
	/// </summary>
	public class HTTPEnabledOp : TemplateIntOp
	{
		private const int kmNetworkIndex = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HTTPEnabledOp()
			: base((int)DeviceProperty.HTTPEnabled, "kmnetHTTPenable", 1, typeof(On3Off4Enum))
		{
		}
	}
}

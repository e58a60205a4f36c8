/*
 * Binds the HTTPS enable setting to key kmnetHTTPSenable at device index 1 and passes On3Off4Enum
 * as TemplateIntOp's enum type.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// HTTPS属性を取得、もしくはセットする
	/// </summary>
	public class HTTPSEnabledOp : TemplateIntOp
	{
		private const int kmNetworkIndex = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HTTPSEnabledOp()
			: base((int)DeviceProperty.HTTPEnabled, "kmnetHTTPSenable", 1, typeof(On3Off4Enum))
		{
		}
	}
}

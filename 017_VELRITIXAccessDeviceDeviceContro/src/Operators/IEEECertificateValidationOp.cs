/*
 * Exposes the IEEE 802.1X server certificate validation setting as an integer through
 * TemplateIntOp at device index 1, with no enum type.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// IEEE802.1X 接続時のサーバ認証方式を取得する
	/// </summary>
	public class IEEECertificateValidationOp : TemplateIntOp
	{
		private const int kmNetworkIndex = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IEEECertificateValidationOp()
			: base((int)DeviceProperty.IEEECertificateValidation, "", 1)
		{
		}
	}
}

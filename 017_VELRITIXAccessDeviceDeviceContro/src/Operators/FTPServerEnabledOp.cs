/*
 * Binds the FTP server enable setting to key kmsvFTPenable at device index 1 and passes ON3OFF4 as
 * TemplateIntOp's enum type.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// FTP属性を取得、もしくはセットする
	/// </summary>
	public class FTPServerEnabledOp : TemplateIntOp
	{
		private const int kmNetworkIndex = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FTPServerEnabledOp()
			: base((int)DeviceProperty.FTPServerEnabled, "kmsvFTPenable", 1, typeof(ON3OFF4))
		{
		}
	}
}

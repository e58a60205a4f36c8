using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// SMTP 認証アカウント取得
    /// </summary>
    public class SMTPLoginOp : TemplateStringOp
    {
        /// <summary>
        /// ネットワーク添字
        /// </summary>
        private const int kmNetworkIndex = 1;

        /// <summary>
        /// コンストラクター。
        /// </summary>
        public SMTPLoginOp() : base(0x2784, "kmsvSMTPaccountName", 1)
        {
        }
    }
}

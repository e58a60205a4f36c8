using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// SMTP 認証アカウントパスワード取得
    /// </summary>
    public class SMTPPasswordOp : TemplateStringOp
    {
        /// <summary>
        /// ネットワーク添字
        /// </summary>
        private const int kmNetworkIndex = 1;

        /// <summary>
        /// コンストラクター。
        /// </summary>
        public SMTPPasswordOp() : base(0x2784, "kmsvSMTPaccountPassword", 1)
        {
        }
    }
}

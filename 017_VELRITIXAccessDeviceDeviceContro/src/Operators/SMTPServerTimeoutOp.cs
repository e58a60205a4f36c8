using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// SMTP サーバ応答監視時間（秒）
    /// </summary>
    public class SMTPServerTimeoutOp : TemplateIntOp
    {
        /// <summary>
        /// ネットワーク添字
        /// </summary>
        private const int kmNetworkIndex = 1;

        /// <summary>
        /// コンストラクター。
        /// </summary>
        public SMTPServerTimeoutOp() : base(0x2781, "", 1)
        {
        }
    }
}

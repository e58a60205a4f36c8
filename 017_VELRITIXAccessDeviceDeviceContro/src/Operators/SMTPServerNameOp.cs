using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// SMTP サーバ名取得
    /// </summary>
    public class SMTPServerNameOp : TemplateStringOp
    {
        /// <summary>
        /// ネットワーク添字
        /// </summary>
        private const int kmNetworkIndex = 1;

        /// <summary>
        /// コンストラクター。
        /// </summary>
        public SMTPServerNameOp() : base(0x2780, "kmsvSMTPserverName", 1)
        {
        }
    }
}

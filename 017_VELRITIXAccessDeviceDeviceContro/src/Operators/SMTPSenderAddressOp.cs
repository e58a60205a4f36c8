using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// SMTP 送信元アドレス取得
    /// </summary>
    public class SMTPSenderAddressOp : TemplateStringOp
    {
        /// <summary>
        /// ネットワーク添字
        /// </summary>
        private const int kmNetworkIndex = 1;

        /// <summary>
        /// コンストラクター。
        /// </summary>
        public SMTPSenderAddressOp() : base(0x2788, "kmsvSMTPsenderAddress", 1)
        {
        }
    }
}

using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// SMTP 付加情報取得
    /// </summary>
    public class SMTPSignatureOp : TemplateStringOp
    {
        /// <summary>
        /// ネットワーク添字
        /// </summary>
        private const int kmNetworkIndex = 1;

        /// <summary>
        /// コンストラクター。
        /// </summary>
        public SMTPSignatureOp() : base(0x2789, "kmsvSMTPsignatureText", 1)
        {
        }
    }
}

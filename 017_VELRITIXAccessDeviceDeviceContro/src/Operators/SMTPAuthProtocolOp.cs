using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// SMTP 認証プロトコルの設定状況取得
    /// </summary>
    public class SMTPAuthProtocolOp : TemplateIntOp
    {
        /// <summary>
        /// ネットワーク添字
        /// </summary>
        private const int kmNetworkIndex = 1;

        /// <summary>
        /// コンストラクター。
        /// </summary>
        public SMTPAuthProtocolOp() : base(0x2782, "kmsvSMTPauthentication", 1, typeof(On3Off4Enum))
        {
        }
    }
}

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// SMTP 認証アカウント設定取得
    /// </summary>
    public class SMTPAuthenticateAsOp : TemplateIntOp
    {
        /// <summary>
        /// ネットワーク添字
        /// </summary>
        private const int kmNetworkIndex = 1;

        /// <summary>
        /// コンストラクター。
        /// </summary>
        public SMTPAuthenticateAsOp() : base(0x2783, "", 1, typeof(On3Off4Enum))
        {
        }
    }
}

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// SMTP ポート番号取得
    /// </summary>
    public class SMTPPortOp : TemplateIntOp
    {
        /// <summary>
        /// ネットワーク添字
        /// </summary>
        private const int kmNetworkIndex = 1;

        /// <summary>
        /// コンストラクター。
        /// </summary>
        public SMTPPortOp() : base(0x277F, "kmsvSMTPserverPort", 1)
        {
        }
    }
}

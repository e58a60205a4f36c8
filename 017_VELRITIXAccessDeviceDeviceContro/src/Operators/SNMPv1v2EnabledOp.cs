namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// SNMP v1/v2 の有効・無効設定
    /// </summary>
    public class SNMPv1v2EnabledOp : TemplateIntOp
    {
        /// <summary>
        /// ネットワーク添字
        /// </summary>
        private const int kmNetworkIndex = 1;

        /// <summary>
        /// コンストラクター。
        /// </summary>
        public SNMPv1v2EnabledOp() : base(0x279C, "kmsvSNMPenable", 1, typeof(ON3OFF4))
        {
        }
    }
}

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// 認証エラー Trap 返答時（Community が一致しない）の設定
    /// </summary>
    public class SNMPv1v2AuthTrapsOp : TemplateIntOp
    {
        /// <summary>
        /// コンストラクター。
        /// </summary>
        public SNMPv1v2AuthTrapsOp() : base(0x27A3, "snmpEnableAuthenTraps", 0, typeof(AuthtrapEnum))
        {
        }

        /// <summary>
        /// 設定区分
        /// </summary>
        private enum AuthtrapEnum
        {
            /// <summary>
            /// 有効。
            /// </summary>
            ON = 1,
            /// <summary>
            /// 無効。
            /// </summary>
            OFF = 2,
        }
    }
}

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Min.IO®モード制御
    /// </summary>
    public class RawEnableOp : TemplateIntOp
    {
        /// <summary>
        /// ネットワーク添字
        /// </summary>
        private const int kmNetworkIndex = 1;

        /// <summary>
        /// コンストラクター。
        /// </summary>
        public RawEnableOp() : base(0x27E2, "kmsvRAWenable", 1, typeof(ON3OFF4))
        {
        }
    }
}

namespace VELRITIX.AccessDevice.DeviceController.Operators {
    /// <summary>
    /// Energy Releated ProductのOperator
    /// </summary>
    public sealed class EnergyReleatedProductOp : TemplateIntOp {
        /// <summary>
        /// デフォルトのコンストラクタ
        /// </summary>
        public EnergyReleatedProductOp() : base(5184, "kmErpMode", 1) {
        }
    }
}

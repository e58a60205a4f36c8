using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator of power off rule parallel interface
    /// </summary>
    class PowerOffRuleParallelInterfaceOp : BasePowerOffRuleOp
    {
        /// <summary>
        /// constructor
        /// </summary>
        public PowerOffRuleParallelInterfaceOp()
            : base((int)PropertyID.PROP_RULE_IFPARALLEL, (int)OfflineRuleBit.BIT_IEEE1284)
        {
        }
    }
}

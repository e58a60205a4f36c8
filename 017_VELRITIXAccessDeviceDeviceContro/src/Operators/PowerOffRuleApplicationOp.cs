using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator of power off rule application
    /// </summary>
    class PowerOffRuleApplicationOp : BasePowerOffRuleOp
    {
        /// <summary>
        /// constructor
        /// </summary>
        public PowerOffRuleApplicationOp()
            : base((int)PropertyID.PROP_RULE_APPLICATION, (int)OfflineRuleBit.BIT_INPUTTERMINATION)
        {
        }
    }
}

using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator of power off rule NIC
    /// </summary>
    class PowerOffRuleNicOp : BasePowerOffRuleOp
    {
        /// <summary>
        /// constructor
        /// </summary>
        public PowerOffRuleNicOp()
            : base((int)PropertyID.PROP_RULE_NIC, (int)OfflineRuleBit.BIT_NICRESERVED)
        {
        }
    }
}

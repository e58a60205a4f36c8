using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator of power off rule network
    /// </summary>
    class PowerOffRuleNetworkOp : BasePowerOffRuleOp
    {
        /// <summary>
        /// constructor
        /// </summary>
        public PowerOffRuleNetworkOp()
            : base((int)PropertyID.PROP_RULE_NETWORK, (int)OfflineRuleBit.BIT_NETPRINT)
        {
        }
    }
}

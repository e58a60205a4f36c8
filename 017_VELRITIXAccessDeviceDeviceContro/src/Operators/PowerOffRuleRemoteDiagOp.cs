using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator of power off rule remote diag
    /// </summary>
    class PowerOffRuleRemoteDiagOp : BasePowerOffRuleOp
    {
        /// <summary>
        /// constructor
        /// </summary>
        public PowerOffRuleRemoteDiagOp()
            : base((int)PropertyID.PROP_RULE_REMOTEDIAGNOSIS, (int)OfflineRuleBit.BIT_REMOTEDIAGNOSIS)
        {
        }
    }
}

using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator of power off rule FAX
    /// </summary>
    class PowerOffRuleFaxOp : BasePowerOffRuleOp
    {
        /// <summary>
        /// constructor
        /// </summary>
        public PowerOffRuleFaxOp()
            : base((int)PropertyID.PROP_RULE_FAX, (int)OfflineRuleBit.BIT_FAXRESERVED)
        {
        }
    }
}

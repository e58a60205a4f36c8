using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator of power off rule RAM disk
    /// </summary>
    class PowerOffRuleRamDiskOp : BasePowerOffRuleOp
    {
        /// <summary>
        /// constructor
        /// </summary>
        public PowerOffRuleRamDiskOp()
            : base((int)PropertyID.PROP_RULE_WORKINGAREA, (int)OfflineRuleBit.BIT_RAMDISK)
        {
        }
    }
}

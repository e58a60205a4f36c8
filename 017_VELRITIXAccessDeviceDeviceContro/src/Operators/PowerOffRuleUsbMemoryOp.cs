using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator of power off rule USB memory
    /// </summary>
    class PowerOffRuleUsbMemoryOp : BasePowerOffRuleOp
    {
        /// <summary>
        /// constructor
        /// </summary>
        public PowerOffRuleUsbMemoryOp()
            : base((int)PropertyID.PROP_RULE_USBMEMORY, (int)OfflineRuleBit.BIT_USBMEM)
        { }
    }
}

using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator of power off rule USB cable
    /// </summary>
    class PowerOffRuleUsbCableOp : BasePowerOffRuleOp
    {
        /// <summary>
        /// constructor
        /// </summary>
        public PowerOffRuleUsbCableOp()
            : base((int)PropertyID.PROP_RULE_USBCABLE, (int)OfflineRuleBit.BIT_PRNTRESERVED)
        {
        }
    }
}

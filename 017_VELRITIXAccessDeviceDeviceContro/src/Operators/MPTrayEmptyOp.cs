using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator to get MultiPurposeTray stack remaining information by SNMP.
    /// </summary>
    public class MPTrayEmptyOp : TemplateIntOp
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MPTrayEmptyOp()
            : base((int)PropertyID.PROP_MP_TRAY_EMPTY, "kcprtMpTrayEmpty", 1, typeof(On1Off0Enum))
        {
        }
    }
}
